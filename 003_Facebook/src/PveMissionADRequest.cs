/*
 * Sends CMD_AD_PVEMISSION with pointId as its only int, and isReSend returns 1. The matching
 * response reads nothing back.
 */
using UnityEngine;
using Net.Game;


/// 用来向服务器发送 是否弹出广告消息 是 。
/// </summary>
public class PveMissionADRequest : GameRequest
{
    public int pointId;

    public PveMissionADRequest():base()
    {
      
    }
    public override short CommandID()
    {
        return CmdID.CMD_AD_PVEMISSION;
    }
    public override byte isReSend()
    {
        return 1;
    }
    protected override void EncodeBody(IGameOutput output)
    {
        output.PutInt(pointId);
    }

    private void DebugString()
    {
      
    }

}
