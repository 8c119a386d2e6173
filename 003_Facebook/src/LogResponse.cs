/*
 * Delegates the CMD_LOAD_LOG reply to LogoNetLogic.LogLoad. Logic then increments Load.count once
 * per reply and clears both Load.isSendMessage and LogoLogic.startLoadScenes.
 */
using UnityEngine;
using Net.Game;


public class LogResponse : GameResponse
{
   
    public LogResponse():base() {
        
    }
    public override short CommandID()
    {
        return CmdID.CMD_LOAD_LOG;
    }
    protected override void DecodeBody(IGameInput input)
    {
        LogoNetLogic.LogLoad(input); 
        Logic();    
    }
    protected override void Logic()
    {
        Load.count++;
        Load.isSendMessage = false;
        LogoLogic.startLoadScenes = false;
    }
}
