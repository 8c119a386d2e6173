/*
 * Sends CMD_BUYWORKER with rmb followed by workerNum as two ints, and isReSend returns 1.
 * DebugString logs them pipe-separated, so rmb 10 and workerNum 2 prints "10|2|".
 */
using Net.Game;
using UnityEngine;
public class BuyWorkerRequest : GameRequest
{
    public int rmb;
    public int workerNum;
  
    public BuyWorkerRequest():base()
    {
        
    }
    public override byte isReSend()
    {
        return 1;
    }
    public override short CommandID()
    {
        return CmdID.CMD_BUYWORKER;
    }
    protected override void EncodeBody(IGameOutput output)
    {
        output.PutInt(rmb);
        output.PutInt(workerNum);
    }
    private void DebugString()
    {
        string str = rmb + "|" + workerNum + "|";
        Debug.Log(str);
    }

}
