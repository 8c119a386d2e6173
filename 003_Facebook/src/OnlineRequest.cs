/*
 * Sends CMD_ISACTIVITY with playerUID and recordId as two longs, and isReSend returns 1.
 * DebugString logs only playerUID; OnlineResponse reads a recordId back.
 */
using Net.Game;
using UnityEngine;





public class OnlineRequest : GameRequest
{
    public long playerUID;
    public long recordId;
  
    public OnlineRequest():base()
    {
        
    }
    public override short CommandID()
    {
        return CmdID.CMD_ISACTIVITY;
    }

    public override byte isReSend()
    {
        return 1;
    }
    protected override void EncodeBody(IGameOutput output)
    {
        output.PutLong(playerUID);
        output.PutLong(recordId);
    }

    private void DebugString()
    {
        Debug.Log(playerUID);
    }

}
