/// <summary>
/// Sends CMD_UNION_WAR_POINTDATA identifying one war point: the ownSide boolean, then lineId and
/// pointId, each written as a single byte.
/// </summary>
public class UnionWarPointDataRequest : GameRequest
{
    public bool ownSide;
    public byte lineId;
    public byte pointId;

    public UnionWarPointDataRequest()
    {

    }

    public override short CommandID()
    {
        return CmdID.CMD_UNION_WAR_POINTDATA;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        output.PutBoolean(ownSide);
        output.PutByte(lineId);
        output.PutByte(pointId);
    }
}
