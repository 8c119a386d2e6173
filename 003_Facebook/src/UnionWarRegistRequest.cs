/// <summary>
/// Sends CMD_UNION_WAR_REGIST with one int, GameUnionWarManager.instance.linePlayerNumber, taken at
/// the moment the body is encoded.
/// </summary>
public class UnionWarRegistRequest : GameRequest
{
    public UnionWarRegistRequest()
    {

    }

    public override short CommandID()
    {
        return CmdID.CMD_UNION_WAR_REGIST;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        output.PutInt(GameUnionWarManager.instance.linePlayerNumber);
    }
}
