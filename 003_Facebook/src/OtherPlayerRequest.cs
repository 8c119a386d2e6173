/*
 * Sends CMD_OTHERPLAYER with Player.Instance.otherUID as a long, read at encode time, followed by
 * type as an int. otherUID must therefore be set before sending.
 */
using Net.Game;
using UnityEngine;

/// <summary>
/// 用来查看其他玩家的数据 和好友合拉伸不一样
/// </summary>
public class OtherPlayerRequest : GameRequest
{
    public int type;

    public OtherPlayerRequest():base()
    {
        
    }
    public override short CommandID()
    {
        return CmdID.CMD_OTHERPLAYER;
    }
    public override byte isReSend()
    {
        return 1;
    }
    protected override void EncodeBody(IGameOutput output)
    {
        output.PutLong(Player.Instance.otherUID);
        output.PutInt(type);
    }
  
}
