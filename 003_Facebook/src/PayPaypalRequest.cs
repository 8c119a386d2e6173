/*
 * Sends a product id, a transaction id and the currency symbol under CMD_PAY_PAYPAL. The reply
 * body is decoded by BuyManage.BuyWayGoodsDone on PayChannel.PAYPAL.
 */
using UnityEngine;

public class PayPaypalRequest : GameRequest
{
    public string id;
    public string transactionId;

    public PayPaypalRequest()
        : base()
    {
    }

    public override short CommandID()
    {
        return CmdID.CMD_PAY_PAYPAL;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        output.PutString(id);
        // A transaction id takes the place that the other payment requests give to a receipt; the
        // field order is still id, second string, symbol.
        output.PutString(transactionId);
        output.PutString(GameSetting.currentSymbol);

    }
}


public class PayPaypalResponse : GameResponse
{
    public PayPaypalResponse()
        : base()
    {
    }

    public override short CommandID()
    {
        return CmdID.CMD_PAY_PAYPAL;
    }

    protected override void DecodeBody(IGameInput input)
    {
        BuyManage.instance.BuyWayGoodsDone(BuyManage.PayChannel.PAYPAL ,input);
    }

    protected override void Logic()
    {
    }
}
