/*
 * Holds the client's view of its own union and of other unions, and turns incoming messages into
 * that state. MyUnion is the hub. Its set and init methods read values from an IGameInput in a
 * fixed order that must match the sender, and they fill myUnion and the talk, RedRmb, Electric,
 * show-robot and invitation lists. Most of its action methods check the player's job through
 * getMyJob, change local state first and then send the request through UnionMessage. Refresh
 * timing is shared through GuildRoot flags and time fields such as talkNewtime, RedRmb.endtime and
 * nextElectricTime. GamePrice, GameRecord, Electric and RedCont are small data holders.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using System.Text;
#region GamePrice

/// <summary>
/// The constructor and init are both empty, so every field keeps its default value until it is
/// assigned from elsewhere.
/// </summary>
public class GamePrice
{
		public  int colorPrice;

		public  string workerPriceStr;
		public  string projectPriceStr;
		public  string projectTimeStr;

		public GamePrice ()
		{

		}
	
		public void init ()
		{

		}
}

#endregion


#region GameRecord

public class GameRecord
{
		public string cont = "bbbb";
	
	public GameRecord ()
		{
		}   
}

#endregion



#region MyUnion

/// <summary>
/// myUnion is null while the player has no union. Several methods check for that first, call
/// addTishiUnion(3) and stop.
/// </summary>
public class MyUnion
	{	
		public static int index;
		public Union myUnion;
		public Union myOther;
		/// <summary>
		/// Holds the highest sendUid seen among received RedRmb entries; clearMyUnion resets it to
		/// 0.
		/// </summary>
		public long redEndId;
		public long checkOtherRobotUid;
		/// <summary>
		/// The Time.realtimeSinceStartup second at which getNextElectricTime's countdown reaches 0;
		/// set by sendElectric.
		/// </summary>
		public int nextElectricTime;
		public List< Union > otherList = new List< Union > ();
		public List< UnionTalk > unionTalkList = new List< UnionTalk > ();
		public List< RedRmb > redList = new List< RedRmb > ();
		public List< UnionTalk > dianList = new List< UnionTalk > ();
		
		public List< ShowRobot > showRobotList = new List< ShowRobot > ();
		public List< Electric> electricList = new List<Electric> ();
		public static bool isLoadTalk;
		public static bool isStartSendTalk;
		/// <summary>
		/// Position of the last received talk message. It is saved in PlayerPrefs under "talkindex"
		/// and sent back by initTalkMessage.
		/// </summary>
		public long talkindex;
		public int dayMoney;
		public int dayExp;
		public int isDian;
		public int getDianDay;
		/// <summary>
		/// Seconds until the next talk refresh; initUnionTalkList keeps it between 1 and 10.
		/// </summary>
		public int talkNewtime = 1;
		/// <summary>
		/// Default daily caps only: setUnionCont overwrites these, and dayMoney and dayExp, for
		/// every union record it reads.
		/// </summary>
		public int maxDayMoney = 150000;
		public int maxDayExp = 3000;
		/// <summary>
		/// Limit for getDianDay, checked by resiveElectric before it accepts an Electric.
		/// </summary>
		public int getAllDianDay = 20;
		public int iniveNum;
		public int iniveTotal = 2;
		public int tgTime;
		public static string error = "(null)";
		
		public List< UnionInv > invList = new List< UnionInv > ();
		
		/// <summary>
		/// Previous talkindex, kept to decide whether PlayerPrefs needs rewriting.
		/// </summary>
		long tempIndex;
		
		//清除联盟的一切
		public void clearMyUnion ()
		{
				redEndId = 0;
				// talkindex is saved as 0 only if it was nonzero, so repeated clears do not
				// rewrite PlayerPrefs. myUnion itself is left as it is.
				tempIndex = talkindex;
				talkindex = 0;
				if (tempIndex != 0)
						PlayerPrefs.SetString ("talkindex", talkindex.ToString ());
				electricList.Clear ();
				unionTalkList.Clear ();
				redList.Clear ();
		}

		public Union getUnion (long uionId)
		{
				// Linear search of otherList: the first union with a matching id wins, and null is
				// returned when none matches.
				for (int i = 0; i < otherList.Count; i++) {
						if (otherList [i].id == uionId) {
								return otherList [i];
						}
				}
				return null;
		}

		public int getPersonCount (Union u)
		{
				return u.getPersonCount ();
		}
	
		public bool isAddUnion ()
		{
				if (myUnion == null) {
						return false;
				} else {
						return true;
				}
		}

		public int getMyJob ()
		{
				// Returns -1 without a union, and -1 passes none of the job comparisons used below
				// (>= 2, >= 3, 3, 4 and 100).
				if (myUnion != null) {
						return myUnion.getJob (Player.Instance.uid);
				}
				return -1;
		}

		public int getMyRecord ()
		{
				if (myUnion != null) {
						return myUnion.getRecord (Player.Instance.uid);
				}
				return 0;
		}

		public void addMyRecord (int num)
		{
				if (myUnion != null) {
						// Three counters move together by num: the member record in the union, the
						// job manager's union count, and task progress of type 14.
						myUnion.addRecord (Player.Instance.uid, num);
						Player.Instance.jobManage.addUnionNum (num);
						Player.Instance.taskManage.currentAddLogic (14, num, null);
				}
		}

		public List< UnionPerson > getUnionPersonList ()
		{
				if (myUnion == null) {
						return null;
				} else {
						return myUnion.list;
				}
		}

		public bool isAddWar (bool isTishi)
		{
				// Jobs 3 and 4 pass. Job 100 is refused with addTishiUnion(4), and every other
				// value, -1 included, with addTishiUnion(5). These are shown only when isTishi is
				// true.
				int m = getMyJob ();
				if (m == 4 || m == 3) {
						return true;
				} else if (m == 100) {
						if (isTishi)
								UITool.addTishiUnion (4);
						return false;
				} else {
						if (isTishi)
								UITool.addTishiUnion (5);
						return false;
				}
		}
		
		//设置副团长
		public void setJob (UnionPerson p)
		{
				if (myUnion == null) {
						UITool.addTishiUnion (3);
						return;
				} else if (p.job == 0) {
						UITool.addTishiUnion (0);
				}
				// Allowed only for a caller with job 3 or higher, acting on another member whose
				// job is below 4 and who is in the union. Job 1 becomes 2 (message type 0) and job
				// 2 becomes 1 (type 1); jobs 0 and 3 pass the check but nothing changes. The local
				// job is updated before the message is sent.
				int myJob = getMyJob ();
				if (myJob >= 3 && p.gameId != Player.Instance.uid && p.job < 4 && myUnion.isUidInUnion (p.gameId)) {
						if (p.job == 1) {
								p.job = 2;
								UnionMessage.INSTANCE.SendUnionJob (0, p.gameId);
						} else if (p.job == 2) {
								p.job = 1;
								UnionMessage.INSTANCE.SendUnionJob (1, p.gameId);
						}
				} else {
						UITool.addTishiUnion (2);
				}
		}
		
		//设置团长
		public void setAgent (UnionPerson p, int type)
		{
				if (myUnion == null) {
						UITool.addTishiUnion (3);
						return;
				} else if (p.job == 0) {
						UITool.addTishiUnion (0);
						return;
				}
				// Callers with job 4 or 100 may act on another member. With type 1 the target
				// becomes job 3 and the caller 100 (message 2); otherwise a target at job 3 drops
				// to 2 and the caller becomes 4 (message 3). A job 3 caller with type 1 hands job
				// 3 over and falls back to job 2. Example: caller 4, target 2, type 1 gives target
				// 3 and caller 100.
				int myJob = getMyJob ();
				if ((myJob == 4 || myJob == 100) && p.gameId != Player.Instance.uid && myUnion.isUidInUnion (p.gameId)) {
						if (type == 1) {
								myUnion.initAgent ();
								p.job = 3;
								myUnion.setJob (Player.Instance.uid, 100);
								UnionMessage.INSTANCE.SendUnionJob (2, p.gameId);
						} else if (p.job == 3) {
								p.job = 2;
								myUnion.setJob (Player.Instance.uid, 4);
								UnionMessage.INSTANCE.SendUnionJob (3, p.gameId);
						}
				} else if (type == 1 && myJob == 3) {
						myUnion.initAgent ();
						p.job = 3;
						myUnion.setJob (Player.Instance.uid, 2);
						UnionMessage.INSTANCE.SendUnionJob (2, p.gameId);
				} else {
						UITool.addTishiUnion (2);
				}
		}
		
		//玩家退出联盟
		public void quitUnion ()
		{
				if (myUnion == null) {
						UITool.addTishiUnion (3);
						return;
				}
				//退出消息给服务器发送
				if (myUnion.isUidInUnion (Player.Instance.uid)) {
						myUnion.quit (Player.Instance.uid);
						UnionMessage.INSTANCE.SendUnionQuit ();
				} else {
						UnionMessage.INSTANCE.SendUnionQuit ();
						UITool.addTishiUnion (2);
				}
		}

		//踢人
		public void tick (UnionPerson p)
		{
				if (myUnion == null) {
						UITool.addTishiUnion (3);
						return;
				} else if (p.job == 0) {
						UITool.addTishiUnion (0);
						return;
				}
				int myJob = getMyJob ();
				// Needs a caller with job 3 or higher and a target that is not job 4 or 100, not
				// the caller, and in the union. The member is removed locally before the kick is
				// sent, then MyGuildPanel, if present, gets CloseShotPeopleTip.
				if (myJob >= 3 && p.job != 4 && p.job != 100 && p.gameId != Player.Instance.uid && myUnion.isUidInUnion (p.gameId)) {
						myUnion.quit (p.gameId);
						UnionMessage.INSTANCE.SendUnionTick (p.gameId);
						if (GameObject.Find ("MyGuildPanel") != null)
								GameObject.Find ("MyGuildPanel").SendMessage ("CloseShotPeopleTip");
				} else {
						UITool.addTishiUnion (2);
				}
		}

		public List< int > getSelectPerson (UnionPerson p, int type)
		{

				List< int > list = new List< int > ();
				// Returns option codes for a member. type 1 skips every check and yields [0]. No
				// union, or the player's own entry, yields an empty list.
				if (type == 1) {
						list.Add (0);
						return list;
				}
				if (myUnion == null) {
						UITool.addTishiUnion (3);
						return list;
				} else if (p.gameId == Player.Instance.uid) {
						return list;
				}
		
				// Code 0 always leads on this path. Examples: caller job 4 with target job 1 and
				// isTalk 1 gives [0, 6, 1, 3, 5]; caller 100 with target 3 gives [0, 4, 5]; caller
				// 3 with target 3 gives [0, 3].
				int myJob = getMyJob ();
				list.Add (0);
				if (myJob >= 2 && p.job < 3) {
						if (p.isTalk == 1) {
								list.Add (6);
						} else {
								list.Add (7);
						}
				}
				if (myJob == 3) {
						if (p.job <= 1) {
								list.Add (1);
								list.Add (5);
						} else if (p.job == 2) {
								list.Add (2);
								list.Add (5);
						}
						if (p.job != 100)
								list.Add (3);
				} else if (myJob == 4) {
						if (p.job <= 1) {
								list.Add (1);
								list.Add (3);
								list.Add (5);
						} else if (p.job == 2) {
								list.Add (2);
								list.Add (3);
								list.Add (5);
						}
				} else if (myJob == 100) {
						if (p.job <= 1) {
								list.Add (1);
								list.Add (3);
								list.Add (5);
						} else if (p.job == 2) {
								list.Add (2);
								list.Add (3);
								list.Add (5);
						} else if (p.job == 3) {
								list.Add (4);
								list.Add (5);
						}
				}
				return list;
		}

		public void setUnionNotice (string str)
		{
				if (myUnion == null) {
						UITool.addTishiUnion (3);
						return;
				}
				
				int m = getMyJob ();
				if (m < 2) {
						UITool.addTishiUnion (6);
				}
				myUnion.notice = str;
				// The settings string is cup, level and country joined by '|', the same order
				// setUnionIf parses. For example, ifAddCup 500 and ifAddLevel 10 give "500|10|"
				// followed by the country.
				string ifStr = myUnion.ifAddCup + "|" + myUnion.ifAddLevel + "|" + myUnion.country;
				UnionMessage.INSTANCE.SendUnionSet (ifStr, myUnion.notice);
		}

		public void setUnionIf (string ifStr)
		{
				if (myUnion == null) {
						UITool.addTishiUnion (3);
						return;
				}
				int m = getMyJob ();
				if (m < 3) {
						UITool.addTishiUnion (5);
				}
				// ifStr needs at least three '|' parts, with integers in the first two. int.Parse
				// throws on anything else, and it does so after country has already been assigned.
				string[] strArr = ifStr.Split ('|');
				myUnion.country = strArr [2];
				myUnion.ifAddLevel = int.Parse (strArr [1]);
				myUnion.ifAddCup = int.Parse (strArr [0]);
				UnionMessage.INSTANCE.SendUnionSet (ifStr, myUnion.notice);
		}
		
		//主动请求创建联盟
		public void createUnion (string name, string country, int ifAddLevel, int ifAddCup, string unionIcon, string notice)
		{
				// Forwards the request unchanged; no local union state is created here.
				UnionMessage.INSTANCE.SendUnionCreate (name, country, ifAddLevel, ifAddCup, unionIcon, notice);
		}
		
		//立刻加入联盟
		public void addInUnion (long unionId)
		{
				UnionMessage.INSTANCE.SendUnionAdd (unionId);
		}
		
		//要求联盟搜索并返回联盟列表
		public void searchUnion (int type, string ifStr)
		{
				UnionMessage.INSTANCE.SendUnionSearch (type, ifStr);
		}
		
		//发送查看指定联盟的消息给服务器 联盟信息和人员
		public void checkOtherUnion (Union u)
		{	
				// A union with no members is not requested; canViewGuild is set directly instead.
				if (getPersonCount (u) != 0) {
						UnionMessage.INSTANCE.SendUnionCheckOther (u.id);
				} else {
						WorldGuildManage.canViewGuild = true;
				}
		}
	
		public void loadMyUnion (byte iscont)
		{
				UnionMessage.INSTANCE.SendMyUnion (iscont);
		}
	
		private void setUnionCont (IGameInput input, Union union)
		{
				// Values are read in a fixed order that must match the message layout; one extra
				// or missing read shifts every later value.
				union.id = input.GetLong ();
				union.name = input.GetString ();
				union.totalFration = input.GetInt ();
				union.totalCup = input.GetInt ();
				union.country = input.GetString ();
				union.ifAddLevel = input.GetInt ();
				union.ifAddCup = input.GetInt ();
				union.money = input.GetLong ();
				union.notice = input.GetString ();
				// A null notice becomes an empty string, so later string use never sees null.
				if (union.notice == null)
						union.notice = string.Empty;
				union.warSuccessNum = input.GetInt ();
				union.unionIcon = input.GetString ();
				// These four values are stored on this MyUnion rather than on the union being
				// filled, so reading another union also updates them.
				maxDayMoney = input.GetInt ();
				dayMoney = input.GetInt ();
				maxDayExp = input.GetInt ();
				dayExp = input.GetInt ();
				union.exp = input.GetInt ();
				union.tgStr = input.GetString ();
		}
    
		private void setUnionPerson (IGameInput input, Union union)
		{
				// The member count is an int, but each member's fraction count is a single byte,
				// which allows at most 255 fractions per member.
				int pNum = input.GetInt ();
				Dictionary< long, UnionPerson > map = new Dictionary< long, UnionPerson > ();
				for (int i = 0; i < pNum; i++) {
						UnionPerson up = new UnionPerson ();
						up.gameId = input.GetLong ();
						up.name = input.GetString ();
						up.homeLevel = input.GetInt ();
						up.pvpScord = input.GetInt ();
						up.fractionList.Clear ();
						byte fractionNum = input.GetByte ();
						for (int j = 0; j < fractionNum; j++) {
								up.fractionList.Add (input.GetInt ());
						}
						up.unionScord = input.GetInt ();
						up.job = input.GetInt ();
						up.isTalk = input.GetByte ();
						// On a duplicate gameId the first record is kept; the later one is still
						// read in full, which keeps the input aligned.
						if (!map.ContainsKey (up.gameId))
								map.Add (up.gameId, up);
				}
				union.initPerson (map);
		}
		
		//其他信息设定
		public void setOtherUnion (IGameInput input, Union union)
		{
				// Content precedes members in the input, so this order must stay.
				setUnionCont (input, union);
				setUnionPerson (input, union);
		}
		
		//我的联盟信息设定
		public void setMyUnionPC (IGameInput input)
		{
				// Unlike setMyUnion, an existing myUnion is reused and overwritten field by field,
				// so fields not read here are kept.
				if (myUnion == null)
						myUnion = new Union ();
				setUnionCont (input, myUnion);
				setUnionPerson (input, myUnion);
		}
		
		//我的联盟信息设定
		public void setMyUnion (IGameInput input)
		{
				// Always starts from a fresh Union, then reads content, members, five robots,
				// union parts, same-part counts, color counts and moods, in that order.
				myUnion = null;
				myUnion = new Union ();
				setUnionCont (input, myUnion);
				setUnionPerson (input, myUnion);	
		
				List< RobotLoadData > rList = new List< RobotLoadData > ();
				List< int > enList = new List< int > ();
				// Exactly five robots of five parts each are read, so no counts are read for them.
				// Each robot record ends with one energy int, which is collected in enList.
				for (int j = 0; j < 5; j++) {
						RobotLoadData rld = new RobotLoadData ();
						rld.playerId = -1000;
						rld.id = input.GetInt ();
						List< PartsLoadData > pList = new List< PartsLoadData > ();
						for (int i = 0; i < 5; i++) {
								int[] idArr = null;
								long vid = input.GetLong ();
								short sid = input.GetShort ();  
								short stype = input.GetShort ();  
								short slevel = input.GetShort ();  
								int num = input.GetInt ();
								// These two per-part values are appended to the robot's evlist and
								// rarityAddlist rather than stored on the part.
								rld.evlist.Add (input.GetInt ());
								rld.rarityAddlist.Add (input.GetByte ());
								int expnum = input.GetInt ();
								int exname = input.GetInt ();
								int nameSize = input.GetInt ();
								// idArr stays null when nameSize is 0 or negative.
								if (nameSize > 0) {
										idArr = null;
										List< int > readIds = new List< int > ();
										for (int k = 0; k < nameSize; k++) {
												readIds.Add (input.GetInt ());
										}
										idArr = readIds.ToArray ();
								}
								PartsLoadData pld = new PartsLoadData (vid, sid, stype, slevel, num, expnum, idArr);
								pld.addQuality = exname;
								pList.Add (pld);
						}
						rld.pList = pList;
						rList.Add (rld);
						enList.Add (input.GetInt ());
				}
				// Robots are loaded into myUnion.robotList with argument 2 and given their
				// energies; only after that does each get initData(0).
				Player.Instance.robotPlayer.loadData (myUnion.robotList, rList, 2);
				Player.Instance.robotPlayer.initUnionEnergy (myUnion.robotList, enList);
				for (int j = 0; j < myUnion.robotList.Count; j++) {
						myUnion.robotList [j].initData (0);
				}
				List< int > idList = new List< int > ();
				List< byte > exlist = new List< byte > ();
				List< PartsLoadData > pl1 = new List< PartsLoadData > ();
				List< PartsLoadData > pl2 = new List< PartsLoadData > ();
				List< int > plist = new List< int > ();
				// Union parts use the same record layout as robot parts. idList and exlist grow by
				// one entry per part, in step with pl1.
				int len1 = input.GetShort ();
				for (int i = 0; i < len1; i++) {
						int[] idArr = null;
						long vid = input.GetLong ();
						short sid = input.GetShort ();  
						short stype = input.GetShort ();  
						short slevel = input.GetShort ();                    
						int num = input.GetInt ();
						idList.Add (input.GetInt ());
						exlist.Add (input.GetByte ());
						int expnum = input.GetInt ();
						int exname = input.GetInt ();
						int nameSize = input.GetInt ();
						if (nameSize > 0) {
								idArr = null;
								List< int > readIds = new List< int > ();
								for (int j = 0; j < nameSize; j++) {
										readIds.Add (input.GetInt ());
								}
								idArr = readIds.ToArray ();
						}
						PartsLoadData pld = new PartsLoadData (vid, sid, stype, slevel, num, expnum, idArr);
						pld.addQuality = exname;
						pl1.Add (pld);
				}
				len1 = input.GetShort ();
				for (int i = 0; i < len1; i++) {
						PartsLoadData pld = new PartsLoadData ();
						pld.id = input.GetShort ();
						pld.partNum = input.GetInt ();
						// Entries with a count of 0 or less are read but dropped; the kept ones
						// are typed SAMEPART.
						if (pld.partNum > 0) {
								pld.type = (byte)Constant.PartsTYPE.SAMEPART;
								pl2.Add (pld);
						}
				}
				len1 = input.GetShort ();
				for (int i = 0; i < len1; i++) {
						plist.Add (input.GetInt ());
				}
				// init runs only after all three lists are read, and before parts and colors are
				// applied to myUnion.
				myUnion.init ();
				Player.Instance.loadDataPartsPlayer2 (myUnion.unionParts, pl1, idList, exlist);
				Player.Instance.loadDataPartsPlayer2 (myUnion.unionParts, pl2, null, null);
				// Color counts are applied by index, so the input must not carry more values than
				// colorList holds.
				for (int i = 0; i < plist.Count; i++) {
						myUnion.colorList [i].num = plist [i];
				}
		
				{
						// Mood pairs of text and amount are the last block of this message.
						int moodNum = input.GetInt ();
						for (int i = 0; i < moodNum; i++) {
								string moodStr = input.GetString ();
								int moodAdd = input.GetInt ();
								myUnion.unionMood.addMood (moodStr, moodAdd);
						}
				}
		}

		public List< UnionPerson > getPersonList ()
		{
				if (myUnion == null) {
						return null;
				} else {
						return myUnion.list;
				}
		}
	
		public bool isNoTalk (bool isTishi)
		{
				// Returns true when talking is blocked: either there is no union
				// (addTishiUnion(3)) or the player's own isTalk is 0 (addTishiUnion(15)). Both are
				// shown only when isTishi is true.
				if (myUnion == null) {
						if (isTishi) {
								UITool.addTishiUnion (3);
						}
						return true;
				} else if (myUnion.personList [Player.Instance.uid].isTalk == 0) {
						if (isTishi) {
								UITool.addTishiUnion (15);
						}
						return true;
				}
				return false;
		}

		public void initUnionTalkList (IGameInput input)
		{
				// Cleared before reading. When the first byte is not 1, nothing else is read and
				// no list changes.
				isLoadTalk = false;
				byte talkXu = input.GetByte ();
				if (talkXu != 1) {
						return;
				}
				GuildRoot.isReNewTalk = true;
				List< UnionTalk > utList = new List< UnionTalk > ();
				tempIndex = talkindex;
				talkindex = input.GetLong ();
		
				// PlayerPrefs is rewritten only when the index changed.
				if (tempIndex != talkindex)
						PlayerPrefs.SetString ("talkindex", talkindex.ToString ());
				int talkSize = input.GetInt ();
				// The refresh delay adapts: new messages cut it by 5 and an empty batch adds 3,
				// clamped to 1 through 10. Example: 10 goes to 5 and then 1 while messages arrive;
				// 1 goes to 4, 7, then 10 while none do.
				if (talkSize > 0) {
						talkNewtime -= 5;
						if (talkNewtime < 1) {
								talkNewtime = 1;
						}
				} else {
						talkNewtime += 3;
						if (talkNewtime > 10) {
								talkNewtime = 10;
						}
				}
				for (int i = 0; i < talkSize; i++) {
						UnionTalk talk = new UnionTalk ();
						talk.uid = input.GetLong ();
						talk.playerId = input.GetLong ();
						talk.talkcont = input.GetString ();
						talk.name = input.GetString ();
						talk.job = input.GetByte ();
						talk.talkType = input.GetByte ();
						// Extra fields depend on talkType: 1 reads two ints, 3 a byte and 4 a
						// string. The text of types 1, 2, 3, 4 and 6 is replaced by a localized
						// string; other types keep the received text.
						if (talk.talkType == 1) {
								talk.partId = input.GetInt ();
								talk.partType = input.GetInt ();
								talk.talkcont = Localization.instance.Get ("guildtalkgetpart");
						} else if (talk.talkType == 2) {
								talk.talkcont = Localization.instance.Get ("guildtalkgetrobot");
						} else if (talk.talkType == 3) {
								talk.isSendOk = input.GetByte ();
								talk.talkcont = Localization.instance.Get ("guildtalkneedpower");
						} else if (talk.talkType == 4) {
								talk.giveStr = input.GetString ();
								// The type 4 text is looked up once and cached in giveCont.
								if (giveCont == null) {
										giveCont = Localization.instance.Get ("uTalkGive");
								}
								talk.talkcont = giveCont;
						} else if (talk.talkType == 6) {
								talk.talkcont = Localization.instance.Get ("guildtalkTg");
						}
						TalkNet.INSTANCE.changeTalkToTran (talk);
						utList.Add (talk);
				}
				for (int i = 0; i < utList.Count; i++) {
						unionTalkList.Add (utList [i]);
				}
				// Only the newest 50 messages are kept: with 45 held and 10 new, 55 - 50 = 5 are
				// removed from the front.
				int num = unionTalkList.Count - 50; 
				if (num > 0) {
						for (int i = 0; i < num; i++)
								unionTalkList.RemoveAt (0);
				}
				
				// Sets the next refresh on the Time.time clock.
				GuildRoot.startRenewTime = Time.time + talkNewtime;
				
				
				int redSize = input.GetInt ();
				for (int i = 0; i < redSize; i++) {
						RedRmb rr = new RedRmb ();
						rr.sendUid = input.GetLong ();
						rr.name = input.GetString ();
						rr.job = input.GetInt ();
						rr.myrmb = input.GetInt ();
						rr.endtime = input.GetInt ();
						rr.state = input.GetByte ();
						// endtime arrives as seconds left and is stored as an absolute Time.time
						// second, so 30 left at Time.time 100 gives 130. A negative value marks
						// the entry state 3 at once.
						if (rr.endtime < 0) {
								rr.state = 3;
								rr.endtime = (int)Time.time;
						} else {
								rr.endtime = (int)(Time.time) + rr.endtime;
						}
						// redEndId tracks the largest sendUid. Entries are appended without any
						// duplicate check.
						if (redEndId < rr.sendUid) {
								redEndId = rr.sendUid;
						}
						redList.Add (rr);
				}
		
				// Refresh flags are raised only when something new arrived.
				if (talkSize > 0) {
						GuildRoot.isRefreshTalk = true;
				}
				if (redSize > 0)
						GuildRoot.isRefreshRedBox = true;
		}

		public void initDian (IGameInput input)
		{
				// Rebuilt from scratch on each call. Each entry is a type 3 talk with isSendOk 0
				// and localized text; only playerId, name and job come from the input.
				dianList.Clear ();
				int size = input.GetInt ();
				for (int i = 0; i < size; i++) {
						UnionTalk talk = new UnionTalk ();
						talk.playerId = input.GetLong ();
						talk.name = input.GetString ();
						talk.job = input.GetByte ();
						talk.talkType = 3;
						talk.isSendOk = 0;
						talk.talkcont = Localization.instance.Get ("guildtalkneedpower");
						if (talk.isSendOk != 1) {
								dianList.Add (talk);
						}
				}
		}
		/// <summary>
		/// Localized text for type 4 talk, filled on first use in initUnionTalkList and reused
		/// afterwards.
		/// </summary>
		string giveCont;
		
		public void sendTalkMessage (string cont)
		{
		
				// isNoTalk shows its own message; isStartSendTalk is set only when sending goes
				// ahead.
				if (isNoTalk (true)) {
						return;
				}
				isStartSendTalk = true;
				UnionMessage.INSTANCE.sendSendMes (cont);
		}

		public void initTalkMessage (byte type)
		{
	
				// Sends the stored talkindex together with the request type.
				UnionMessage.INSTANCE.sendInittalk (type, talkindex);
		}

	
		public void setIstalkMessage (byte isType, long uid)
		{
				// The local member flag changes only when a union exists, but the message is sent
				// in either case.
				if (myUnion != null) {
						myUnion.setPersonIsTalk (uid, isType);
				}
				UnionMessage.INSTANCE.sendSetIsTalk (isType, uid);
		}

		public RedRmb getRed (long uid)
		{
				for (int i = 0; i < redList.Count; i++) {
						if (redList [i].sendUid == uid) {
								return redList [i];
						}
				}
				return null;
		}

		/// <summary>
		/// Scratch time shared by checkRed (Time.time) and getNextElectricTime
		/// (Time.realtimeSinceStartup). The two clocks differ, so its value carries no meaning
		/// between calls.
		/// </summary>
		int ctime;

		public void checkRed ()
		{
				ctime = (int)Time.time;
				for (int i = 0; i < redList.Count; i++) {
						// endtime is an absolute Time.time second set in initUnionTalkList; once
						// it is reached, the entry becomes state 3.
						if (ctime >= redList [i].endtime) {
								redList [i].state = 3;
						}
				}
		}

		public void deleteTimeOutRed ()
		{
				// Matches are collected first and removed afterwards, because removing while
				// looping forward over redList would skip the entry after each removal.
				List< RedRmb > nlist = new List< RedRmb > ();
				for (int i = 0; i < redList.Count; i++) {
						if (redList [i].state == 3) {
								nlist.Add (redList [i]);
						}
				}
				for (int i = 0; i < nlist.Count; i++) {
						redList.Remove (nlist [i]);
				}
		}

		public void initshowList (IGameInput input)
		{
				int[] nameArr = null;
				// Rebuilds showRobotList. Each entry carries a robot of five parts in a shorter
				// layout than setMyUnion uses: ids, type, level, one int and the name id list.
				int len = input.GetInt ();
				showRobotList.Clear ();
				for (int j = 0; j < len; j++) {
						ShowRobot sr = new ShowRobot ();
						sr.uid = input.GetLong ();
						sr.name = input.GetString ();
						sr.visitNum = input.GetInt ();
						sr.unionScord = input.GetInt ();
						List< PartsLoadData > pList = new List< PartsLoadData > ();
						RobotLoadData rld = new RobotLoadData ();
						for (int i = 0; i < 5; i++) {
								nameArr = null;
								long vid = input.GetLong ();
								short sid = input.GetShort ();  
								short stype = input.GetShort ();  
								short slevel = input.GetShort ();                    
								int num = input.GetInt ();
								int nameSize = input.GetInt ();
								if (nameSize > 0) {
										nameArr = null;
										List< int > readNames = new List< int > ();
										for (int k = 0; k < nameSize; k++) {
												readNames.Add (input.GetInt ());
										}
										nameArr = readNames.ToArray ();
								}
								pList.Add (new PartsLoadData (vid, sid, stype, slevel, 0, num, nameArr));
						}
						rld.pList = pList;
						// The robot is built by creatRobot, and the entry is inserted in score
						// order instead of being appended.
						sr.robot = Player.Instance.robotPlayer.creatRobot (rld);
						addShowRobotList (sr);
				}
		}

		public void addShowRobotList (ShowRobot show)
		{
				for (int i = 0; i < showRobotList.Count; i++) {
						// Keeps showRobotList sorted by unionScord, highest first, with a new
						// entry placed before existing equal scores. Example: adding 70 to [90,
						// 70, 50] inserts at index 1, giving [90, new 70, 70, 50].
						if (show.unionScord >= showRobotList [i].unionScord) {
								showRobotList.Insert (i, show);
								return;
						}
				}
				showRobotList.Add (show);
		}

		public int getNextElectricTime ()
		{
				ctime = (int)Time.realtimeSinceStartup;
				// Seconds left until nextElectricTime; never negative.
				if (nextElectricTime - ctime > 0) {
						return nextElectricTime - ctime;
				}
				return 0;
		}

		public void sendElectric ()
		{
				// 60 * 10 * 60 = 36000 seconds, a ten-hour countdown on the realtimeSinceStartup
				// clock.
				nextElectricTime = (int)Time.realtimeSinceStartup + 60 * 10 * 60;
				UnionMessage.INSTANCE.sendDian ();
				Player.Instance.jobManage.addSendDian ();
		}

		public void initElectric ()
		{
				// Requests the list only when getIsNet is true; otherwise electricList keeps its
				// current content.
				if (BeelzebubRpcClient.getIsNet ()) {
						UnionMessage.INSTANCE.sendLoadDian ();
				}
		}

		public void resiveElectric (Electric e)
		{
				// Two refusals leave e in electricList. One is getDianDay reaching getAllDianDay
				// (20 by default), whose value replaces "<a>" in the text; the other is
				// warPostionPlayer.isMax() returning true.
				if (getDianDay >= getAllDianDay) {
						TipsLogic tipsLogic = TipsLogic.getTipsLogic ();
						if (tipsLogic != null) {
								tipsLogic.addTips1 (Localization.instance.Get ("union46").Replace ("<a>", getAllDianDay.ToString ()));
						}
						return;
				}
				if (Player.Instance.warPostionPlayer.isMax ()) {
						TipsLogic tipsLogic = TipsLogic.getTipsLogic ();
						if (tipsLogic != null) {
								tipsLogic.addTips1 (Localization.instance.Get ("union34"));
						}
						return;
				}
				//机器人
				Player.Instance.warPostionPlayer.addAllRobotWear (e.num);
				// Once e.num is applied, e leaves electricList, its id is sent and getDianDay
				// grows by 1. UnionTalkUI(Clone), if present, then reruns initPowerGrid.
				electricList.Remove (e);
				UnionMessage.INSTANCE.sendGetDian (e.id);
				getDianDay++;
				if (GameObject.Find ("UnionTalkUI(Clone)") != null) {
						GameObject.Find ("UnionTalkUI(Clone)").SendMessage ("initPowerGrid");
				}
		}
		
		public void helpElectric (UnionTalk talk)
		{
				// A talk is helped at most once: isSendOk moves from 0 to 1, one record point is
				// added, and the shown text is the localized string followed by 1.
				if (talk.isSendOk == 0) {
						talk.isSendOk = 1;
						addMyRecord (1);
						TipsLogic tipsLogic = TipsLogic.getTipsLogic ();
						if (tipsLogic != null) {
								tipsLogic.addTips1 (Localization.instance.Get ("union33") + 1);
						}
						UnionMessage.INSTANCE.sendHelpDian (talk.uid, talk.playerId);
						UnionTalkManage.isPanelSyncLoad = true;
				}
		}
		
		public void initUnionWarStart (IGameInput input)
		{
				// The state byte is cast straight to UNION_WAR_STATE; when it is CLOSE, nothing
				// more is read.
				GameUnionWarManager.instance.warState = (GameUnionWarManager.UNION_WAR_STATE)input.GetByte ();
		if (GameUnionWarManager.instance.warState != GameUnionWarManager.UNION_WAR_STATE.CLOSE) {
			GameUnionWarManager.instance.stateTime = input.GetInt ();
			// startTime records, on the realtimeSinceStartup clock, when stateTime was received.
			GameUnionWarManager.instance.startTime = Time.realtimeSinceStartup;
			GameUnionWarManager.instance.totalFightTimes = input.GetInt ();
			GameUnionWarManager.instance.currentFightTimes = input.GetInt ();
				GameUnionWarManager.instance.playerStars = input.GetInt ();
				GameUnionWarManager.instance.showHelp = input.GetBoolean ();
		}
				
		}

		public void initInveObject (GameObject go)
		{
				// The object is shown only inside a union with job 2 or higher.
				if (myUnion == null || getMyJob () < 2) {
						UITool.CloseUI (go);
				} else {
						UITool.OpenUI (go);
				}
		}

		public bool isNoReadInv ()
		{
				for (int i = 0; i < invList.Count; i++) {
						if (invList [i].isRead == 0) {
								return true;
						}
				}
				return false;
		}

		public void delInv (UnionInv uv)
		{
				invList.Remove (uv);
		}

		public void setUnionInvList (IGameInput input)
		{
				// Replaces the whole invitation list; any entry with isRead 0 makes isNoReadInv
				// return true.
				invList.Clear ();
				int size = input.GetInt ();
				for (int i = 0; i < size; i++) {
						UnionInv inv = new UnionInv ();
						inv.unionId = input.GetLong ();
						inv.unionName = input.GetString ();
						inv.personName = input.GetString ();
						inv.isRead = input.GetByte ();
						invList.Add (inv);
				}
		}
		
		public void setTgTime (int endTime)
		{
				// Converts seconds to whole minutes by integer division, so 150 gives 2 and 59
				// gives 0. At 0 or below, tgTime is 0 and the union's tgStr is emptied.
				tgTime = endTime / 60;
				if (tgTime <= 0) {
						tgTime = 0;
						if (myUnion != null)
								myUnion.tgStr = string.Empty;
				}
		}
}

/// <summary>
/// resiveElectric sends id back and applies num to the robots.
/// </summary>
public class Electric
{
		public long id;
		public string playerName;
		public int num;
}
#endregion

#region RedCont

public class RedCont
	{
		public string name;
		public int rmb;
	}

#endregion
