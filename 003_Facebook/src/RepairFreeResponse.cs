/*
 * Matches CMD_REPAIRFREE replies. DecodeBody and Logic are empty, so no reply fields are read.
 */
using Net.Game;

public class RepairFreeResponse : GameResponse
{
    
    public RepairFreeResponse():base()
    {
        
    }
    public override short CommandID()
    {
        return CmdID.CMD_REPAIRFREE;
    }
    protected override void DecodeBody(IGameInput input)
    {
        
    }
    protected override void Logic()
    {

    }
}
