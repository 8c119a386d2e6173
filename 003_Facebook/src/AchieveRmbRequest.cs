/*
 * Sends CMD_ACHIEVERMB with id, level and rmb written as three ints in that order. isReSend
 * returns 1, and DebugString has an empty body.
 */
using UnityEngine;
using Net.Game;


public class AchieveRmbRequest : GameRequest
{
    public int id;
    public int level;
    public int rmb;

    public AchieveRmbRequest():base()
    {
        
    }
    public override short CommandID()
    {
        return CmdID.CMD_ACHIEVERMB;
    }
    public override byte isReSend()
    {
        return 1;
    }
    protected override void EncodeBody(IGameOutput output)
    {
        output.PutInt(id);
        output.PutInt(level);
        output.PutInt(rmb);
    }
    private void DebugString()
    {

    }

}
