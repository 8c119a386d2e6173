/// <summary>
/// Sends CMD_UNION_WAR_START with the public lineId and then pointId, each written as one byte.
/// </summary>
public class UnionWarStartRequest : GameRequest
{
    public byte lineId;
    public byte pointId;
    public UnionWarStartRequest()
    {

    }

    public override short CommandID()
    {
        return CmdID.CMD_UNION_WAR_START;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        output.PutByte(lineId);
        output.PutByte(pointId);
    }
}
