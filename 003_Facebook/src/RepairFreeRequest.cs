/*
 * Sends CMD_REPAIRFREE with id, usermb and time as three ints. The layout matches
 * RepairRmbRequest; only the command ID differs. DebugString logs "id|usermb|time", for example
 * "2|0|60".
 */
using Net.Game;
using UnityEngine;

public class RepairFreeRequest : GameRequest
{
    public int id;
    public int usermb;
    public int time;

  

    public RepairFreeRequest():base()
    {
        
    }
    public override short CommandID()
    {
        return CmdID.CMD_REPAIRFREE;
    }
    public override byte isReSend()
    {
        return 1;
    }
    protected override void EncodeBody(IGameOutput output)
    {
        output.PutInt(id);
        output.PutInt(usermb);
        output.PutInt(time);
    }
    private void DebugString()
    {
        string str = id + "|" + usermb + "|" + time;
        Debug.Log(str);
    }

}
