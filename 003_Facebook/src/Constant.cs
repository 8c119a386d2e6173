/*
 * 所有常数 
 */
public class Constant
{
		public enum WeaponTYPE : int
		{
				SPEAR = 1,
				HEAVY = 2,
				DOUBLE = 3,
				GUN = 4,
				SHIELD = 5,
				FIRE = 6,
				ICE = 7
		}
		
		//  因为这两个是-1操作 所以index从0开始
		// 1 轻剑 2 重剑 3 双剑 4 布 5 炮盾 6 火炮 7冰炮 进是lan［0］
		public static string[] weaponTypeNames = new string[] { "Common", "Spear", "Heavy", "Double", "Gun", "Shield", "Fire", "Ice" };
	
		// 各类品质机甲数量上限
		public static int maxPartsCount = 60;

		// 机甲等级上限
		public static int maxlevelParts = 7;
	
		/// <summary>
		/// NO = -1 marks the absence of a part type; SAMEPART tags same-part stacks when union
		/// parts are read.
		/// </summary>
		public enum PartsTYPE : int
		{
				HEAD = 0, 
				BODY = 1, 
				ARM = 2, 
				LEG = 3, 
				WEAPON = 4, 
				EXP = 5, 
				ALL = 6, 
				SAMEPART = 7,
				NO = -1
		}
	
		//需要升级机械个数
		public static int oneLevelMax = 10;
	
		// 金属硬度
		public enum QualityTYPE : int
		{
				IRON = 0, 
				COPPER = 1, 
				SILVER = 2, 
				GOLD = 3, 
				TITANIUM = 4, 
				OTHER
		}

		//疲惫状态下经验除数
		public static int UMoneyXi = 3;
		public static int UBreakMoneyXi = 3;
		public static int UTevMoneyXi = 3;
		public static int UExpXi = 3;
		public static int UMoodXi = 3;
		public static int UTevXi = 2;
		public static int expXi = 4;
	
		public enum RobotState : int
		{
				NORMAL = 0,
				NOWAR = 1, 
				NOCHANGE = 2
		}

		//延时拉buff时间
		public const int noWarRobot = 3;
		
		public enum ButtonName:int
		{
			BUY = 0, 
			CJ = 1, 
			LET = 2,
			DOWN = 3,
			CHANGE = 4, 
			COLOR = 5,
			UPDATE = 6,
			PVE = 7,
			BERG = 8,
			EVOLVE=9
		};
	
		//最大货币数
		public const int maxMoney = 5000;
		/// <summary>
		/// Kept below maxMoney.
		/// </summary>
		public const int midMoney = 1000;
	
		public static int maxPersonNum = 25;

		public static int leagueShowTime = 5;
}
