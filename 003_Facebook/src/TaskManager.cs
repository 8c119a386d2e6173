namespace GameData.Task
{
	/// <summary>
	/// Career task condition types passed to TaskManage.currentAddLogic from the fight.
	/// </summary>
	public class TaskManager
	{
		public static class BattleType
		{
			// 战斗中换人: a robot changed in during a fight (CareerTask.addValue21; 10 is the hire task).
			public const int Change = 21;
		}
	}
}
