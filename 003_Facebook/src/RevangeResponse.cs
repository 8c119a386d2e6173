/*
 * Matches CMD_REVANGE replies. DecodeBody and Logic are empty, so nothing is read.
 */
using Net.Game;

public class RevangeResponse : GameResponse
{

    public RevangeResponse():base()
    {
        
    }
    public override short CommandID()
    {
        return CmdID.CMD_REVANGE;
    }
    protected override void DecodeBody(IGameInput input)
    {
       
    }
    protected override void Logic()
    {

    }

}
