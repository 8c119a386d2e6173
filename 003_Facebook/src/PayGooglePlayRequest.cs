/*
 * Sends a product id, a receipt and the current currency symbol under CMD_PAY_GOOGLEPLAY. The
 * reply is handed whole to BuyManage.BuyWayGoodsDone with PayChannel.GooglePlay, so its layout is
 * defined there.
 */
using UnityEngine;

public class PayGooglePlayRequest : GameRequest
{
    public string id;
    public string receipt;

    public PayGooglePlayRequest()
        : base()
    {
    }

    public override short CommandID()
    {
        return CmdID.CMD_PAY_GOOGLEPLAY;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        output.PutString(id);
        output.PutString(receipt);
        // Three strings in fixed order: id, receipt, then the symbol set by the last goods-list
        // reply.
        output.PutString(GameSetting.currentSymbol);
    }

    private void DebugString()
    {
       // Joins id and receipt with "|"; the symbol is not logged.
       string str = id + "|" + receipt ;
       Debug.Log(str);
    }
}

public class PayGooglePlayResponse : GameResponse
{
    public PayGooglePlayResponse()
        : base()
    {
    }

    public override short CommandID()
    {
        return CmdID.CMD_PAY_GOOGLEPLAY;
    }

    protected override void DecodeBody(IGameInput input)
    {
        BuyManage.instance.BuyWayGoodsDone(BuyManage.PayChannel.GooglePlay ,input);
    }

    protected override void Logic()
    {
    }
}
