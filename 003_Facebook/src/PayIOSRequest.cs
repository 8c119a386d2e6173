/*
 * Sends a product id, a receipt and the currency symbol under CMD_PAY_IOS. The reply goes unread
 * to BuyManage.BuyWayGoodsDone on PayChannel.IOS, which decodes it.
 */
using UnityEngine;

public class PayIOSRequest : GameRequest
{
    public string id;
    public string receipt;

    public PayIOSRequest()
        : base()
    {
    }

    public override short CommandID()
    {
        return CmdID.CMD_PAY_IOS;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        output.PutString(id);
        output.PutString(receipt);
        // The symbol comes from GameSetting, as last set by GoodsListResponse, and is written
        // after id and receipt.
        output.PutString(GameSetting.currentSymbol);
    }

    private void DebugString()
    {
        // Logs id and receipt joined by "|".
        string str = id + "|" + receipt;
        Debug.Log(str);
    }
}


public class PayIOSResponse : GameResponse
{
    public PayIOSResponse()
        : base()
    {
    }

    public override short CommandID()
    {
        return CmdID.CMD_PAY_IOS;
    }

    protected override void DecodeBody(IGameInput input)
    {
        BuyManage.instance.BuyWayGoodsDone(BuyManage.PayChannel.IOS, input);
    }

    protected override void Logic()
    {
    }
}
