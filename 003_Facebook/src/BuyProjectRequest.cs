/*
 * Sends CMD_BUYPROJECT with rmb followed by mytime as two ints, and isReSend returns 1.
 * DebugString logs both joined by pipes, so rmb 5 and mytime 30 prints "5|30|".
 */
using Net.Game;
using UnityEngine;
public class BuyProjectRequest : GameRequest
{
    public int rmb;
    public int mytime;


    public BuyProjectRequest():base()
    {
        
    }
    public override byte isReSend()
    {
        return 1;
    }
    public override short CommandID()
    {
        return CmdID.CMD_BUYPROJECT;
    }
    protected override void EncodeBody(IGameOutput output)
    {
        output.PutInt(rmb);
        output.PutInt(mytime);
    }
    private void DebugString()
    {
        string str = rmb + "|" + mytime + "|";
        Debug.Log(str);
    }

}
