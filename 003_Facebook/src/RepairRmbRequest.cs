/*
 * Sends CMD_REPAIRRMB with id, usermb and time as three ints in that order, and isReSend returns
 * 1. DebugString logs them pipe-joined, for example "2|40|60".
 */
using Net.Game;
using UnityEngine;


public class RepairRmbRequest : GameRequest
{
    public int id;
    public int usermb;
    public int time;

   

    public RepairRmbRequest():base()
    {
        
    }
    public override short CommandID()
    {
        return CmdID.CMD_REPAIRRMB;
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
