/// <summary>
/// Matches CMD_UNION_WAR_REGIST replies; DecodeBody and Logic are both empty, so nothing is read.
/// </summary>
public class UnionWarRegistResponse : GameResponse
{
    public UnionWarRegistResponse()
    {

    }

    public override short CommandID()
    {
        return CmdID.CMD_UNION_WAR_REGIST;
    }

    protected override void DecodeBody(IGameInput input)
    {
    }

    protected override void Logic()
    {


    }


}
