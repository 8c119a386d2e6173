/// <summary>
/// Applies the points download to Player.Instance.pointManage: two counts, then the point records,
/// then the mission records, then initPointOpen. A point with id 20 or less and passLevel 1 or more
/// is stored with level and passLevel both set to 3; for example, point 12 at passLevel 1 is stored
/// at 3. Its two bytes are read even when getPointData returns null, which keeps the stream
/// aligned. Each mission's byte is a bitmask over its diamond points in order; for example, 5 marks
/// points 0 and 2 as geted and point 1 as not.
/// </summary>
public class DownPointsResponse : GameResponse {

    private int pointNum;
    private int missionNum;
    private int pointId;
    private int level;
    private int passLevel;
    private int missionId;
    private PointManage manage;

	public DownPointsResponse()
	{

	}

	public override short CommandID()
	{
		return CmdID.CMD_DOWNLOAD_POINTS;
	}

	protected override void DecodeBody(IGameInput input)
	{
        manage = Player.Instance.pointManage;
		pointNum=input.GetInt();
		missionNum=input.GetInt();
		for (int i = 0; i < pointNum; i++) {
			pointId=input.GetInt();
			level =input.GetInt();
            passLevel=input.GetInt();
            if (pointId <= 20 &&passLevel >= 1)
            {
                level = 3;
                passLevel = 3;
            }
            byte numDay=input.GetByte();
            byte numAD = input.GetByte();
            PointData pd=manage.getPointData(pointId);
            if(pd !=null)
            {
            pd.level=level;
            pd.passLevel=passLevel;
            pd.numDay = numDay;
            pd.numAD = numAD;
            }
		}
		for (int i = 0; i < missionNum; i++) {
            missionId = input.GetInt();
			Mission mi=manage.getMissionMap()[missionId];
            byte missionGeted = input.GetByte();
            int index = 0;
            foreach (DiamondPoint dp in PveDiamondManager.instance.missions[missionId].points)
            {
                byte temp = 0x01;
                dp.geted = ((temp << index) & missionGeted) > 0;
                index++;
            }
            mi.isOnePass = input.GetByte();
            mi.maxProduceTime=input.GetInt();
            int time=input.GetInt();
            mi.initStartMoneyTime(time);
		}
        manage.initPointOpen();
        Logic();
    }

    protected override void Logic()
    {
        LogoLogic.startLoadScenes = false;
    }
}
