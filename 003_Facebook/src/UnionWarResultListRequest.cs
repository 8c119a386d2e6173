/// <summary>
/// Sends CMD_UNION_WAR_RESULT_LIST with an empty body; UnionWarResultListResponse decodes the
/// results under the same id.
/// </summary>
public class UnionWarResultListRequest : GameRequest
{
    public UnionWarResultListRequest()
    {

    }

    public override short CommandID()
    {
        return CmdID.CMD_UNION_WAR_RESULT_LIST;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {

    }
}
