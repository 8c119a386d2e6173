/*
 * Sends CMD_PVEWAREND, combining its own fields with values read from Player.Instance at encode
 * time. isReSend returns 1.
 */
using UnityEngine;
using Net.Game;


public class PveWarEndRequest : GameRequest
{
    public int isSuccess;
    public int homeExp;
    public int homeLevel;

    public PveWarEndRequest():base()
    {
        
    }
    public override short CommandID()
    {
        return CmdID.CMD_PVEWAREND;
    }
    public override byte isReSend()
    {
        return 1;
    }
    protected override void EncodeBody(IGameOutput output)
    {
        output.PutInt(isSuccess);
        // The layout is isSuccess as an int, jobManage.isNoWarHurt as a byte, then homeExp,
        // homeLevel and pvpWarEnd.eggNum. Both player values must be current when EncodeBody runs.
        output.PutByte(Player.Instance.jobManage.isNoWarHurt);
        output.PutInt(homeExp);
        output.PutInt(homeLevel);
        output.PutInt(Player.Instance.pvpWarEnd.eggNum);
    }

    private void DebugString()
    {
        string str =  homeExp + "|" + homeLevel;
        Debug.Log(str);
    }

}
