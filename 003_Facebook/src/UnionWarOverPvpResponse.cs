/// <summary>
/// Reads one int and passes it to UnionWarEnd on the current fight course, cast to
/// CourseUnionWarPVP; a course of another type makes the cast throw.
/// </summary>
public class UnionWarOverPvpResponse : GameResponse
{
    public UnionWarOverPvpResponse()
    {

    }

    public override short CommandID()
    {
        return CmdID.CMD_UNION_WAR_OVER_PVP;
    }

    protected override void DecodeBody(IGameInput input)
    {
        int resultVerifyCode = input.GetInt();
        ((CourseUnionWarPVP)FightSceneManager.instance.fightCourse).UnionWarEnd(resultVerifyCode);
    }

    protected override void Logic()
    {
    }


}
