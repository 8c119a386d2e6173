/*
 * CMD_UNION_UPDATE pair. The request sends robotId and four fields of data; the response reads
 * nothing.
 */
using UnityEngine;

public class UUpdateRequest : GameRequest
{

    public int robotId;
    public UpdateData data;
    private short num;

    public UUpdateRequest()
    {
    }

    public override short CommandID()
    {
        return CmdID.CMD_UNION_UPDATE;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        // data must be set before Encode. Body order is int robotId, short type, int level, long
        // money, int exp.
        output.PutInt(robotId);
        output.PutShort(data.type);
        output.PutInt(data.level);
        output.PutLong(data.money);
        output.PutInt(data.exp);


    }


}

public class UUpdateResponse : GameResponse
{

    public override short CommandID()
    {
        return CmdID.CMD_UNION_UPDATE;
    }

    protected override void DecodeBody(IGameInput input)
    {

    }

    protected override void Logic()
    {
    }
}
