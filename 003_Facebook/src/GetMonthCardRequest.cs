/*
 * Sends a count under CMD_GET_MONTHCARD_REWARD. The reply's int, a delay in seconds, is turned
 * into an absolute deadline on Unity's realtime clock for promotionManage.
 */
using UnityEngine;

public class GetMonthCardRequest : GameRequest
{
   
    public int count;
    public GetMonthCardRequest()
        : base()
    {
      
    }

    public override short CommandID()
    {
        return CmdID.CMD_GET_MONTHCARD_REWARD;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        output.PutInt(count);
    }
}

public class GetMonthCardResponse : GameResponse
{
    private int nextTime;
    public GetMonthCardResponse()
        : base()
    {
       
    }

    public override short CommandID()
    {
        return CmdID.CMD_GET_MONTHCARD_REWARD;
    }

    protected override void DecodeBody(IGameInput input)
    {
        nextTime = input.GetInt();
        Logic();
    }

    protected override void Logic()
    {
        // Example: nextTime 3600 received at realtimeSinceStartup 120.5 gives nextTimeSec 3720.5.
        // The clock counts from app start, so the stored value only means something within the
        // current run.
        Player.Instance.promotionManage.nextTimeSec = nextTime + Time.realtimeSinceStartup;
        Player.Instance.promotionManage.isReturnTime = true;
    }
}
