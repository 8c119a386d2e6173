/*
 * Matches CMD_REPAIREND replies. DecodeBody and Logic are empty, so no reply fields are read.
 */
using Net.Game;

public class RepairEndResponse : GameResponse
{
    
    public RepairEndResponse():base()
    {
        
    }
    public override short CommandID()
    {
        return CmdID.CMD_REPAIREND;
    }
    protected override void DecodeBody(IGameInput input)
    {
        
    }
    protected override void Logic()
    {

    }
}
