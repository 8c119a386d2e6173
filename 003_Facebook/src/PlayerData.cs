/*
 * Keeps a player's robots in three lists: a home roster, a battle squad taken from the front of
 * that roster, and a spare list of 30. Robots are built from load data, and each part comes from
 * PartsDadaManage. Slot swaps also exchange the robots' id fields, rebuild the squad and report
 * the change through HomeMessage. The squad's team buffs are gathered once into a shared set and
 * then merged with each robot's own buffs. WarPostion tracks wear and a timed repair, and
 * WarPostionPlayer holds five of them that initAtkList looks up by robot id. TeacherData gates UI
 * on tutorial events and home level, and TipsState holds notice flags.
 */
using UnityEngine; 
using System.Collections.Generic;
using System;  

public class RobotPlayer
{
	/// <summary>
	/// Rebuilt by setWarBufferList with the squad's team buffs, one per buff id.
	/// </summary>
	public List<Buffer> allTeamBuffer = new List<Buffer> ();
	public List<Robot> robotlist = new List<Robot>();
	/// <summary>
	/// Battle squad. initAtkList and InitAtkListAll rebuild it, and leaseRobot pushes a robot onto
	/// its front.
	/// </summary>
	public List<Robot> atklist = new List<Robot>();

	public Robot selectRobot;
	/// <summary>
	/// Indexes whichever list the last selection call used (home, spare or union list). The "next"
	/// methods assume it belongs to the list they step through.
	/// </summary>
	public int selectNum;

	private PartsDadaManage partsDadaManage;
	private int myNum;

	public List<Robot> spareRobotList = new List<Robot> ();

	public RobotPlayer (PartsDadaManage my)
	{
		partsDadaManage = my;
	}
	
	/// <summary>
	/// Builds 30 load records that set only ids 0 to 29. Type 2 makes loadData skip the squad
	/// rebuild. Because loadData clears the list and adds one robot per record, the second loop can
	/// rely on exactly 30 entries.
	/// </summary>
	public void initSpareRobotMap ()
	{
		List<RobotLoadData> datalistSpare = new List<RobotLoadData> ();
		for (int i = 0; i < 30; i++) {
			RobotLoadData robotLoadData=new RobotLoadData();
			robotLoadData.id=i;
			datalistSpare.Add(robotLoadData);
		}
		loadData (spareRobotList, datalistSpare, 2);
		for (int i = 0; i < 30; i++) {
			spareRobotList[i].addEmptyParts();

		}
	}

	public void initPlayerID ()
	{
		for (int i = 0; i < spareRobotList.Count; i++) {
			spareRobotList[i].playerId = Player.Instance.uid;
		}
	}

	/// <summary>
	/// Swaps a home slot with a spare slot. The id values are exchanged first, so each id stays
	/// with its slot: a home robot with id 2 swapped with a spare robot with id 7 leaves the robot
	/// now at home with id 2. The squad is then rebuilt with a wear threshold of 0.
	/// </summary>
	public void changeSpareToHome (int homeId, int SpareId)
	{
		Robot robot = robotlist [homeId];
		int tempId = robot.id;
		robotlist [homeId].id = spareRobotList [SpareId].id;
		spareRobotList [SpareId].id = tempId;
		robotlist [homeId] = spareRobotList [SpareId];
		spareRobotList [SpareId] = robot;

		initAtkList (0, 0);

		HomeMessage.INSTANCE.SendChangeRobot (SpareId, homeId, 1, 0);
	}

	public void loadSpareRobotMap(int i, Robot r){
		spareRobotList [i] = null;
		spareRobotList [i] = r;
	}
	
	public bool isRobotWar ()
	{
		return true;
	}

	/// <summary>
	/// Copies only ids, the berg map and parts. Hire fields, evolve and rarity values and stat adds
	/// are not set, and the squad is not rebuilt.
	/// </summary>
	public void loadNewData (RobotLoadData data)
	{
		List<PartsLoadData> plist = data.pList;
		Robot robot = new Robot ();
		robot.playerId = data.playerId;
		robot.id = data.id;
		robot.initBergMap (data.bergMap);
		for (int i = 0; i < plist.Count; i++) {
			loadParts (robot, plist [i].gameId, plist [i].type, plist [i].id, plist [i].level, plist [i].exp, plist [i].color, plist [i].weaponBufferValues, plist [i].addQuality);
		}
		robot.initData (1);
		robotlist.Add (robot);
	}

