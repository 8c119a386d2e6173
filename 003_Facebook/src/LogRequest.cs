/*
 * Writes no body for CMD_LOAD_LOG, and isReSend returns 1. LogResponse decodes the reply through
 * LogoNetLogic.LogLoad.
 */
using UnityEngine;
using Net.Game;


/// 用来向服务器发送登入协议。
/// </summary>
public class LogRequest : GameRequest
{
    public LogRequest():base()
    {
        
    }
    public override short CommandID()
    {
        return CmdID.CMD_LOAD_LOG;
    }
    public override byte isReSend()
    {
        return 1;
    }
    protected override void EncodeBody(IGameOutput output)
    {
        
    }

    private void DebugString()
    {

    }

}
