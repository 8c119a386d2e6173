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

		// 成就计数下标: ACHIEVE_n is slot n of AchieveNum.achieveNumList; ACHIEVE_0/ACHIEVE_1 also stand
		// for a false/true war result byte.
		public const int ACHIEVE_0 = 0, ACHIEVE_1 = 1, ACHIEVE_6 = 6, ACHIEVE_13 = 13, ACHIEVE_14 = 14, ACHIEVE_15 = 15,
				ACHIEVE_16 = 16, ACHIEVE_17 = 17, ACHIEVE_18 = 18, ACHIEVE_19 = 19, ACHIEVE_20 = 20, ACHIEVE_21 = 21,
				ACHIEVE_22 = 22, ACHIEVE_27 = 27, ACHIEVE_28 = 28, ACHIEVE_29 = 29, ACHIEVE_30 = 30, ACHIEVE_31 = 31,
				ACHIEVE_32 = 32, ACHIEVE_34 = 34, ACHIEVE_35 = 35, ACHIEVE_36 = 36, ACHIEVE_37 = 37, ACHIEVE_38 = 38,
				ACHIEVE_39 = 39, ACHIEVE_40 = 40, ACHIEVE_45 = 45;

		// 任务动作: JOB_n is the action type n sent by CheckWarMessage.sendJobAction (3 carries the robot).
		public const int JOB_2 = 2, JOB_3 = 3, JOB_6 = 6, JOB_7 = 7, JOB_8 = 8, JOB_9 = 9;

		// 生涯任务类型 (TaskManage.currentAddLogic): 19 = fuse a secret module up to a level.
		public const int T_19 = 19;

		// 秘密模块类型: 0 atk, 1 def, 2 crit, 3 hp (Robot.initBergNum)
		public const int BERG_TYPE_0 = 0, BERG_TYPE_1 = 1, BERG_TYPE_2 = 2, BERG_TYPE_3 = 3;

		public enum BergType : int
		{
				ATK = 0,
				DEF = 1,
				CRIT = 2,
				HP = 3
		}

		// 商品类型 of the shard packages (GoodsData.type, below 100 = package tab)
		public enum GoodsType : int
		{
				BERG = 17,
				BLUE_BERG = 18
		}

		// HomeRobotManager.type: 1 own home (Home), 2 another player's base (OtherPlayer)
		public const int TYPE_HOME = 1;
		public const int TYPE_OTHER = 2;
}
