/*
 * Sends a product id, a receipt and the current currency symbol under CMD_PAY_AMAZON. The reply
 * body goes to BuyManage.BuyWayGoodsDone, tagged with PayChannel.GooglePlay, which does the
 * decoding.
 */
using UnityEngine;

public class PayAmazonRequest : GameRequest
{
    public string id;
    public string receipt;

    public PayAmazonRequest()
        : base()
    {
       
    }

    public override short CommandID()
    {
        return CmdID.CMD_PAY_AMAZON;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        output.PutString(id);
        output.PutString(receipt);
        // GoodsListResponse sets this symbol, so it reflects the last catalogue received.
        output.PutString(GameSetting.currentSymbol);
    }

    private void DebugString()
    {
        // Joins id and receipt with "|" for the log; the symbol is left out.
        string str = id + "|" + receipt;
        Debug.Log(str);
    }
}

public class PayAmazonResponse : GameResponse
{
    public PayAmazonResponse()
        : base()
    {
    }

    public override short CommandID()
    {
        return CmdID.CMD_PAY_AMAZON;
    }

    protected override void DecodeBody(IGameInput input)
    {
        BuyManage.instance.BuyWayGoodsDone(BuyManage.PayChannel.GooglePlay ,input);
    }

    protected override void Logic()
    {
    }
}
