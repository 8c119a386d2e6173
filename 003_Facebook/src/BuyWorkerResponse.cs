/*
 * Matches CMD_BUYWORKER replies. DecodeBody reads nothing and Logic is empty, so no state changes
 * here.
 */
using Net.Game;

public class BuyWorkerResponse : GameResponse
{
    public BuyWorkerResponse():base()
    {
        
    }
    public override short CommandID()
    {
        return CmdID.CMD_BUYWORKER;
    }
    protected override void DecodeBody(IGameInput input)
    {

    }
    protected override void Logic()
    {

    }
}
