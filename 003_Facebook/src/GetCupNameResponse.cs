/*
 * Matches CMD_GET_CUPNAME replies. DecodeBody reads nothing and Logic is empty.
 */
using Net.Game;

public class GetCupNameResponse : GameResponse
{
    public GetCupNameResponse() : base()
    {
        
    }
    public override short CommandID()
    {
        return CmdID.CMD_GET_CUPNAME;
    }
    protected override void DecodeBody(IGameInput input)
    {

    }
    protected override void Logic()
    {

    }

}
