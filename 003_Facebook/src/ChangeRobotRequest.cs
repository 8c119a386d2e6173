/*
 * Sends CMD_CHANGEROBOT, describing a robot move between two positions with four ints, and
 * isReSend returns 1.
 */
using Net.Game;
using UnityEngine;

public class ChangeRobotRequest : GameRequest
{
    public int fromId;
    public int toId;
    public int fromHome;
    public int toHome;

    public ChangeRobotRequest():base()
    {
        
    }
    public override byte isReSend()
    {
        return 1;
    }
    public override short CommandID()
    {
        return CmdID.CMD_CHANGEROBOT;
    }
    protected override void EncodeBody(IGameOutput output)
    {
        // The wire order is fromHome, fromId, toHome, toId, which differs from the order of the
        // field declarations. DebugString logs only the two ids, for example "3|7|".
        output.PutInt(fromHome);
        output.PutInt(fromId);
        output.PutInt(toHome);
        output.PutInt(toId);
    }
    private void DebugString()
    {
        string str = fromId + "|" + toId + "|";
        Debug.Log(str);
    }

}
