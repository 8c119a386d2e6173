/*
 * Decodes server payloads read one field at a time from an IGameInput into the Player singleton
 * and into static holders such as Constant, ActivityCont, MoodGame and IllustrationsManager. Each
 * method consumes fields in a fixed order that must match the sender exactly, because one field
 * too many or too few shifts every later value. Countdowns arrive as seconds remaining and are
 * turned into absolute times by adding Unity's realtimeSinceStartup. Some loaders clear their
 * target collections first, while others, such as BergLoad, MoodLoad and the reward strings in
 * Illustrationload, call add methods without clearing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LogoNetLogic
{
	public static void dataLogic(IGameInput input)
	{
		BaseData baseData = new BaseData();
		int pvpTime = input.GetInt();
		int pveTime = input.GetInt();
		// This third int is read and discarded so that the fields after it stay aligned.
		input.GetInt();
		baseData.rmb = input.GetInt();
		baseData.money = input.GetLong();
		baseData.expHome = input.GetInt();
		baseData.cupNum = input.GetInt();
		baseData.levelHome = input.GetInt();
		baseData.fieldId = input.GetInt();
		baseData.projectTime = input.GetInt();
		baseData.name = input.GetString();
		Player.Instance.robotShowLevel = input.GetBytes();
		Player.Instance.warData.setPvpTime(pvpTime);
		Player.Instance.warData.setPveTime(pveTime);
		Player.Instance.loadBase(baseData);
		Player.Instance.pvpNumDay = input.GetInt();
		// A flag of 1 means two union strings follow; any other value reads nothing and leaves
		// myUnion as it was.
		byte haveUnion = input.GetByte();
		if (haveUnion == 1)
		{
			Player.Instance.myunion.myUnion = new Union();
			Player.Instance.myunion.myUnion.name = input.GetString();
			Player.Instance.myunion.myUnion.unionIcon = input.GetString();
		}
		// Converts seconds-until-next into an absolute time: at 120.7s of runtime with 300
		// remaining, (int)120.7 + 300 gives 420.
		Player.Instance.myunion.nextElectricTime = (int)Time.realtimeSinceStartup + input.GetInt();
		Constant.UMoneyXi = input.GetInt();
		Constant.UBreakMoneyXi = input.GetInt();
		Constant.UTevMoneyXi = input.GetInt();
		Constant.UExpXi = input.GetInt();
		Constant.UMoodXi = input.GetInt();
		Constant.UTevXi = input.GetInt();
		int bagNum = input.GetInt();
		int createGuildMoney = input.GetInt();
		// One server value sets all three wear limits.
		Player.Instance.activChipWear = bagNum;
		Player.Instance.activMoneyWear = bagNum;
		Player.Instance.activBergWear = bagNum;
		WorldGuildManage.createGuildMoney = createGuildMoney;
		Player.Instance.bergLevel = input.GetString();
		Player.Instance.leftRenameNum = input.GetInt();
		Player.Instance.exp = input.GetInt();
		// The server sends an offset from 10000, so 500 gives addXI 10500.
		Player.Instance.addXI = 10000 + input.GetInt();
		Player.Instance.cupType = input.GetInt();
		int cupLen = input.GetInt();
		Player.Instance.needCupList = new int[cupLen];
		Player.Instance.addCupList = new float[cupLen];
		int type = 0;
		// Each entry carries a 1-based type used as the slot index. Entries whose type falls
		// outside 1..cupLen are still read but dropped, and slots no entry fills stay 0. addCup
		// arrives in hundredths, so 150 becomes 1.5f.
		for (int i = 0; i < cupLen; i++)
		{
			type = input.GetInt() - 1;
			int needCup = input.GetInt();
			float addCup = input.GetInt() / 100f;
			if (type >= 0 && type < cupLen)
			{
				Player.Instance.needCupList[type] = needCup;
				Player.Instance.addCupList[type] = addCup;
			}
		}
		Player.Instance.openLGiftNeedLevel = input.GetInt();
		Player.Instance.rentQuickSecPerRmb = input.GetInt();
		Player.Instance.initFreeTotalPvp();
		Player.Instance.myunion.iniveTotal = input.GetInt();
		Player.Instance.myunion.iniveNum = input.GetInt();
		Player.Instance.twoBufferNeedLevel = input.GetInt();
		Constant.leagueShowTime = input.GetInt();
		byte open = input.GetByte();
		// Only a zero byte turns the league off; any other value turns it on.
		if (open == 0)
		{
			GameSetting.isStartLeague = false;
		}
		else
		{
			GameSetting.isStartLeague = true;
		}
	}

	public static void loadRobot(IGameInput input)
	{
		List<RobotLoadData> list = new List<RobotLoadData>();
		// The robot count is a short, and every robot here has exactly five part records, unlike
		// SpaceRobotLoad, which reads a part count.
		int robotLen = input.GetShort();
		for (int l = 0; l < robotLen; l++)
		{
			RobotLoadData m = new RobotLoadData();
			m.playerId = Player.Instance.uid;
			m.id = input.GetInt();
			List<PartsLoadData> loadList = new List<PartsLoadData>();
			for (int j = 0; j < 5; j++)
			{
				long uid = input.GetLong();
				short type = input.GetShort();
				short level = input.GetShort();
				short abilityType = input.GetShort();
				int rarity = input.GetInt();
				// evlist and rarityAddlist get one entry per part, in read order, kept on the
				// robot data rather than on PartsLoadData.
				m.evlist.Add(input.GetInt());
				m.rarityAddlist.Add(input.GetByte());
				int exp = input.GetInt();
				int addQuality = input.GetInt();
				int gemNum = input.GetInt();
				int[] addAList = null;
				// A gem count of zero or less leaves addAList null rather than an empty array.
				if (gemNum > 0)
				{
					addAList = new int[gemNum];
					for (int k = 0; k < gemNum; k++)
					{
						addAList[k] = input.GetInt();
					}
				}
				PartsLoadData pd = new PartsLoadData(uid, type, level, abilityType, rarity, exp, addAList);
				pd.addQuality = addQuality;
				loadList.Add(pd);
			}
			m.pList = loadList;
			int bergLen = input.GetInt();
			for (int i = 0; i < bergLen; i++)
			{
				int x = input.GetInt();
				int y = input.GetInt();
				m.bergMap.Add(x, y);
			}
			list.Add(m);
		}
		List<WarPostion> wlist = Player.Instance.warPostionPlayer.list;
		// Exactly three war positions follow all the robots, so wlist must already hold at least
		// three entries.
		for (int i = 0; i < 3; i++)
		{
			wlist[i].wear = input.GetInt();
			wlist[i].repairEndTime = input.GetInt();
		}
		// Robots are handed over before the war positions run loadData.
		Player.Instance.loadDataRobotPlayer(list);
		Player.Instance.warPostionPlayer.loadData();
	}

	public static void rewardActivity(IGameInput input)
	{
		ActivityCont.reWardRmbOnce[0] = input.GetInt();
		ActivityCont.reWardRmbOnce[1] = input.GetInt();
		ActivityCont.reWardRmbOnce[2] = input.GetInt();
		ActivityCont.reWardRmbFive[0] = input.GetInt();
		ActivityCont.reWardRmbFive[1] = input.GetInt();
		// Both activity end times are converted to absolute realtimeSinceStartup values.
		ActivityCont.endTime = input.GetInt() + (int)Time.realtimeSinceStartup;
		ActivityCont.next = input.GetInt();
		ActivityCont.endTimeIron = input.GetInt() + (int)Time.realtimeSinceStartup;
		ActivityCont.nextIron = input.GetInt();
		int len = input.GetInt();
		// All len values are consumed to keep the stream aligned, but only those that fit in
		// reNewRmb are stored.
		for (int i = 0; i < len; i++)
		{
			int reNew = input.GetInt();
			if (i < ActivityCont.reNewRmb.Length)
			{
				ActivityCont.reNewRmb[i] = reNew;
			}
		}
	}

	public static void LogLoad(IGameInput input)
	{
		Player.Instance.logManage.clean();
		// The cast applies before the division, so 185.9s of game time gives 185 / 60 = 3 minutes.
		int now = (int)Time.time / 60;
		// Sections come in the order attack (type 1), defence (type 0), then type 2, each with a
		// byte count, so at most 255 records each.
		byte atkLen = input.GetByte();
		readRecord(now, 1, atkLen, input);
		byte defLen = input.GetByte();
		readRecord(now, 0, defLen, input);
		byte letLen = input.GetByte();
		readRecord(now, 2, letLen, input);
	}

	private static void readRecord(int time, int type, int num, IGameInput input)
	{
		LogRecord record = null;
		for (int i = 0; i < num; i++)
		{
			record = new LogRecord();
			record.type = (byte)type;
			// Defence records carry an id, warNum and deftype ahead of the common fields.
			if (type == 0)
			{
				record.id = input.GetLong();
				record.warNum = input.GetByte();
				record.deftype = input.GetByte();
			}
			record.playerId = input.GetLong();
			record.roleName = input.GetString();
			record.level = input.GetShort();
			// The server sends an age in minutes: with now at 3 and an offset of 2, warTime
			// becomes 1.
			record.warTime = time - input.GetInt();
			record.addMoney = input.GetInt();
			record.cup = input.GetInt();
			// Types 0 and 1 carry the battle result fields; type 2 records end after cup.
			if (type < 2)
			{
				record.addCup = input.GetInt();
				if (input.GetByte() == 0)
				{
					record.isSuccess = false;
				}
				else
				{
					record.isSuccess = true;
				}
				record.winNum = input.GetInt();
				record.expNum = input.GetInt();
				record.bergNum = input.GetInt();
				record.moodNum = input.GetInt();
			}
			if (type == 1)
			{
				Player.Instance.logManage.atkList.Add(record);
			}
			else if (type == 0)
			{
				Player.Instance.logManage.defList.Add(record);
			}
			else
			{
				Player.Instance.logManage.letList.Add(record);
			}
		}
	}

	/// <summary>
	/// Clears the job map, stores the reload countdown as an absolute time, then adds each job once
	/// all its fields are set and init has run.
	/// </summary>
	public static void jobLoad(IGameInput input)
	{
		JobManage jobManage = Player.Instance.jobManage;
		jobManage.jobMapClear();
		// The sum is a float that is truncated afterwards: 300 + 12.8 gives 312.
		jobManage.reLoadSecond = (int)(input.GetInt() + Time.realtimeSinceStartup);
		int jobNum = input.GetInt();
		for (int i = 0; i < jobNum; i++)
		{
			Job job = new Job();
			job.id = input.GetInt();
			job.state = input.GetInt();
			job.rewardstr = input.GetString();
			job.value = input.GetInt();
			job.complteValue = input.GetInt();
			job.weapon = input.GetInt();
			job.cont = input.GetString();
			job.init();
			jobManage.addJop(job);
		}
	}

	public static void noticeLoad(IGameInput input)
	{
		int noticeN = input.GetInt();
		// Both collections are cleared, but this method fills only noticeMap.
		Player.Instance.noticeManage.noticeMap.Clear();
		Player.Instance.noticeManage.noticeList.Clear();
		for (int i = 0; i < noticeN; i++)
		{
			Notice notice = new Notice();
			notice.id = input.GetLong();
			notice.type = input.GetInt();
			notice.title = input.GetString();
			notice.isReadClose = input.GetByte();
			notice.isNew = input.GetByte();
			notice.isRead = input.GetByte();
			// Types above 2 carry two extra strings. Type 3 strips line breaks before initCont.
			// Type 5 reads an extra countdown and replaces the title and content with localized
			// text. Type 6 runs initCont6AndReward. Any other type above 2 keeps the strings as
			// read.
			if (notice.type > 2)
			{
				notice.rawardCont = input.GetString();
				notice.cont = input.GetString();
				if (notice.type == 3)
				{
					notice.rawardCont = notice.rawardCont.Replace("\n", string.Empty).Trim();
					notice.rawardCont = notice.rawardCont.Replace("\r", string.Empty).Trim();
					notice.initCont();
				}
				else if (notice.type == 5)
				{
					notice.noServerTime = input.GetInt() + Time.realtimeSinceStartup;
					notice.title = Localization.instance.Get("stopServerT");
					notice.cont = Localization.instance.Get("stopServerC");
				}
				else if (notice.type == 6)
				{
					notice.initCont6AndReward();
				}
			}
			// A type 2 notice flags a new defence log.
			if (notice.type == 2)
			{
				Player.Instance.tipsState.isNewDefLog = true;
			}
			Player.Instance.noticeManage.noticeMap.Add(notice.id, notice);
		}
		// The union invite list is read from the same stream, right after the notices.
		Player.Instance.myunion.setUnionInvList(input);
	}

	public static void Illustrationload(IGameInput input)
	{
		IllustrationsManager.instance.getedIds = input.GetByte();
		IllustrationsManager.instance.collectRewardRobotId = input.GetInt();
		int ratesTotaoIndex = input.GetInt();
		IllustrationsManager.instance.collectRewardRobotRates = new int[ratesTotaoIndex];
		for (int j = 0; j < ratesTotaoIndex; j++)
		{
			IllustrationsManager.instance.collectRewardRobotRates[j] = input.GetInt();
		}
		int oneGetRewardStringLength = input.GetInt();
		for (int k = 0; k < oneGetRewardStringLength; k++)
		{
			string oneGetRewardString = input.GetString();
			// Strings are appended to a static list without clearing it, so each load adds to what
			// is already there.
			Illustration.oneGetRewardString.Add(oneGetRewardString);
		}
		IllustrationsManager.instance.getMoney = input.GetLong();
		IllustrationsManager.instance.getRmb = input.GetInt();
		IllustrationsManager.instance.received = input.GetBoolean();
		IllustrationsManager.instance.nextTime = input.GetInt();
		// startTime records the game time at which nextTime was received.
		IllustrationsManager.instance.startTime = Time.time;
		// Always exactly 11 bonus shorts.
		IllustrationsManager.instance.bonus = new short[11];
		for (int i = 0; i < IllustrationsManager.instance.bonus.Length; i++)
		{
			IllustrationsManager.instance.bonus[i] = input.GetShort();
		}
		int robotTeamNum = input.GetInt();
		// Each team counts as 25 parts: 4 teams give 100.
		IllustrationsManager.instance.totalParts = robotTeamNum * 5 * 5;
		// A fresh dictionary is created before the CreateIllustrationsRobot calls below.
		IllustrationsManager.instance.list = new Dictionary<string, IllustrationsManager.IllustrationsRobot>();
		for (int index = 0; index < robotTeamNum; index++)
		{
			// Each team sends a short background id, then all five ids, then all five ability
			// bytes.
			short bgId = input.GetShort();
			int[] ids = new int[5];
			byte[] abilityTypes = new byte[5];
			int j = 0;
			for (j = 0; j < ids.Length; j++)
			{
				ids[j] = input.GetInt();
			}
			for (j = 0; j < abilityTypes.Length; j++)
			{
				abilityTypes[j] = input.GetByte();
			}
			IllustrationsManager.instance.CreateIllustrationsRobot(ids, abilityTypes, bgId, index);
		}
	}

	public static void MoodLoad(IGameInput input)
	{
		int moodNum = input.GetInt();
		for (int i = 0; i < moodNum; i++)
		{
			string id = input.GetString();
			int num = input.GetInt();
			Player.Instance.moodGame.addMood(id, num);
		}
		// The two arrays are parallel by index and replace the static MoodGame arrays.
		int len = input.GetInt();
		int[] a = new int[len];
		int[] b = new int[len];
		for (int j = 0; j < len; j++)
		{
			a[j] = input.GetInt();
			b[j] = input.GetInt();
		}
		MoodGame.maxLevelprice = a;
		MoodGame.maxLevelMoodNum = b;
	}

	public static void SpaceRobotLoad(IGameInput input)
	{
		// initPlayerID runs before any spare robot is read. Unlike loadRobot, each robot here
		// states its own part count.
		Player.Instance.robotPlayer.initPlayerID();
		int robotLen = input.GetShort();
		for (int n = 0; n < robotLen; n++)
		{
			RobotLoadData m = new RobotLoadData();
			m.playerId = Player.Instance.uid;
			m.id = input.GetInt();
			List<PartsLoadData> loadList = new List<PartsLoadData>();
			int pLen = input.GetInt();
			for (int j = 0; j < pLen; j++)
			{
				long uid = input.GetLong();
				short type = input.GetShort();
				short level = input.GetShort();
				short abilityType = input.GetShort();
				int rarity = input.GetInt();
				m.evlist.Add(input.GetInt());
				m.rarityAddlist.Add(input.GetByte());
				int exp = input.GetInt();
				int addQuality = input.GetInt();
				int gemNum = input.GetInt();
				int[] addAList = null;
				if (gemNum > 0)
				{
					addAList = new int[gemNum];
					for (int k = 0; k < gemNum; k++)
					{
						addAList[k] = input.GetInt();
					}
				}
				PartsLoadData pd = new PartsLoadData(uid, type, level, abilityType, rarity, exp, addAList);
				pd.addQuality = addQuality;
				loadList.Add(pd);
			}
			m.pList = loadList;
			int bergLen = input.GetInt();
			for (int i = 0; i < bergLen; i++)
			{
				int x = input.GetInt();
				int y = input.GetInt();
				m.bergMap.Add(x, y);
			}
			// Each robot is created, padded with empty parts, then registered under its id.
			Robot r = Player.Instance.robotPlayer.creatRobot(m);
			r.addEmptyParts();
			Player.Instance.robotPlayer.loadSpareRobotMap(m.id, r);
		}
	}

	public static void BergLoad(IGameInput input)
	{
		int bergLen = input.GetInt();
		for (int i = 0; i < bergLen; i++)
		{
			int type = input.GetInt();
			int level = input.GetInt();
			Player.Instance.bergGame.addBerg(type, level);
		}
	}

	/// <summary>
	/// Applies a list of typed rewards and returns the diamond amount. result keeps the last type-0
	/// amount rather than a sum, so entries of 50 and 30 return 30, and it is 0 when there is no
	/// type-0 entry. Any type not listed reads no payload.
	/// </summary>
	public static int getReward(IGameInput input, string diamondReason)
	{
		int result = 0;
		int g = input.GetInt();
		for (int i = 0; i < g; i++)
		{
			int type = input.GetInt();
			if (type == 0)
			{
				int num = input.GetInt();
				result = num;
				Player.Instance.addRmb(num, diamondReason);
			}
			else if (type == 1)
			{
				int num = input.GetInt();
				Player.Instance.addMoney(num);
			}
			else if (type >= 2 && type <= 6)
			{
				long uid = input.GetLong();
				int exp = input.GetInt();
				int gemNum = input.GetInt();
				int[] array = null;
				if (gemNum > 0)
				{
					array = new int[gemNum];
					for (int j = 0; j < gemNum; j++)
					{
						array[j] = input.GetInt();
					}
				}
				Player.Instance.partsPlayer.addParts(uid, type - 2, exp, 1, array);
			}
			else if (type == 7)
			{
				int num = input.GetInt();
				Player.Instance.addExp(num);
			}
			else if (type == 8)
			{
				string moodstr = input.GetString();
				int num = input.GetInt();
				Player.Instance.moodGame.addMood(moodstr, num);
			}
			else if (type == 9)
			{
				int berType = input.GetInt();
				int num = input.GetInt();
				Player.Instance.bergGame.addBerg(berType, num);
			}
			else if (type == 10)
			{
				// Creates a part in category 7 with id num2, then adds num3 to the count the
				// player owns.
				int num2 = input.GetInt();
				int num3 = input.GetInt();
				Parts forPartsid = Player.Instance.partsDadaManage.addPartsGame1(7, num2, 1, 0, null);
				Player.Instance.partsPlayer.addMyPartsNum(forPartsid, num3);
			}
			else if (type == 11)
			{
				Player.Instance.colorDataManage.sameColorNum += input.GetInt();
			}
		}
		return result;
	}

	public static void eventHeat(IGameInput input)
	{
		try
		{
			int len = input.GetInt();
			Player.Instance.heartEvenlist.Clear();
			for (int i = 0; i < len; i++)
			{
				HeartEvent h = new HeartEvent();
				h.type = input.GetInt();
				h.id = input.GetLong();
				h.v = input.GetInt();
				// Seconds become whole minutes, with a floor of 1: 150 gives 2, and 30 gives 0,
				// which is raised to 1.
				h.v /= 60;
				if (h.v < 1)
				{
					h.v = 1;
				}
				Player.Instance.heartEvenlist.Add(h);
			}
		}
		catch (Exception)
		{
			Debug.LogError("messageError");
		}
	}

	public static void LoadGift(IGameInput input)
	{
		int now = input.GetInt();
		int giftNum = input.GetInt();
		for (int i = 0; i < giftNum; i++)
		{
			LoginGift gift = new LoginGift();
			gift.id = input.GetInt();
			gift.state = input.GetInt();
			// Gifts in state 0 or 3 take the server's now value as their open time.
			if (gift.state == 0 || gift.state == 3)
			{
				gift.openTime = now;
			}
			gift.money = input.GetInt();
			gift.rmb = input.GetInt();
			string str = input.GetString();
			gift.initPartData(str);
			gift.initPart();
			Player.Instance.LGiftGame.addMap(gift);
		}
		// initList runs once after all gifts are added, and initPromotion runs only when at least
		// one gift arrived.
		Player.Instance.LGiftGame.initList();
		if (giftNum > 0)
		{
			Player.Instance.initPromotion();
		}
	}
}
