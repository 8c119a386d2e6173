/*
 * Sends CMD_REPAIREND with id as a single int, and isReSend returns 1. DebugString logs the id
 * with a trailing pipe, for example "3|".
 */
using UnityEngine;
using Net.Game;


public class RepairEndRequest : GameRequest
{
    public int id;
   

    public RepairEndRequest():base()
    {
        
    }
    public override short CommandID()
    {
        return CmdID.CMD_REPAIREND;
    }
    public override byte isReSend()
    {
        return 1;
    }
    protected override void EncodeBody(IGameOutput output)
    {
        output.PutInt(id);
    }
    private void DebugString()
    {
        string str = id  + "|";
        Debug.Log(str);
    }

}
