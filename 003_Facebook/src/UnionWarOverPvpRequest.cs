/// <summary>
/// Sends CMD_UNION_WAR_OVER_PVP with wins, then an int equal to (messageSuccess + messageCheck) ×
/// wins. For example, 10, 3 and 2 wins give 26, and zero wins always gives 0.
/// </summary>
public class UnionWarOverPvpRequest : GameRequest
{
    public int wins;

    public UnionWarOverPvpRequest()
    {

    }

    public override short CommandID()
    {
        return CmdID.CMD_UNION_WAR_OVER_PVP;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        output.PutInt(wins);
        int resultVerifyCode = BeelzebubRpcClient.INSTANCE.messageSuccess * wins + BeelzebubRpcClient.INSTANCE.messageCheck * wins;
        output.PutInt(resultVerifyCode);
    }
}
