/// <summary>
/// Matches CMD_UNION_WAR_START replies but reads nothing from the body and runs no logic.
/// </summary>
public class UnionWarStartResponse : GameResponse
{
    public UnionWarStartResponse()
    {

    }

    public override short CommandID()
    {
        return CmdID.CMD_UNION_WAR_START;
    }

    protected override void DecodeBody(IGameInput input)
    {

    }

    protected override void Logic()
    {
       
    }
}
