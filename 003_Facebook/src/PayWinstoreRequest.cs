/*
 * Sends a product id, a receipt and the currency symbol under CMD_PAY_WINSTORE. The reply is
 * passed unread to BuyManage.BuyWayGoodsDone as a WP-channel purchase, the same channel
 * BuyRmbResponse uses.
 */
using UnityEngine;

public class PayWinstoreRequest : GameRequest
{
    public string id;
    public string receipt;

    public PayWinstoreRequest()
        : base()
    {
    }

    public override short CommandID()
    {
        return CmdID.CMD_PAY_WINSTORE;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        output.PutString(id);
        output.PutString(receipt);
        // Symbol last, after id and receipt; it comes from the most recent goods-list reply.
        output.PutString(GameSetting.currentSymbol);
    }

    private void DebugString()
    {
        // Logs id and receipt joined by "|".
        string str = id + "|" + receipt;
        Debug.Log(str);
    }
}


public class PayWinstoreResponse : GameResponse
{
    public PayWinstoreResponse()
        : base()
    {
    }

    public override short CommandID()
    {
        return CmdID.CMD_PAY_WINSTORE;
    }

    protected override void DecodeBody(IGameInput input)
    {
        BuyManage.instance.BuyWayGoodsDone(BuyManage.PayChannel.WP, input);
    }

    protected override void Logic()
    {
    }
}
