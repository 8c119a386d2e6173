/*
 * Sends a purchase id and receipt under CMD_BUYRMB. The reply body is not read here: it goes
 * straight to BuyManage.BuyWayGoodsDone, tagged as a WP-channel purchase.
 */
using UnityEngine;

public class BuyRmbRequest : GameRequest
{
    public string id;
    public string receipt;

    public BuyRmbRequest()
        : base()
    {
    }

    public override short CommandID()
    {
        return CmdID.CMD_BUYRMB;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        // Write order is the wire layout: id first, then receipt. Swapping these lines changes the
        // message.
        output.PutString(id);
        output.PutString(receipt);
    }

    private void DebugString()
    {
    }
}


public class BuyRmbResponse : GameResponse
{
    public BuyRmbResponse()
        : base()
    {
    }

    public override short CommandID()
    {
        return CmdID.CMD_BUYRMB;
    }

    protected override void DecodeBody(IGameInput input)
    {
        BuyManage.instance.BuyWayGoodsDone(BuyManage.PayChannel.WP, input);

    }

    protected override void Logic()
    {
    }
}
