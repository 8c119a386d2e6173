/// <summary>
/// Sends CMD_UNION_WAR_OVER_PVE with hp, then a long computed as messageSuccess + messageCheck × hp
/// − hp/2 (integer division). For example, 10, 3 and hp 5 give 10 + 15 − 2 = 23.
/// </summary>
public class UnionWarOverPveRequest : GameRequest
{
    public int hp;
    public UnionWarOverPveRequest()
    {

    }

    public override short CommandID()
    {
        return CmdID.CMD_UNION_WAR_OVER_PVE;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        output.PutInt(hp);
        var messageCount = BeelzebubRpcClient.INSTANCE.messageSuccess + BeelzebubRpcClient.INSTANCE.messageCheck * hp - (int)(hp/2);
        output.PutLong(messageCount);
    }
}
