/*
 * Matches CMD_BUYPROJECT replies. DecodeBody reads nothing and Logic is empty, so no state changes
 * here.
 */
using Net.Game;

public class BuyProjectResponse : GameResponse
{
    public BuyProjectResponse():base()
    {
        
    }
    public override short CommandID()
    {
        return CmdID.CMD_BUYPROJECT;
    }
    protected override void DecodeBody(IGameInput input)
    {

    }
    protected override void Logic()
    {

    }
}
