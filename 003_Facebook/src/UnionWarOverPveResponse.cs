/// <summary>
/// Reads one int and passes it to UnionWarEnd on FightSceneManager's current fight course, cast to
/// CourseUnionWarPVE; a course of another type makes the cast throw.
/// </summary>
public class UnionWarOverPveResponse : GameResponse
{
    public UnionWarOverPveResponse()
    {

    }

    public override short CommandID()
    {
        return CmdID.CMD_UNION_WAR_OVER_PVE;
    }

    protected override void DecodeBody(IGameInput input)
    {
        int resultVerifyCode = input.GetInt();
        ((CourseUnionWarPVE)FightSceneManager.instance.fightCourse).UnionWarEnd(resultVerifyCode);
    }

    protected override void Logic()
    {
    }
}
