/// <summary>
/// Sends CMD_UNION_WAR_STATE with an empty body; UnionWarStateResponse decodes the reply under the
/// same id.
/// </summary>
public class UnionWarStateRequest : GameRequest
{
    public UnionWarStateRequest()
    {

    }

    public override short CommandID()
    {
        return CmdID.CMD_UNION_WAR_STATE;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {

    }
}
