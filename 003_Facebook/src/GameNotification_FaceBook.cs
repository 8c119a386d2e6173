/// <summary>
/// Facebook share kinds. The numbers are the ones the result screens pass to the share tip's init:
/// 1 assemble (SameNameUI, TopMenu), 2 colour (TopMenu), 3 part draw (PartRewardUI), 4 egg reward
/// (EggDhEnd), 5 PVP (PvpEndUI), 6 PVE (PveEnd), 7 hired robot (Let), 8 part level (UpdateLevel),
/// 9 and 10 a defence record won or lost (RecordUI).
/// </summary>
public class GameNotification_FaceBook
{
	public enum TYPE
	{
		Assemble = 1,
		Color = 2,
		Reward = 3,
		WinReward = 4,
		PVP = 5,
		PVE = 6,
		Let = 7,
		Level = 8,
		RecordWin = 9,
		RecordLoss = 10
	}
}
