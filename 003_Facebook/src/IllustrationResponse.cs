/*
 * Passes the CMD_ILLUSTRATIONS reply stream to LogoNetLogic.Illustrationload. Once that returns,
 * Logic sets LogoLogic.startLoadScenes to false.
 */
using Net.Game;


public class IllustrationResponse : GameResponse
{
   
    public IllustrationResponse():base() {
        
    }
    public override short CommandID()
    {
        return CmdID.CMD_ILLUSTRATIONS;
    }
    protected override void DecodeBody(IGameInput input)
    {
        LogoNetLogic.Illustrationload(input); 
        Logic();    
    }
    protected override void Logic()
    {
        LogoLogic.startLoadScenes = false;
    }
    private void DebugString()
    {

    }
}
