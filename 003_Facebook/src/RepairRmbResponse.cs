/*
 * Matches CMD_REPAIRRMB replies. DecodeBody and Logic are empty, so nothing is read.
 */
using Net.Game;

public class RepairRmbResponse : GameResponse
{
    
    public RepairRmbResponse():base()
    {
        
    }
    public override short CommandID()
    {
        return CmdID.CMD_REPAIRRMB;
    }
    protected override void DecodeBody(IGameInput input)
    {
       
    }
    protected override void Logic()
    {

    }
}
