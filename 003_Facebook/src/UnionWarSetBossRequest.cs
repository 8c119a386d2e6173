/// <summary>
/// Sends CMD_UNION_WAR_SET_BOSS as three single bytes in the order lineId, pointId, bossId, taken
/// from the public fields.
/// </summary>
public class UnionWarSetBossRequest : GameRequest
{
    public byte lineId;
    public byte pointId;
    public byte bossId;
    public UnionWarSetBossRequest()
    {

    }

    public override short CommandID()
    {
        return CmdID.CMD_UNION_WAR_SET_BOSS;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        output.PutByte(lineId);
        output.PutByte(pointId);
        output.PutByte(bossId);
    }
}
