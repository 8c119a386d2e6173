/// <summary>
/// Matches CMD_UNION_WAR_SET_BOSS replies but reads nothing from the body and runs no logic.
/// </summary>
public class UnionWarSetBossResponse : GameResponse
{
    public UnionWarSetBossResponse()
    {

    }

    public override short CommandID()
    {
        return CmdID.CMD_UNION_WAR_SET_BOSS;
    }

    protected override void DecodeBody(IGameInput input)
    {
    }

    protected override void Logic()
    {
       
    }
}
