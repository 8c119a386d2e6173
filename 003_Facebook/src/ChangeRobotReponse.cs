/*
 * Matches CMD_CHANGEROBOT replies. Both DecodeBody and Logic are empty, so no reply fields are
 * read.
 */
using Net.Game;

public class ChangeRobotReponse : GameResponse
{
    public ChangeRobotReponse():base()
    {
        
    }
    public override short CommandID()
    {
        return CmdID.CMD_CHANGEROBOT;
    }
    protected override void DecodeBody(IGameInput input)
    {

    }
    protected override void Logic() {
  
    }
}
