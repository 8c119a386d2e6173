/*
 * Sends a channel byte and a product id under CMD_PAY_ORDER. The response reads no body and its
 * Logic does nothing.
 */
using UnityEngine;

public class PayOrderRequest : GameRequest
{
    public byte channel;
    public string id;

    public PayOrderRequest()
        : base()
    {
    }

    public override short CommandID()
    {
        return CmdID.CMD_PAY_ORDER;
    }

    public override byte isReSend()
    {
        // Returns 100, where every other request here returns 1.
        return 100;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        // The byte precedes the id string on the wire.
        output.PutByte(channel);
        output.PutString(id);
    }
}

public class PayOrderResponse : GameResponse
{
    public PayOrderResponse()
        : base()
    {
    }

    public override short CommandID()
    {
        return CmdID.CMD_PAY_ORDER;
    }

    protected override void DecodeBody(IGameInput input)
    {
        Logic();
    }

    protected override void Logic()
    {
    }
}
