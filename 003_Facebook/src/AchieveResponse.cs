/// <summary>
/// Reads a count of achievement records; each gives an id, level, isGetMoney byte and a long stored
/// at achieveNumList[id], then goes to UpdateAchieve. After the records come, in order: the title
/// string, quality-map bytes, the teaching state short, buttonTeacherId, teacherPointId, rmb,
/// money, and a '|'-separated string turned into bytes, or ten zero bytes when it is null or empty.
/// Then come commentState and evStateStrList. loadTeachState and initInButtonMap run only after
/// every field is read. Logic clears startLoadScenes and sets teacherPointId from mission 0.
/// </summary>
public class AchieveResponse : GameResponse {

    private int id;

	public AchieveResponse()
	{

	}

	public override short CommandID()
	{
		return CmdID.CMD_ACHIEVE;
	}

	protected override void DecodeBody(IGameInput input)
	{
		AchieveGame ac = Player.Instance.achieveGame;
		AchieveNum num=ac.achieveNum;
		int size = input.GetInt();
		for (int i = 0; i < size; i++) {
            id=input.GetInt();
            Achieve a =ac.getAchieve(id);
			a.level=input.GetInt();
			a.isGetMoney=input.GetByte();
			num.achieveNumList[id]=input.GetLong();
			ac.achieveManage.UpdateAchieve(a);
		}
		AchieveUI.titleAchieve=input.GetString();
		byte[] stringGenerateQualityMap = input.GetBytes();
		num.initCreateQualityMap(stringGenerateQualityMap);
        TeachManage teachManage = Player.Instance.teachManage;
        short stateTeacher = input.GetShort();
        Player.Instance.buttonTeacherId=input.GetShort();
        Player.Instance.teacherPointId = input.GetInt();
        Player.Instance.rmb = input.GetInt();
        Player.Instance.money = input.GetLong();

        string rmbStr = input.GetString();
        byte[] rmbState;
        if (rmbStr == null || rmbStr.Length == 0)
        {
            rmbState = new byte[10];
        }
        else
        {
            rmbState = GameTool.SplitStringToByte(rmbStr, '|');
        }
        Player.Instance.commentState = input.GetInt();
        teachManage.evStateStrList = input.GetString();
        teachManage.loadTeachState(stateTeacher);
        TeacherData.initInButtonMap(rmbState);
        Logic();
    }

    protected override void Logic()
    {
        LogoLogic.startLoadScenes = false;
        Player.Instance.teacherPointId = Player.Instance.pointManage.getMission(0).getTeacherMaxPassId();
    }
    void DebugString()
    {
    }
}
