/*
 * Matches CMD_REPAIRSTART replies. DecodeBody and Logic are empty, so no reply fields are read.
 */
using Net.Game;

public class RepairStartResponse : GameResponse
{
   

  
    public RepairStartResponse():base()
    {
        
    }
    public override short CommandID()
    {
        return CmdID.CMD_REPAIRSTART;
    }
    protected override void DecodeBody(IGameInput input)
    {
       
    }
    protected override void Logic()
    {

    }
}
