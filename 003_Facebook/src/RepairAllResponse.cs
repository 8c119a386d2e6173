/*
 * Matches CMD_REPAIRALL replies to RepaireAllRequest. DecodeBody and Logic are empty, so no state
 * changes here.
 */
using Net.Game;

public class RepairAllResponse : GameResponse
{

    
    public RepairAllResponse():base()
    {
        
    }
    public override short CommandID()
    {
        return CmdID.CMD_REPAIRALL;
    }
    protected override void DecodeBody(IGameInput input)
    {
       
    }
    protected override void Logic()
    {

    }
}
