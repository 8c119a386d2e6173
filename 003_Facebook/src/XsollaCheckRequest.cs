/*
 * Sends an order id under CMD_XSOLLA_PAY_CHECK and logs it. The reply body goes unread to
 * BuyManage.BuyWayGoodsDone on the XSolla channel, which decodes it.
 */
using UnityEngine;

public class XsollaCheckRequest : GameRequest
{

    public string orderId;

    public XsollaCheckRequest()
        : base()
    {
    }

    public override short CommandID()
    {
        return CmdID.CMD_XSOLLA_PAY_CHECK;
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

public class XsollaCheckResponse : GameResponse
{
    public XsollaCheckResponse()
        : base()
    {
    }

    public override short CommandID()
    {
        return CmdID.CMD_XSOLLA_PAY_CHECK;
    }

    protected override void DecodeBody(IGameInput input)
    {
        BuyManage.instance.BuyWayGoodsDone(BuyManage.PayChannel.XSolla, input);
    }

    protected override void Logic()
    {
    }
}
