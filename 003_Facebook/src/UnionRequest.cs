/*
 * Sends a product id under CMD_UNION_PAY. The reply holds a URL and an order id, which Logic
 * passes to BuyManage.UnionpayOpenUrl and logs.
 */
using UnityEngine;

public class UnionRequest : GameRequest
{
    public string id;
    public UnionRequest()
        : base()
    {
    }

    public override short CommandID()
    {
        return CmdID.CMD_UNION_PAY;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        output.PutString(id);
    }
}

public class UnionResponse : GameResponse
{
    private string url;
    private string orderId;
    public UnionResponse()
        : base()
    {
    }

    public override short CommandID()
    {
        return CmdID.CMD_UNION_PAY;
    }

    protected override void DecodeBody(IGameInput input)
    {
        // url is read before orderId; reversing these reads would swap the two values.
        url = input.GetString();
        orderId = input.GetString();
        Logic();
    }

    protected override void Logic()
    {
        // The open call runs before the log, so a failure inside it skips the log line.
        BuyManage.instance.UnionpayOpenUrl(url, orderId);
        Debug.LogError("url" + url + "   orderId" + orderId);
    }
}
