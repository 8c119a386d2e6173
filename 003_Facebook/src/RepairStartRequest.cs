/*
 * Sends CMD_REPAIRSTART with id, wear and time as three ints in that order, and isReSend returns
 * 1. DebugString logs them pipe-joined, for example "1|500|30".
 */
using UnityEngine;
using Net.Game;


public class RepairStartRequest : GameRequest
{
    public int id;
    public int wear;
    public int time;
  

    public RepairStartRequest():base()
    {
        
    }
    public override short CommandID()
    {
        return CmdID.CMD_REPAIRSTART;
    }
    public override byte isReSend()
    {
        return 1;
    }
    protected override void EncodeBody(IGameOutput output)
    {
        output.PutInt(id);
        output.PutInt(wear);
        output.PutInt(time);
    }
    private void DebugString()
    {
        string str = id + "|" + wear +"|" + time;
        Debug.Log(str);
    }

}
