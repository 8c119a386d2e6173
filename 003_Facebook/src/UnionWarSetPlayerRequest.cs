/// <summary>
/// Sends CMD_UNION_WAR_SET_PLAYER as lineId and pointId, one byte each, followed by playerId as a
/// long.
/// </summary>
public class UnionWarSetPlayerRequest : GameRequest
{
    public byte lineId;
    public byte pointId;
    public long playerId;
    public UnionWarSetPlayerRequest()
    {

    }

    public override short CommandID()
    {
        return CmdID.CMD_UNION_WAR_SET_PLAYER;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        output.PutByte(lineId);
        output.PutByte(pointId);
        output.PutLong(playerId);
    }
}
