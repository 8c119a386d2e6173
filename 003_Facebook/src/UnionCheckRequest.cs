/*
 * Sends an order id under CMD_UNION_PAY_CHECK and logs it. The reply is passed unread to
 * BuyManage.BuyWayGoodsDone on the UNION channel, which decodes it.
 */
using UnityEngine;

public class UnionCheckRequest : GameRequest
{
  

    public string orderId;

    public UnionCheckRequest()
        : base()
    {
    }

    public override short CommandID()
    {
        return CmdID.CMD_UNION_PAY_CHECK;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        // LogError makes the order id appear as an error in the Unity console.
        Debug.LogError("Order" + orderId);
        output.PutString(orderId);
    }
}

public class UnionCheckResponse : GameResponse
{
    public UnionCheckResponse()
        : base()
    {
    }

    public override short CommandID()
    {
        return CmdID.CMD_UNION_PAY_CHECK;
    }

    protected override void DecodeBody(IGameInput input)
    {
        BuyManage.instance.BuyWayGoodsDone(BuyManage.PayChannel.UNION, input);
    }

    protected override void Logic()
    {
    }
}
