/*
 * Sends a product id under CMD_XSOLLA_PAY. The reply carries a URL and an order id, which Logic
 * passes to BuyManage.XsollaOpenUrl and then logs.
 */
using UnityEngine;

public class XsollaRequest : GameRequest
{
    public string id;
    public XsollaRequest()
        : base()
    {
    }

    public override short CommandID()
    {
        return CmdID.CMD_XSOLLA_PAY;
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

public class XsollaResponse : GameResponse
{
    private string url;
    private string orderId;
    public XsollaResponse()
        : base()
    {
    }

    public override short CommandID()
    {
        return CmdID.CMD_XSOLLA_PAY;
    }

    protected override void DecodeBody(IGameInput input)
    {
        // url comes before orderId on the wire; reversing these reads would swap the values.
        url = input.GetString();
        orderId = input.GetString();
        Logic();
    }
    
    protected override void Logic()
    {
        // Called once per reply, right after decoding.
        BuyManage.instance.XsollaOpenUrl(url, orderId);
        Debug.LogError("url  " + url + "   orderId   " + orderId);
    }
}