	/// <summary>
	/// Compares the int value of each squad robot's WeaponType with the argument. An empty squad
	/// gives false.
	/// </summary>
	public bool isWeapon (int weapon)
	{
		for (int i = 0; i < atklist.Count; i++) {
			if ((int)atklist [i].WeaponType == weapon) {
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// evlist and rarityAddlist are read in step with pList, so when either is non-empty it needs
	/// at least as many entries as pList.
	/// </summary>
	public Robot creatRobot (RobotLoadData datalist)
	{
		List<PartsLoadData> plist = datalist.pList;
		Robot robot = new Robot ();
		robot.playerId = datalist.playerId;
		robot.id = datalist.id;
		robot.hireGetMoney = datalist.hireGetMoney;
		robot.hirePlayerName = datalist.hirePlayerName;
		robot.hirePlayerLevel = datalist.hirePlayerLevel;
		robot.initBergMap (datalist.bergMap);
		for (int i = 0; i < plist.Count; i++) {
			loadParts (robot, plist [i].gameId, plist [i].type, plist [i].id, plist [i].level, plist [i].exp, plist [i].color, plist [i].weaponBufferValues, plist [i].addQuality);
			// Fetches the part that loadParts just registered under this type.
			Parts part = robot.getParts ((Constant.PartsTYPE)plist [i].type);
			if (datalist.evlist.Count > 0) {
				part.evolveExp = datalist.evlist [i];
			}
			if(datalist.rarityAddlist.Count >0){
				part.rarityAddNum = datalist.rarityAddlist[i];
				// Runs after rarityAddNum is set, so the new maximum level uses it.
				part.initMaxLevel ();
			}
		}
		robot.atkAdd=datalist.atkAdd;
		robot.defAdd=datalist.defAdd;
		robot.hpAdd=datalist.hpAdd;
		robot.critAdd=datalist.critAdd;
		robot.initData (1);
		return robot;
	}

	/// <summary>
	/// Replaces the contents of list. When type is not 2, initAtkList runs on robotlist, not on
	/// list, and type 1 there ignores wear.
	/// </summary>
	public void loadData (List<Robot> list, List<RobotLoadData> datalist, int type)
	{
		list.Clear ();
		for (int nn = 0; nn < datalist.Count; nn++) {
			List<PartsLoadData> plist = datalist [nn].pList;
			Robot robot = new Robot ();
			robot.playerId = datalist [nn].playerId;
			robot.id = datalist [nn].id;
			robot.hireGetMoney = datalist [nn].hireGetMoney;
			robot.hirePlayerName = datalist [nn].hirePlayerName;
			robot.hirePlayerLevel = datalist [nn].hirePlayerLevel;
			robot.hireUnionName = datalist [nn].hireUnionName;
			robot.initBergMap (datalist [nn].bergMap);
			for (int i = 0; i < plist.Count; i++) {
				loadParts (robot, plist [i].gameId, plist [i].type, plist [i].id, plist [i].level, plist [i].exp, plist [i].color, plist [i].weaponBufferValues, plist [i].addQuality);
				Parts part = robot.getParts ((Constant.PartsTYPE)plist [i].type);
				if (datalist [nn].evlist.Count > 0) {
					part.evolveExp = datalist [nn].evlist [i];
				}
				if(datalist [nn].rarityAddlist.Count >0){
					part.rarityAddNum = datalist [nn].rarityAddlist[i];
					part.initMaxLevel ();
				}
			}
			robot.atkAdd=datalist [nn].atkAdd;
			robot.defAdd=datalist [nn].defAdd;
			robot.hpAdd=datalist [nn].hpAdd;
			robot.critAdd=datalist [nn].critAdd;
			robot.initData (1);
			list.Add (robot);
		}

		if (type != 2) {
			initAtkList (type, 0);
		}
	}

	/// <summary>
	/// Pairs robots and energies by index. Robots past the end of Energylist are logged as errors,
	/// and extra energy values are ignored.
	/// </summary>
	public void initUnionEnergy (List<Robot> list, List<int> Energylist)
	{
		for (int i = 0; i < list.Count; i++) {
			if (i < Energylist.Count) {

				list [i].unionEnergy = Energylist [i];
			}else
				Debug.LogError("EnergyLoadErrorEnergyLoadErrorEnergyLoadError");

		}
	}

	/// <summary>
	/// gameId, exp and color are not passed to addPartsGame1, so they are set afterwards. The part
	/// is registered under the type of the created part, not under the type argument.
	/// </summary>
	private void loadParts (Robot robot, long gameId, int type, int id, short level, int exp, int color, int[] bufferValues, int addQuality)
	{
		Parts part = partsDadaManage.addPartsGame1 (type, id, level,addQuality,bufferValues);
		part.gameId = gameId;
		part.exp = exp;
		part.colorType = color;
		robot.addParts (part.type, part);
	}
	
	public void initWarHp ()
	{
		for(int i=0;i<robotlist.Count;i++){
			robotlist[i].initWarHp();
		}
	}
	
	/// <summary>
	/// Takes at most the first three home robots. With type 1 it takes all of them. Otherwise a
	/// robot joins only when the war position at its id has wear of at least useWear, so with
	/// useWear 20 a position at wear 15 leaves that robot out. When type is not 1, each robot id
	/// must be a valid index into wlist.
	/// </summary>
	public void initAtkList (int type , int useWear)
	{
		
		List<WarPostion>wlist=Player.Instance.warPostionPlayer.list;
		atklist.Clear ();
		if (robotlist.Count <= 3) {
			for(int i=0;i<robotlist.Count;i++){
				if(type==1||wlist[robotlist[i].id].wear>=useWear)
					atklist.Add (robotlist[i]);
			}
		} else {
			for(int i=0;i<3;i++){
				if(type==1||wlist[robotlist[i].id].wear>=useWear)
					atklist.Add(robotlist[i]);
			}
		}
	}
	
	/// <summary>
	/// Adds every home robot, with no limit of three and no wear check.
	/// </summary>
	public void InitAtkListAll ()
	{
		
		atklist.Clear ();
		foreach(Robot r in robotlist){
			atklist.Add (r);
		}
	}

	public Robot getWarRobot (int num)
	{
		return atklist [num];
	}

	/// <summary>
	/// Inserting at index 0 makes the leased robot squad member 0, and the squad can then hold more
	/// than three.
	/// </summary>
	public void leaseRobot (Robot robot)
	{
		atklist.Insert (0, robot);
	}

	public void setSelectRobot (int num)
	{
		selectRobot = robotlist [num];
		selectNum = num;

		
		// Clears every flag so that only the new selection stays marked.
		for (int i = 0; i < robotlist.Count; i++) {
			robotlist [i].isSelect = false;
		}
		selectRobot.isSelect = true;
	}

	/// <summary>
	/// Unlike setSelectRobot, this leaves the isSelect flags unchanged.
	/// </summary>
	public void setSelectSpareRobot (int num)
	{
		selectRobot = spareRobotList [num];
		selectNum = num;
	}

	public void setSelectUnionRobot(int num){
		selectRobot = Player.Instance.myunion.myUnion.robotList [num];
		selectNum = num;
	}

	/// <summary>
	/// Wraps past the end, so with three union robots selectNum 2 becomes 0.
	/// </summary>
	public void selectRobotUnionNext(){
		List<Robot> r = Player.Instance.myunion.myUnion.robotList;
		selectNum++;
		if (selectNum >= r.Count) {
			selectNum = 0;
		}
		selectRobot = r [selectNum];
		for (int i = 0; i < r.Count; i++) {
			r [i].isSelect = false;
		}
		selectRobot.isSelect = true;
	}

	public void selectRobotNext ()
	{
		nextLogic ();
			
		for (int i = 0; i < robotlist.Count; i++) {
			robotlist [i].isSelect = false;
		}
		selectRobot.isSelect = true;
	}

	/// <summary>
	/// Steps forward with wraparound and passes over hired robots. robotlist must hold at least one
	/// robot whose isHire is false, because the while loop stops only on such a robot.
	/// </summary>
	private void nextLogic ()
	{
		selectNum++;
		if (selectNum >= robotlist.Count) {
			selectNum = 0;
		}
		selectRobot = robotlist [selectNum];
		while (selectRobot.isHire) {
			selectNum++;
			if (selectNum >= robotlist.Count) {
				selectNum = 0;
			}
			selectRobot = robotlist [selectNum];
		}
	}

	/// <summary>
	/// Swaps two home slots and exchanges their ids so each id stays with its slot, then rebuilds
	/// the squad and sends the move with flag 0.
	/// </summary>
	public void homeChaneRobot (int myfrom, int myTo)
	{
		Robot robot = robotlist [myTo];
		int tempId = robotlist [myTo].id;
		robotlist [myTo].id = robotlist [myfrom].id;
		robotlist [myfrom].id = tempId;
		robotlist [myTo] = robotlist [myfrom];
		robotlist [myfrom] = robot;

		initAtkList (0, 0);

		HomeMessage.INSTANCE.SendChangeRobot (myfrom, myTo, 0, 0);
	}

	public void setWarBufferList ()
	{
		allTeamBuffer.Clear ();
		// Every team buff id in the squad, repeats included, used as input for the id 48
		// substitution below.
		List<int> bufferIdHaving = new List<int> (); 
		for (int i = 0; i < atklist.Count; i++) {
			List<Buffer> arml = atklist [i].getTeamBufferList ();
			for (int j = 0; j < arml.Count; j++) {
				bufferIdHaving.Add(arml[j].id);
			}
		}
		// Keyed by buff id. The first buff seen for an id is kept.
		Dictionary<int, Buffer> dic = new Dictionary<int, Buffer> ();
		for (int i = 0; i < atklist.Count; i++) {
			List<Buffer> arml = atklist [i].getTeamBufferList ();
			for (int j = 0; j < arml.Count; j++) {
				// Id 48 is swapped for a team buff that bufferDataManage picks from every team
				// buff id the squad carries, duplicates included. A picked id that is already a
				// key is not added again.
				if(arml[j].id==48){
					int bid=Player.Instance.bufferDataManage.getTeamList(bufferIdHaving);
					Buffer bb=Player.Instance.bufferDataManage.addBuffer(bid , false,0,5);
					if (!dic.ContainsKey (bid)) {
						dic.Add(bid,bb);
					}
					
				}else if (!dic.ContainsKey (arml [j].id)) {
					dic.Add (arml [j].id, arml [j]);
				}
			}
		}
		
		List<Buffer> dicList = new List<Buffer>();
		foreach (Buffer b in dic.Values) {
			dicList.Add (b);
			allTeamBuffer.Add(b);
		}
		
		// Each robot's war list is its own worn buffs, then the shared team buffs whose isBuffer
		// accepts that robot, then its second buffs.
		for (int i = 0; i < atklist.Count; i++) {
			List<Buffer> myteam = new List<Buffer> ();
			List<Buffer> wearBufferList = atklist [i].getBufferList ();
			List<Buffer> ownTwoBufferList = atklist [i].getTwoBuffer ();
			for (int j = 0; j < wearBufferList.Count; j++) {
				myteam.Add (wearBufferList [j]);
			}
			for (int j = 0; j < dicList.Count; j++) {
				if (dicList [j].isBuffer (atklist [i])) {
					myteam.Add (dicList [j]);
				}
			}
			// A second buff is dropped when a shared team buff already has the same type, and also
			// when isBuffer rejects the robot.
			if (ownTwoBufferList.Count > 0) {
				List<int> alreaList = new List<int> ();
				for (int j = 0; j < ownTwoBufferList.Count; j++) {
					alreaList.Add (ownTwoBufferList [j].id);
				}
				for (int j = 0; j < ownTwoBufferList.Count; j++) {
					// Id 137 is replaced by an id that getTwoRandomId picks, given this robot's
					// second-buff ids.
					if (ownTwoBufferList [j].id == 137) {
						int id =Player.Instance.bufferDataManage.getTwoRandomId(alreaList);
						Buffer wb = Player.Instance.bufferDataManage.addBuffer (id, false, 0, 6);
						if (isSameTypeAndIf (dicList, wb) == -1 && wb.isBuffer (atklist [i])) {
							myteam.Add (wb);
						}
					} else {
						if (isSameTypeAndIf (dicList, ownTwoBufferList [j]) == -1 && ownTwoBufferList [j].isBuffer (atklist [i])) {
							myteam.Add (ownTwoBufferList [j]);
						}
					}
				}
			}
			atklist [i].addWarBuffer (myteam);
		}
	}

	/// <summary>
	/// A null buff is ignored. Id 48 is swapped for a picked team buff, as in setWarBufferList. For
	/// each squad robot, the first war buff of the same type, matched by type and not by id, is
	/// removed. Then b is appended, so every robot receives the same Buffer instance. The list that
	/// getWarBuffer returns is changed in place.
	/// </summary>
	public void addUnionBuffer (Buffer b)
	{
		if (b == null) {
			return;
		}
		if (b.id == 48) {
			List<int> bufferIdHaving = new List<int> (); 
			for (int i = 0; i < atklist.Count; i++) {
				List<Buffer> arml = atklist [i].getTeamBufferList ();
				for (int j = 0; j < arml.Count; j++) {
					bufferIdHaving.Add(arml[j].id);
				}
			}
			int bid=Player.Instance.bufferDataManage.getTeamList(bufferIdHaving);
			b = Player.Instance.bufferDataManage.addBuffer(bid , false,0,5);
		}
		int index = -1;
		for (int i = 0; i < atklist.Count; i++) {
			List<Buffer> teamBufter = atklist [i].getWarBuffer ();
			index = isSameTypeAndIf (teamBufter, b);
			if (index == -1) {
				teamBufter.Add (b);
			} else {
				teamBufter.RemoveAt (index);
				teamBufter.Add (b);
			}
		}
	}

	/// <summary>
	/// Returns the index of the first buff with the same type, or -1 when there is none.
	/// </summary>
	private int isSameTypeAndIf (List<Buffer> myteam, Buffer buffer)
	{
		for (int i = 0; i < myteam.Count; i++) {
			if (buffer.type == myteam [i].type) {
				return i;
			}
		}
		return -1;
	}
	
	
	/// <summary>
	/// Each home robot must have all five part types. For weapons the name is cut to the text
	/// between the first '@' and the next '_', so "x@Gun_2" yields "Gun". A weapon name without '@'
	/// throws.
	/// </summary>
	public List<string> GetMaxPartList ()
	{
		List<string> names = new List<string> ();
		foreach (Robot r in robotlist) {
			Parts ppp = r.getParts (Constant.PartsTYPE.ARM);
			if (ppp.level >= ppp.maxLevel ) {
				names.Add (ppp.getActorName ());
			}
			ppp = r.getParts (Constant.PartsTYPE.BODY);
			if (ppp.level >= ppp.maxLevel ) {
				names.Add (ppp.getActorName ());
			}
			ppp = r.getParts (Constant.PartsTYPE.HEAD);
			if (ppp.level >= ppp.maxLevel ) {
				names.Add (ppp.getActorName ());
			}
			ppp = r.getParts (Constant.PartsTYPE.LEG);
			if (ppp.level >= ppp.maxLevel ) {
				names.Add (ppp.getActorName ());
			}
			ppp = r.getParts (Constant.PartsTYPE.WEAPON);
			if (ppp.level >= ppp.maxLevel ) {
				string[] msg1 = ppp.name.Split ('@');
				string[] msg2 = msg1 [1].Split('_');
				names.Add (msg2[0]);
			}
		}
		return names;
	}
	
}

public class WarPostion
{
	public int id;
	public int maxWear = 100;
	public int wear = 100;
	public float repairEndTime;
	public bool isRepair;
	public int repairNum;
	private float alreadTime;
	public string timeStr;

	public int repairRmbNum;
	public int repairRmbWear;

	private int homeLevel;

	public int repairTime;
	public int reqairWear;
	public int startreqairWear;

	public WarPostion ()
	{
	}

	public void addWear (int num)
	{
		wear += num;
		if (wear > maxWear) {
			wear = maxWear;
		} else if (wear < 0) {
			wear = 0;
		}
	}

	/// <summary>
	/// Duration comes from the repairList entry for the home level, counted from 1. Levels past the
	/// end of the list use the last entry, and levelHome must be at least 1. When wear is already
	/// full but a repair is running, the repair ends now.
	/// </summary>
	public void computeRepairTime ()
	{
		if (wear < maxWear) {
			startreqairWear = wear;
			reqairWear = maxWear - wear;
			homeLevel = Player.Instance.levelHome;
			if (Player.Instance.levelHome <= Player.Instance.repairList.Count) {
				repairTime = Player.Instance.repairList [Player.Instance.levelHome - 1].time;
			} else {
				repairTime = Player.Instance.repairList [Player.Instance.repairList.Count - 1].time;
			}
			
			// Integer math: a table time of 10 with wear 70 of 100 gives 10 * 30 * 60 / 100 = 180
			// seconds.
			repairTime = repairTime * reqairWear * 60 / 100;
			if (repairTime < 0) {
				repairTime = 0;
			}
			repairEndTime = Time.realtimeSinceStartup + repairTime;
			
			isRepair = true;
		} else if (isRepair) {
			repairEndTime = Time.realtimeSinceStartup;	
		}
	}
	
	/// <summary>
	/// time is on the Time.realtimeSinceStartup clock. Wear rises linearly from its starting value:
	/// start 70, missing 30, a 180-second repair and 90 seconds elapsed give 70 + 15 = 85. Wear is
	/// capped at maxWear, with no lower bound.
	/// </summary>
	public void wearReqaireAdd(float time){
		alreadTime = repairTime - (repairEndTime - time);
		wear = startreqairWear + (int)(reqairWear * (alreadTime / repairTime));
		if (wear > maxWear) {
			wear = maxWear;
		} 
	}
	
	/// <summary>
	/// Uses the given seconds as the remaining duration and measures the repair from the current
	/// wear.
	/// </summary>
	public void computeRepairTimeLoad (int time)
	{
		if (wear < maxWear) {
			startreqairWear = wear;
			reqairWear = maxWear - wear;
			repairTime = time;
			repairEndTime = Time.realtimeSinceStartup + repairTime;
			isRepair = true;
		} else if (isRepair) {
			repairEndTime = Time.realtimeSinceStartup;	
		}
	}

	/// <summary>
	/// Cost scales with missing wear counted against 100, not against maxWear. A price of 50 with
	/// wear 70 gives 50 * 30 / 100 = 15. The result is at least 1, even at full wear.
	/// </summary>
	public void requairRmb ()
	{
		homeLevel = Player.Instance.levelHome;
		repairRmbWear = 100 - wear;
		if (Player.Instance.levelHome <= Player.Instance.repairList.Count) {
			repairRmbNum = Player.Instance.repairList [Player.Instance.levelHome - 1].gold * repairRmbWear / 100;
		} else {
			repairRmbNum = Player.Instance.repairList [Player.Instance.repairList.Count - 1].gold * repairRmbWear / 100;
		}

		if (repairRmbNum < 1) {
			repairRmbNum = 1;
		}
	}

	/// <summary>
	/// With maxWear 100, wear 0 to 19 gives NOWAR, 20 to 99 gives NOCHANGE and 100 gives NORMAL.
	/// </summary>
	public Constant.RobotState getRobotState ()
	{
		if (wear < maxWear * 20 / 100) {
			return Constant.RobotState.NOWAR;
		} else if (wear >= maxWear) {
			return Constant.RobotState.NORMAL;
		} else {
			return Constant.RobotState.NOCHANGE;
		}
	}
}

public class WarPostionPlayer
{
	public List<WarPostion> list = new List<WarPostion> ();

	public	WarPostionPlayer ()
	{
		// Five positions, with ids 0 to 4.
		for (int i = 0; i < 5; i++) {
			WarPostion w = new WarPostion ();
			w.id = i;
			list.Add (w);	
		}
	}

	/// <summary>
	/// Positions under repair are recomputed so that the end time matches the changed wear.
	/// </summary>
	public void addAllRobotWear (int wearNum)
	{
		for (int i = 0; i < list.Count; i++) {
			list [i].addWear (wearNum);
			if (list [i].isRepair) {
				list [i].computeRepairTime ();
			}
		}
	}
	
	/// <summary>
	/// Ends repairs without touching repairEndTime.
	/// </summary>
	public void addWearFill(){
		for (int i = 0; i < list.Count; i++) {
			list [i].wear = list[i].maxWear;
			list [i].isRepair = false;
		}
	}
	
	/// <summary>
	/// Raises any wear below 30 to 30 and recomputes a running repair.
	/// </summary>
	public void addWearPvpTeacher ()
	{
		for (int i = 0; i < list.Count; i++) {
			if(list [i].wear<30){
				list [i].wear = 30;
				if (list [i].isRepair) {
					list [i].computeRepairTime ();
				}				
			}

		}
	}

	/// <summary>
	/// A stored repairEndTime above 0 is treated as remaining seconds, truncated to an int, and
	/// becomes a new end time on the current clock.
	/// </summary>
	public void loadData ()
	{
		for (int i = 0; i < list.Count; i++) {
			if (list [i].repairEndTime > 0) {
				list [i].isRepair = true;
				list [i].computeRepairTimeLoad ((int)list [i].repairEndTime);
			}
		}
	}
	
	/// <summary>
	/// Checks against 100, not against each position's maxWear.
	/// </summary>
	public bool  isMax(){
		for (int i = 0; i < list.Count; i++) {
			if (list [i].wear < 100) {
				return false;
			}
		}
		return true;
	}
}

public class TeacherData
{
	public static string UI;

	public static bool isEgg = false;
	public static bool isRewardOver = false;
	public static bool isTalk = false;
	public static bool isTeachClick = false;
	public static bool isTeachDrag = false;
	public static bool isTeachBs = false;
	public static bool isUpdageTeach=false;
	public static Dictionary<Constant.ButtonName, byte> inButtonMap = new Dictionary<Constant.ButtonName, byte> ();

	public static string screen = string.Empty;

	/// <summary>
	/// Array index i maps to ButtonName i. An existing entry is replaced, not duplicated.
	/// </summary>
	public static void initInButtonMap (byte[] isInButton)
	{
		for (int i = 0; i < isInButton.Length; i++) {
			Constant.ButtonName b = (Constant.ButtonName)i;
			if (inButtonMap.ContainsKey (b)) {
				inButtonMap.Remove (b);
			}
			inButtonMap.Add (b, isInButton [i]);
		}
	}
	
	/// <summary>
	/// Also true when the tutorial has not started.
	/// </summary>
	public static bool isRewarOk(){
		if (Player.Instance.teachManage.isEventOk (20)||!TeachManage.isTeachStart) {
			return true;
		}
		
		return false;
	}
	public static bool isSelectOneRobot ()
	{
		if (Player.Instance.levelHome >= 20 && !Player.Instance.teachManage.isEventOk (93)) {
			return true;	
		}
		
		return false;
	}
	/// <summary>
	/// Event ids for robot slots, read through isShowRobot with a 1-based slot number. An entry of
	/// -1 would always show.
	/// </summary>
	static int[] showRobot = new int[]
	{
		8, 23, 48, 52
	};
	
	/// <summary>
	/// Event ids checked by isShowButton when type is not 0.
	/// </summary>
	static int[] showButton = new int[]
	{
		6, 16, 26, 39, 41, 46, 66,77,102
	};
	
	/// <summary>
	/// Home levels checked by isShowButton when type is 0. isEvolveOpen reads entry 1.
	/// </summary>
	public static int[] showButtonLevel = new int[]
	{
		3, 10, 15, 20
	};
	
	static int trainTeachOK=40;
	static int trainEnd=56;
	static int pvpTeachOk=32;
	static int startWarTeachOk=62;
	
	static int startColor=46;
	static int startUpdate=34;
	
	static int rewardTalkEnd=19;
	
	public static bool isShowButtonEvent(int index){
		for(int i=0;i<showButton.Length;i++){
			if(showButton[i]==index){
				return true;
			}
		}
		return false;
	}
	
	public static bool isRewardTalkEnd(){
		return Player.Instance.teachManage.isEventOk(rewardTalkEnd);
	}
	
	public static bool isColorOpen(){
		return Player.Instance.teachManage.isEventOk(startColor);
	}

	public static bool isUpdateOpen(){
		return Player.Instance.teachManage.isEventOk(startUpdate);
	}

	public static bool isEvolveOpen(){
		if (Player.Instance.levelHome >= showButtonLevel[1]) {
			return true;	
		}
		return false;
	}

	public static bool isTrainTeachOK(){
		return Player.Instance.teachManage.isEventOk(trainTeachOK);
	}
	
	public static bool isTrainEnd(){
		return Player.Instance.teachManage.isEventOk(trainEnd);
	}
	/// <summary>
	/// Offline play always passes.
	/// </summary>
	public static bool isPvpTeachOk(){
		if(BeelzebubRpcClient.getIsNet()){
			return Player.Instance.teachManage.isEventOk(pvpTeachOk);
		}
		return true;

	}
	
	public static bool isStartWarTeachOk(){
		return Player.Instance.teachManage.isEventOk(startWarTeachOk);
	}
	
	public static bool isShowRobot(int i){
		if (showRobot[i - 1] == -1) {
			return true;	
		}
		return Player.Instance.teachManage.isEventOk(showRobot[i - 1]);
	}
	
	
	/// <summary>
	/// Type 0 gates the button on home level, and any other type gates it on a tutorial event.
	/// index must be within the matching array.
	/// </summary>
	public static bool isShowButton(int type, int index){
		if (type == 0) {
			if (Player.Instance.levelHome >= showButtonLevel[index]) {
				return true;	
			}
			return false;
		}
		
		return Player.Instance.teachManage.isEventOk(showButton[index]);
		
	}
	
	
	/// <summary>
	/// Closes the object when its gate fails. When the player's stored teacher id has already
	/// reached this one, the object opens only when this id is above 1, or is 1 before the training
	/// tutorial ends. Otherwise the object opens, the new id is stored locally and sent out, and
	/// ButtonShow, when present, animates it.
	/// </summary>
	public static void buttonUITeacher(GameObject gameObject, int type, int index, int buttonTeacherId){
		
		if(!isShowButton(type,index)){
			UITool.CloseUI(gameObject);
		}
		else if(Player.Instance.buttonTeacherId>= buttonTeacherId){
			if((buttonTeacherId==1&&!isTrainEnd())||buttonTeacherId>1){
				UITool.OpenUI(gameObject);
			}
			
		}else{
			UITool.OpenUI(gameObject);
			Player.Instance.buttonTeacherId = buttonTeacherId;
			FriendMessage.INSTANCE.SendTeachDH(buttonTeacherId);
			PlayerPrefs.SetString("buttonTeacher",buttonTeacherId.ToString());
			if(Player.Instance.isShowNotify==0){
				ButtonShow bs=gameObject.GetComponent<ButtonShow>();
				if(bs!=null){
					bs.startDh();
					bs.openTx();
				}
			}
		}
		
	}
	
}

public class TipsState
{
	public int leftFreeTime;
	public bool isNewColor;
	public bool isNewDefLog;
	public Dictionary<int,bool> parts=new Dictionary<int, bool>();
	
	public TipsState(){
		isNewColor=false;
		isNewDefLog=false;
		// Part keys 0 to 4 start out false.
		parts.Add(0 ,false);
		parts.Add(1 ,false);
		parts.Add(2 ,false);
		parts.Add(3 ,false);
		parts.Add(4 ,false);
	}
	
	/// <summary>
	/// The indexer adds a key that is missing.
	/// </summary>
	public void setPart(int index,bool b){
		parts[index] = b;	
	}
	
	public void setPartsAll(bool b){
		// Keys are copied first, because setting a value through the indexer while enumerating the
		// dictionary's own key collection would invalidate the enumerator.
		List<int> list=new  List<int>( parts.Keys);
		foreach(int a in list){
			parts[a] = b;
		}
		
	}
}
