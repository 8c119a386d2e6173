/// <summary>
/// Sends CMD_UNION_WAR_STATUS with an empty body; UnionWarStatusResponse decodes the reply under
/// the same id.
/// </summary>
public class UnionWarStatusRequest : GameRequest
{

    public UnionWarStatusRequest()
    {

    }

    public override short CommandID()
    {
        return CmdID.CMD_UNION_WAR_STATUS;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
      
    }
}
