/*
 * Fills the shared Player.Instance singleton and several static game settings with hard-coded
 * values, so that screens can run with the network flag turned off. Awake applies global settings,
 * then runs a long chain of init methods once, guarded by Player.Instance.isTestLoad, and sets
 * isload. Start then reloads base data and jobs and clears robot wear, but only when Awake did the
 * load. Some steps depend on earlier ones: initUnion reads the uid that addRobotPlayer sets, and
 * initNotice overwrites the isShowNotify value that initSecretGoodsList writes.
 */
using UnityEngine;

using System.Collections.Generic;
public class TestData : MonoBehaviour {
	/// <summary>
	/// Set to 1 only when Awake ran the full load, so Start repeats its work only in that case.
	/// </summary>
	private int isload;
	/// <summary>
	/// Written only by addEvent, as five seconds after the current Time.time.
	/// </summary>
	private float endTime;
	
	/// <summary>
	/// Awake runs before Start, so every value set here is in place when Start reapplies base data
	/// and jobs.
	/// </summary>
	void Awake(){
		//测试帧数
		Application.targetFrameRate = 30;
		//关闭本地环境
		GameSetting.LocalAsset=false;
		//购买钻石的权限

		GameSetting.BuyRMBState = false;

		TeachManage.isTeachStart = false;
		// Removes this stored key every time Awake runs, including when the isTestLoad guard skips
		// the rest of the load.
		PlayerPrefs.DeleteKey ("pvemissionId");
		
		UITool.addTotalLogic ();
		isload = 0;
		// Called before the load block, so the data below is set while the network flag is off.
		BeelzebubRpcClient.setIsNetFalse ();

		// isTestLoad lives on the Player singleton and is set to true at the end of this block, so
		// a later Awake on a new TestData skips every init call.
		if (!Player.Instance.isTestLoad) {

			// A teacherPointId of 0 becomes 1; any other value is kept.
			if ( Player.Instance.teacherPointId == 0) {
				Player.Instance.teacherPointId = 1;
			}

			//新account也要保存在本地，当客户端读取服务器信息后，可以作为离线读取
			TotalLogic.isLoadMessageOk = true;

			// loadBase and the part and robot loaders run first; addRobotPlayer sets
			// Player.Instance.uid to 2001, which initUnion later uses for the first union member.
			loadBase ();
			addPartsPlayer ();
			addRobotPlayer ();
			addRobotOtherPlayer ();
			addLetRobot ();
			addColor ();
			Logic.UiType = 1;

			// Runs after the robot loaders because it calls robotPlayer.initAtkList on the
			// player's robot data.
			initPointBoss ();

			initPvpWarEnd ();
			initRewardPartsData ();

			initLogData ();

			initFriend ();
			
			initGift ();
			
			initJob();
			initGoodsList();
			// initSecretGoodsList sets isShowNotify to 0, but initNotice runs later and overwrites
			// it with noticeManage.isNewNotify().
			initSecretGoodsList();
			initPromotion();
			initRank();
			Player.Instance.isTestLoad = true;
			isload = 1;

			//教学选项
			//1新手教学习
			//2抽零件
			//3抽色块
			//4出战教学
			//5挑战boss开箱子教学
			//6我的机器人界面教学
			//7升级机器人教学
			//8出租机器人教学
			//9进入战争教学
			byte[] list = {1, 1, 1, 1, 1, 1, 1, 1, 0, 0};
			// Ten flags are passed in order: the first eight are 1 and the last two are 0.
			TeacherData.initInButtonMap(list);
			initIllustrationsManager ();
			initSpareRobot ();
			initBerg ();
			initMood ();

			initLGift();
			
			ActivityCont.endTime = 0;
			
			//rename;
			Player.Instance.leftRenameNum = 10;
			
			// Runs after initPointBoss, so point 1 ends with passLevel 1 whatever that method set.
			Player.Instance.pointManage.getPointData(1).passLevel = 1;
			
			//		初始化晋级奖杯
			Player.Instance.needCupList = new int[]{200, 300, 400, 500, 600, 1000,1100,1200,1300,1400};
			// needCupList and addCupList are paired by index: entry 0 is 200 with 7, and entry 9
			// is 1400 with 24. Both must be assigned before Player.Instance.initPromotion is
			// called below.
			Player.Instance.addCupList = new float[]{7, 10, 12, 15, 16, 20,21,22,23,24};
			
			Player.Instance.cupType = 10;
			Player.Instance.addXI = 12000;
			
			// Called only after the cup tables and cupType above are assigned.
			Player.Instance.initPromotion();
			initUnion ();
			initOtherUnion ();
			
			initNotice();
			initLeagur();

			// These promotion and login-gift flags are cleared after initPromotion and initLGift
			// have run, so they end up false.
			Player.Instance.isOpenPromotion=false;
			Player.Instance.tempOpenPromotion=false;
			Player.Instance.isOpenLGift=false;
			
			
			//增加新任务
			Player.Instance.chipsMissionList = new List<CMData>();
			// A single default CMData is added to the new list, so the list holds exactly one
			// entry.
			CMData _cmData = new CMData();
			Player.Instance.chipsMissionList.Add(_cmData);
			
		}

		
	}

	/// <summary>
	/// Writes fixed league fields; initRank later writes myNum = 3 again.
	/// </summary>
	public void initLeagur () {
		
		Player.Instance.gameLeague.state =1;
		Player.Instance.gameLeague.leagueLevel = 2;
		Player.Instance.gameLeague.endTime = 10000;
		Player.Instance.gameLeague.isNextOpen =0;
		Player.Instance.gameLeague.myNum = 3;
	}

	
	/// <summary>
	/// Expects giftGame.giftList to already hold at least five entries, because it indexes 0 to 4
	/// without adding any.
	/// </summary>
	public void initGiftData(){
		Player.Instance.giftGame.rmbNum=4.99f;
		
		for(int i=0;i<5;i++){
			Player.Instance.giftGame.giftList[i].init();
		}
	}



	/// <summary>
	/// Start reruns loadBase and initJob after Awake's full load, so base values are reset and
	/// addJop receives jobs 1 to 3 a second time.
	/// </summary>
	void Start () {
		if (isload != 0) {
			loadBase ();



			initJob();
		
			// Indexes 0 to 2, so warPostionPlayer.list must already hold at least three entries.
			for (int i = 0; i < 3; i++) {
				Player.Instance.warPostionPlayer.list [i].wear =0;


			}
		
		}
	}

	/// <summary>
	/// GameObject.Find looks up the object by name for each call; if no object named netTotalLogic
	/// with a TotalLogic component exists, the Add call throws.
	/// </summary>
	void addTestCJTIshi () {
		
		CjTishi _cj = new CjTishi (0, "aaaaaaaaaa");
		CjTishi _cj1 = new CjTishi (0, "bbbbbbbbbb");
		
		GameObject.Find("netTotalLogic").GetComponent<TotalLogic> ().cjTishiList.Add (_cj);
		GameObject.Find("netTotalLogic").GetComponent<TotalLogic> ().cjTishiList.Add (_cj1);
	}


	void Update () {
	}
	
	/// <summary>
	/// Sets hireTime to 0 on every robot in the player's robot list; an empty list leaves nothing
	/// to change.
	/// </summary>
	public void loadRobotRequairTime () {
		List<Robot> relist = Player.Instance.robotPlayer.robotlist;
		for (int i = 0; i < relist.Count; i++) {
			relist [i].hireTime = 0;
		}
	}

	
	/// <summary>
	/// Fills a BaseData and passes it to Player.loadBase. Player.exp is assigned separately after
	/// that call.
	/// </summary>
	public void loadBase () {
		BaseData bd = new BaseData ();
		bd.rmb = 5000;
		bd.money = 5000000;
		bd.levelHome = 20;
		bd.expHome = 257000;
		bd.cupNum = 0;
		
		
		
		
		
		bd.workerNum = 2;
		bd.projectTime = 4000;
		bd.name = "aaaa";
		Player.Instance.loadBase (bd);

		Player.Instance.exp = 1000000;
	}
	
	public void debugPartsDataManage () {
		Player player = Player.Instance;
		player.partsDadaManage.debug ();  
	}
	
	
	
	/// <summary>
	/// Builds 27 part entries: one single entry, ten from the first loop, fifteen from the next
	/// three loops, and one entry with an int array. It then makes three loadDataPartsPlayer calls
	/// with different lists.
	/// </summary>
	public void addPartsPlayer () {
		
		List<PartsLoadData> tPList = new List<PartsLoadData> ();
		List<PartsLoadData> tResInfoList = new List<PartsLoadData> ();
		List<PartsLoadData> tResInfoList1 = new List<PartsLoadData> ();

		tPList.Add(new PartsLoadData (498, 117, 1, 30, 100, 0, null));
		
		// Each pass adds two entries that share the first argument 500 + i; one uses i and the
		// other uses 35 as the second argument.
		for (int i = 0; i < 5; i++) {
			tPList.Add (new PartsLoadData ((500 + i), (short)i, (short)0, 30, 100, 0, null));
			tPList.Add (new PartsLoadData ((500 + i), (short)35, (short)0, 30, 100, 0, null));
		}
		for (int i = 0; i < 5; i++) {
			tPList.Add (new PartsLoadData ((500 + i), (short)i, (short)1, 30, 100, 0, null));
		}
		for (int i = 0; i < 5; i++) {
			tPList.Add (new PartsLoadData ((500 + i), (short)i, (short)3, 30, 100, 0, null));
		}
		for (int i = 0; i < 5; i++) {
			tPList.Add (new PartsLoadData ((500 + i), (short)i, (short)2, 30, 100, 0, null));
		}

		tPList.Add(new PartsLoadData (886, (short)19, (short)4, 1, 100, 0, new int[]{10, 10, 10}));
		
		// These two entries set fields directly instead of using the constructor: id 0 and 1, type
		// 5, level 1, partNum 2.
		for (int i = 0; i < 2; i++) {
			PartsLoadData pd2 = new PartsLoadData ();
			pd2.id = (short)i;
			pd2.type = 5;
			pd2.level = 1;
			pd2.partNum = 2;
			tResInfoList.Add (pd2);
		}
		
		Player.Instance.loadDataPartsPlayer (tPList, null, null);
		Player.Instance.loadDataPartsPlayer (tResInfoList, null, null);


		// Type 7 entries get partNum 20 for id 0, then 1 and 2 for ids 1 and 2.
		for (int i = 0; i < 3; i++) {
			PartsLoadData pd2 = new PartsLoadData ();
			pd2.id = (short)i;
			pd2.type = 7;
			pd2.level = 1;
			if (i == 0) {
				pd2.partNum = 20;
			} else {
				pd2.partNum = i;
			}
			tResInfoList1.Add (pd2);
		}
		
		Player.Instance.loadDataPartsPlayer (tResInfoList1, null, null);

	}
	
	
	/// <summary>
	/// Sets the player uid before loading robots. Robot i gets part first arguments i * 5 to i * 5
	/// + 4, so the three robots use 0 to 14 with no repeats.
	/// </summary>
	public void addRobotPlayer () {
		Player.Instance.uid = 2001;

		List<RobotLoadData> tResInfoList = new List<RobotLoadData> ();
		for (int i = 0; i < 3; i++) {
			List<PartsLoadData> tPList = new List<PartsLoadData> ();
			

				if (i == 1) {
					tPList.Add (new PartsLoadData ((i * 5 + 0), 81, 0, 1, 5, 2, null));
					tPList.Add (new PartsLoadData ((i * 5 + 1), 51, 1, 1, 5, 2, null));
					tPList.Add (new PartsLoadData ((i * 5 + 2), 51, 2, 1, 5, 2, null));
					tPList.Add (new PartsLoadData ((i * 5 + 3), 51, 3, 1, 5, 2, null));
					tPList.Add (new PartsLoadData ((i * 5 + 4), 43, 4, 1, 5, 0, new int[] {10, 10, 10}));
					
				} else if (i == 2) {
					tPList.Add (new PartsLoadData ((i * 5 + 0), 2, 0, 1, 5, 1, null));
					tPList.Add (new PartsLoadData ((i * 5 + 1), 2, 1, 1, 5, 2, null));
					tPList.Add (new PartsLoadData ((i * 5 + 2), 2, 2, 1, 5, 2, null));
					tPList.Add (new PartsLoadData ((i * 5 + 3), 2, 3, 1, 5, 2, null));
					tPList.Add (new PartsLoadData ((i * 5 + 4), 7, 4, 1, 5, 0, new int[] {10, 10, 10}));
					
				} else {
					// With i running from 0 to 2, robot 0 takes this branch and robots 1 and 2
					// take the two branches above.
					tPList.Add (new PartsLoadData ((i * 5 + 0), 35, 0, 10, 5, 0, null));
					tPList.Add (new PartsLoadData ((i * 5 + 1), 125, 1, 1, 5, 0, null));
					tPList.Add (new PartsLoadData ((i * 5 + 2), 65, 2, 1, 5, 0, null));
					tPList.Add (new PartsLoadData ((i * 5 + 3), 95, 3, 1, 0, 4, null));
					tPList.Add (new PartsLoadData ((i * 5 + 4), 125, 4, 1, 5, 0, new int[] {10, 10, 10}));
				}
			RobotLoadData tRobotLoadData = new RobotLoadData ();
			tRobotLoadData.id = i;
			tRobotLoadData.playerId = 3001;
			tRobotLoadData.wear = 3000;
			
			tRobotLoadData.pList = tPList;
			
			if (i == 3) {
				
				tRobotLoadData.hireGetMoney = 3000;
			}
			
			tResInfoList.Add (tRobotLoadData);
		}
		
		// After loading, robot 0 is selected, so the list must contain a robot at index 0.
		Player.Instance.loadDataRobotPlayer (tResInfoList);
		
		RobotPlayer rpayer = Player.Instance.robotPlayer;
		rpayer.setSelectRobot (0);
	}
	
	
	
	/// <summary>
	/// Loads three robots for playerId 2005 through loadDataRobotOtherPlayer, then loads an
	/// opponent profile with uid 100 through loadOtherData.
	/// </summary>
	public void addRobotOtherPlayer () {
		
		List<RobotLoadData> tResInfoList = new List<RobotLoadData> ();
		// The loop runs for i = 0, 1 and 2, so robot 0 uses the final else branch and robots 1 and
		// 2 use the first two branches.
		for (int i = 0; i < 3; i++) {
			
			
			List<PartsLoadData> tPList = new List<PartsLoadData> ();
			
			
			if (i == 1) {
				
				tPList.Add (new PartsLoadData (0, 6, 0, 1, 5, 2, null));
				tPList.Add (new PartsLoadData (0, 6, 1, 1, 5, 2, null));
				tPList.Add (new PartsLoadData (0, 6, 2, 1, 5, 2, null));
				tPList.Add (new PartsLoadData (0, 6, 3, 1, 5, 2, null));
				tPList.Add (new PartsLoadData (0, 1, 4, 1, 5, 0, new int[] {10, 10, 10}));
				
			} else if (i == 2) {
				tPList.Add (new PartsLoadData (0, 7, 0, 1, 5, 1, null));
				tPList.Add (new PartsLoadData (0, 7, 1, 1, 5, 2, null));
				tPList.Add (new PartsLoadData (0, 7, 2, 1, 5, 2, null));
				tPList.Add (new PartsLoadData (0, 7, 3, 1, 5, 2, null));
				tPList.Add (new PartsLoadData (0, 7, 4, 1, 5, 0, new int[] {10, 10, 10}));
				
			} else if (i == 3) {
				tPList.Add (new PartsLoadData (0, 8, 0, 1, 5, 1, null));
				tPList.Add (new PartsLoadData (0, 8, 1, 1, 5, 2, null));
				tPList.Add (new PartsLoadData (0, 8, 2, 1, 5, 2, null));
				tPList.Add (new PartsLoadData (0, 8, 3, 1, 5, 2, null));
				tPList.Add (new PartsLoadData (0, 19, 4, 1, 5, 0, new int[] {10, 10, 10}));
				
			} else if (i == 4) {
				tPList.Add (new PartsLoadData (0, 9, 0, 1, 5, 1, null));
				tPList.Add (new PartsLoadData (0, 9, 1, 1, 5, 2, null));
				tPList.Add (new PartsLoadData (0, 9, 2, 1, 5, 2, null));
				tPList.Add (new PartsLoadData (0, 9, 3, 1, 5, 2, null));
				tPList.Add (new PartsLoadData (0, 20, 4, 1, 5, 0, new int[] {10, 10, 10}));
				
			} else {
				tPList.Add (new PartsLoadData (0, 10, 0, 1, 5, 0, null));
				tPList.Add (new PartsLoadData (0, 10, 1, 1, 5, 0, null));
				tPList.Add (new PartsLoadData (0, 10, 2, 1, 5, 0, null));
				tPList.Add (new PartsLoadData (0, 10, 3, 1, 0, 4, null));
				tPList.Add (new PartsLoadData (0, 15, 4, 1, 5, 0, new int[] {10, 10, 10}));
				
			}
			
			RobotLoadData tRobotLoadData = new RobotLoadData ();
			tRobotLoadData.id = i;
			tRobotLoadData.playerId = 2005;
			tRobotLoadData.wear = 1000000;
			tRobotLoadData.pList = tPList;
			tResInfoList.Add (tRobotLoadData);
		}
		
		Player.Instance.loadDataRobotOtherPlayer (tResInfoList);
		
		OtherPlayerData _other = new OtherPlayerData ();

		_other.uid = 100;
		_other.level = 10;
		_other.name = "abce";
		_other.winCupNum = 100;
		_other.lossCupNum = 80;
		_other.cup = 50;
			Player.Instance.loadOtherData (_other);
	}
	
	
	//	客户端机器人
	public void addLetRobot () {
		// Builds five robots for playerId 2006, one per branch of the chain below, each with the
		// same hire name, level and money.
		List<RobotLoadData> tResInfoList = new List<RobotLoadData> ();
		for (int i = 0; i < 5; i++) {
			
			List<PartsLoadData> tPList = new List<PartsLoadData> ();

			if (i == 1) {
				
				tPList.Add (new PartsLoadData (0, 46, 0, 1, 5, 2, null));
				tPList.Add (new PartsLoadData (0, 46, 1, 1, 5, 2, null));
				tPList.Add (new PartsLoadData (0, 46, 2, 1, 5, 2, null));
				tPList.Add (new PartsLoadData (0, 46, 3, 1, 5, 2, null));
				tPList.Add (new PartsLoadData (0, 30, 4, 1, 5, 0, new int[] {10, 10, 10}));
				
			} else if (i == 2) {
				tPList.Add (new PartsLoadData (0, 7, 0, 1, 5, 1, null));
				tPList.Add (new PartsLoadData (0, 7, 1, 1, 5, 2, null));
				tPList.Add (new PartsLoadData (0, 7, 2, 1, 5, 2, null));
				tPList.Add (new PartsLoadData (0, 7, 3, 1, 5, 2, null));
				tPList.Add (new PartsLoadData (0, 0, 4, 1, 5, 0, new int[] {10, 10, 10}));
				
			} else if (i == 3) {
				tPList.Add (new PartsLoadData (0, 8, 0, 1, 5, 1, null));
				tPList.Add (new PartsLoadData (0, 8, 1, 1, 5, 2, null));
				tPList.Add (new PartsLoadData (0, 8, 2, 1, 5, 2, null));
				tPList.Add (new PartsLoadData (0, 8, 3, 1, 5, 2, null));
				tPList.Add (new PartsLoadData (0, 19, 4, 1, 5, 0, new int[] {10, 10, 10}));
				
			} else if (i == 4) {
				tPList.Add (new PartsLoadData (0, 9, 0, 1, 5, 1, null));
				tPList.Add (new PartsLoadData (0, 9, 1, 1, 5, 2, null));
				tPList.Add (new PartsLoadData (0, 9, 2, 1, 5, 2, null));
				tPList.Add (new PartsLoadData (0, 9, 3, 1, 5, 2, null));
				tPList.Add (new PartsLoadData (0, 9, 4, 1, 5, 0, new int[] {10, 10, 10}));
				
			} else {
				tPList.Add (new PartsLoadData (0, 2, 0, 1, 5, 0, null));
				tPList.Add (new PartsLoadData (0, 2, 1, 1, 5, 0, null));
				tPList.Add (new PartsLoadData (0, 10, 2, 1, 5, 0, null));
				tPList.Add (new PartsLoadData (0, 10, 3, 1, 0, 4, null));
				tPList.Add (new PartsLoadData (0, 10, 4, 1, 5, 0, new int[] {10, 10, 10}));
				
			}
			RobotLoadData tRobotLoadData = new RobotLoadData ();
			tRobotLoadData.id = i;
			tRobotLoadData.wear = 1000000;
			tRobotLoadData.playerId = 2006;
			
			tRobotLoadData.pList = tPList;
			tRobotLoadData.hirePlayerName = "aaaaaa";
			tRobotLoadData.hirePlayerLevel = 10;
			tRobotLoadData.hireGetMoney = 2000;
			tResInfoList.Add (tRobotLoadData);
		}
		// Uses the same loader as addRobotOtherPlayer, here with hire fields filled in.
		Player.Instance.loadDataRobotOtherPlayer (tResInfoList);
	}
	
	

	/**
     * 副本颜色
     * */
	public void addColor () {
		// Passes the four values 70, 0, 1 and 20 in this order to loadColorList.
		List<int> list = new List<int> ();

		list.Add (70);
		list.Add (0);
		list.Add (1);
		list.Add (20);
		Player.Instance.loadColorList (list);
		Player.Instance.colorDataManage.sameColorNum = 3;
		
	}
	
	
	

	/**
     * 初始化关卡数据
     * */
	public void initPointBoss () {
		
		// Sets money and expNum only on mission map key 0.
		PointManage pMgr = Player.Instance.pointManage;
		pMgr.getMissionMap () [0].money = 9;
		pMgr.getMissionMap () [0].expNum = 1;
		
		
		//初始化关卡
		for (int i = 21; i <= 30; i++) {
			pMgr.getPointData (i).level = 3;
			pMgr.getPointData (i).passLevel = 3;
		}

		for(int i=100;i<=111;i++){
			pMgr.getPointData (i).level =2;
			pMgr.getPointData (i).passLevel=1;
		}

		for(int i=200;i<=213;i++){
			pMgr.getPointData (i).level =2;
			pMgr.getPointData (i).passLevel=1;
		}

		for(int i=300;i<=315;i++){
			pMgr.getPointData (i).level =2;
			pMgr.getPointData (i).passLevel=1;
		}

		for(int i=400;i<=417;i++){
			pMgr.getPointData (i).level =2;
			pMgr.getPointData (i).passLevel=1;
		}

		for(int i=500;i<=519;i++){
			pMgr.getPointData (i).level =2;
			pMgr.getPointData (i).passLevel=1;
		}


		
		// Both lists are built with index 0 after the point data above has been set.
		Player.Instance.robotPlayer.initAtkList (0, 0);
		Player.Instance.pointManage.initBossRobotList (0);
		PveWarEndCont pveWarCont = Player.Instance.pveWarEndCont;
		//金币
		pveWarCont.money = 1000;
		pveWarCont.exp = 1000;
		
		// Replaced with a new list on each call, so earlier drop entries are discarded.
		pveWarCont.partsDataList = new List<PartsLoadData> ();
		pveWarCont.partsDataList.Add (new PartsLoadData (800, 15, 0, 1, 100, 0, null));
		pveWarCont.partsDataList.Add (new PartsLoadData (800, 2, 0, 1, 100, 0, null));
		pveWarCont.partsDataList.Add (new PartsLoadData (801, 3, 0, 2, 100, 3, null));
		pveWarCont.partsDataList.Add (new PartsLoadData (802, 4, 0, 1, 100, 0, null));
		pveWarCont.partsDataList.Add (new PartsLoadData (803, 5, 0, 1, 100, 2, null));
		
		// Point 21 is one of the points given level 3 in the first loop.
		Player.Instance.pvePointId = 21;
		
	}
	
	/// <summary>
	/// Fills pvpWarEnd; clearListDate runs before the lists are filled.
	/// </summary>
	public void initPvpWarEnd () {

		PvpWarEnd pvpEnd = Player.Instance.pvpWarEnd;
		pvpEnd.isSuccess = "default";
		pvpEnd.moneyNum = 10000;
		pvpEnd.cupNum = 10;
		pvpEnd.eggNum = 5;
		pvpEnd.playerRobotResidue = 2;
		pvpEnd.enemyRobotResidue = 0;
		pvpEnd.clearListDate ();
		
		// eggMoneyType becomes [0, 1, 1, 1, 1] and is paired by index with eggMoneyNum [100, 10,
		// 20, 30, 40].
		for (int i = 0; i < 5; i++) {
			if (i == 0) {
				pvpEnd.eggMoneyType.Add (0);
			} else {
				pvpEnd.eggMoneyType.Add (1);
			}
		}
		pvpEnd.eggMoneyNum.Add (100);
		pvpEnd.eggMoneyNum.Add (10);
		pvpEnd.eggMoneyNum.Add (20);
		pvpEnd.eggMoneyNum.Add (30);
		pvpEnd.eggMoneyNum.Add (40);
		
		PartsDadaManage pdm = Player.Instance.partsDadaManage;
		
		// Entries 0 and 4 are type 0 with partsIndex 0 and 4. Entry 1 is type 5, entry 2 is type 4
		// with 2000 money, and entry 3 is type 2 using mood "samename", the same name initMood
		// adds.
		for (int i = 0; i < 5; i++) {
			RewardData rData = new RewardData ();
			if (i == 1) {
				rData.type = 5;
				rData.samepId = 0;
				rData.samePNum = 1;
			} else if (i == 2) {
				rData.type = 4;
				rData.moneyNum = 2000;
			} else if (i == 3) {
				rData.type = 2;
				rData.moodName = "samename";
				rData.moodNum = 2;
			} else {
				rData.type = 0;
				rData.partsIndex = i;
			}
			
			pvpEnd.totalList.Add (rData);
		}
		
		
		// partsMap keys 0 and 4 match the partsIndex values of the type 0 entries above.
		// Dictionary.Add throws if a key repeats.
		pvpEnd.partsMap.Add (0, pdm.addPartsGame1 (0, 1, 1, 0, null));
		pvpEnd.partsMap.Add (1, pdm.addPartsGame1 (5, 1, 1, 0, null));
		pvpEnd.partsMap.Add (4, pdm.addPartsGame1 (0, 1, 1, 0, null));
		
	}
	
	
	//	老top
	
	void initHomeRecord () {
		// Sets a negative total cup count and adds two records: one with -100 cups and 0 robots
		// left, and one with 100 cups and 2 left.
		WarRecordManage wMgr = Player.Instance.warRecordManage;
		wMgr.totalCupNum = -100;
		WarRecord w = new WarRecord ();
		w.playerName = "bbbbbb";
		w.cup = -100;
		w.myRobotResidue = 0;

		WarRecord w1 = new WarRecord ();
		w1.playerName = "aaaaa";
		w1.cup = 100;
		w1.myRobotResidue = 2;
		
		wMgr.homeRecordList.Add (w);
		wMgr.homeRecordList.Add (w1);
	}
	
	//战斗掉落的寄存手
	void initRewardPartsData () {
		RewardPartsData myData = Player.Instance.rewardData;
		PartsDadaManage pdm = Player.Instance.partsDadaManage;
		
		// With two iterations, both entries take the last branch and get partsIndex 0 and 1, which
		// match the two partsMap keys added below.
		for (int i = 0; i < 2; i++) {
			RewardData rData = new RewardData ();
			if (i == 2) {
				rData.type = 4;
				rData.moneyNum = 2000;
			} else if (i == 3) {
				rData.type = 3;
				rData.bergId = 1;
			} else {
				rData.type = 0;
				rData.partsIndex = i;
			}
			
			myData.totalList.Add (rData);
		}
		
		// The part stored under key 0 gets gameId 100100 after addPartsGame1 returns it.
		Parts tempParts =pdm.addPartsGame1 (0, 20, 1, 0, null);
		tempParts.gameId = 100100;
		myData.partsMap.Add (0, tempParts);
		myData.partsMap.Add (1, pdm.addPartsGame1 (0, 1, 1, 0, null));
	}
	
	/// <summary>
	/// Adds two notices with ids 0 and 100 into noticeMap; ids must differ because Dictionary.Add
	/// throws on a duplicate key. It then builds the notice list, updates isShowNotify and appends
	/// six union invitations.
	/// </summary>
	private void initNotice () {
		for (int i = 0; i < 1; i++) {
			
			Notice tNotice = new Notice ();
			tNotice.id = i;
			tNotice.type = 5;
			tNotice.title = "aaaaaaa" + i;
			tNotice.cont = "bbbbbbbbbbbbbbbbbbbbbbbbbbbbbbbbbbbb"+i;
			tNotice.isNew = 1;
			tNotice.isReadClose = 0;
			tNotice.rawardCont = "gold_100;cash_10000;head_100_1;arm_100_1;body_100_1;weapon_100_1;exp_3_5;chip_wukong_5;berg_3_1;unpart_2_1;uncolor_1";
			// The type 5 notice is parsed with initCont, while the type 6 notice below uses
			// initCont6AndReward.
			tNotice.initCont();
			Player.Instance.noticeManage.noticeMap.Add (tNotice.id, tNotice);
		}

		for (int i = 0; i < 1; i++) {
			
			Notice tNotice = new Notice ();
			tNotice.id = i+100;
			tNotice.type = 6;
			tNotice.title = "title"+i;
			tNotice.cont = "1|1|2";
			tNotice.isNew = 1;
			tNotice.isReadClose = 0;
			tNotice.rawardCont = "gold_100000;cash_100;berg_1_1;berg_2_1;berg_100_1;berg_200_1";
			tNotice.initCont6AndReward();
			Player.Instance.noticeManage.noticeMap.Add (tNotice.id, tNotice);
		}
		
		// Runs only after both notices are in the map, so the list and the new-notice check see
		// both of them.
		Player.Instance.noticeManage.initNoticeList ();
		Player.Instance.isShowNotify = Player.Instance.noticeManage.isNewNotify ();
		
		// Adds invitations with unionId 0 to 5 to myunion.invList; existing entries stay in the
		// list.
		for (int i = 0; i < 6; i++) {
			UnionInv tInv = new UnionInv ();
			tInv.unionId = i;
			tInv.personName = "aa"+i;
			tInv.unionName = "bb"+i;
			Player.Instance.myunion.invList.Add(tInv);
			
		}
	}
	
	//初始化记录
	void initLogData () {
		
		// Adds one entry to defList, twelve to atkList and twelve to letList, all with playerId
		// 2001.
		LogRecordManage lmgr = Player.Instance.logManage;
		for (int i = 0; i < 1; i++) {
			
			LogRecord tLog0 = new LogRecord ();
			tLog0.type = 0;
			tLog0.playerId = 2001;
			tLog0.roleName = "aaa" + i;
			tLog0.warTime = 5000;
			tLog0.addMoney = 100;
			tLog0.addCup = 10;
			tLog0.cup = 1020;
			tLog0.isSuccess = false;
			tLog0.winNum = 0;
			tLog0.expNum =2;
			lmgr.defList.Add (tLog0);
			
		}
		
		for (int i = 0; i < 12; i++) {
			
			LogRecord tLog0 = new LogRecord ();
			tLog0.type = 1;
			tLog0.playerId = 2001;
			tLog0.roleName = "bbb" + i;
			tLog0.warTime = 5000;
			tLog0.addMoney = 0;
			tLog0.addCup = 0;
			tLog0.cup = 1020;
			tLog0.isSuccess = false;
			tLog0.winNum = 2;
			tLog0.expNum =0;
			lmgr.atkList.Add (tLog0);
			
		}
		
		for (int i = 0; i < 12; i++) {
			
			LogRecord tLog0 = new LogRecord ();
			tLog0.type = 2;
			tLog0.playerId = 2001;
			tLog0.roleName = "ccc" + i;
			tLog0.warTime = 5000;
			tLog0.addMoney = 100;
			tLog0.cup = 1020;
			lmgr.letList.Add (tLog0);
			
		}
		
	}
	
	/// <summary>
	/// Appends 50 friends that all share UId 100 and the same facebook id, then marks friends as
	/// loaded.
	/// </summary>
	private void initFriend () {
		for (int i = 0; i < 50; i++) {
			Friend tFriend = new Friend ();
			tFriend.name = "bbbbb" + i;
			tFriend.level = 1;
			tFriend.UId = 100;
			tFriend.isGive = true;
			tFriend.faceBookID = "aaaaaaaaa";
			
			Player.Instance.friendlist.Add (tFriend);
		}
		Player.Instance.facebook.isLoadFriend = true;
	}
	
	private void initGift () {
		
		List<GiftMessage> giftList = Player.Instance.giftManage.giftList;
		
		// roleid runs from 0 to 9, so each name is the generated "bbbbbbbb" + i string.
		for (int i = 0; i < 10; i++) {
			GiftMessage giftMsg = new GiftMessage ();
			
			giftMsg.id = i;
			giftMsg.second = 5000;
			giftMsg.roleid = i;
			giftMsg.name = "bbbbbbbb" + i;
			if (giftMsg.roleid == -100L) {
				giftMsg.name = Localization.instance.Get ("goveMent");
			}
			giftMsg.facebookId = "-1";
			giftMsg.contNum = 5;
			giftList.Add (giftMsg);
		}
	}
	
	private void initJob () {
		
		
		
		// Creates jobs 1, 2 and 3, all in state 1 with progress 0 of 3. Job 2 gets a longer reward
		// string than jobs 1 and 3.
		for (int i = 1; i < 4; i++) {
			Job tJob = new Job ();
			
			
			
			tJob.id = i;
			
			tJob.state =1;
			//0-不完整
			//1-未完成
			//2-已完成
			//3-已领取
			tJob.rewardRmb = 10;
			tJob.value = 0;
			tJob.complteValue = 3;
			
			if (i == 2) {
				tJob.rewardstr = "1_6_0_1_100_3_200_1_300_1";
			} else {
				tJob.rewardstr = "4_0_10";
			}
			
			tJob.cont = "Successfully rented out robots {0} time(s)(base level need to 15)";
			
			// init runs after rewardstr and cont are set and before addJop.
			tJob.init ();
			
			Player.Instance.jobManage.addJop (tJob);
		}
	
	
		
		// Adds 12000 to the current real time and truncates it to int; for example, 5.7 seconds
		// after start gives 12005.
		Player.Instance.jobManage.reLoadSecond = (int)(Time.realtimeSinceStartup + 12000);
	}
	
	
	void initGoodsList () {
		//未购买表（现价 ，倍数）
		int[] itemslist = {0,500, 1200, 2500, 6500};
		int[] count = {0, 500, 1000, 2000, 5000, 10000};
		GameSetting.BuyRMBState = false;
		// A new dictionary replaces the previous goodsList; IDs stay unique because Add throws on
		// a repeat.
		Player.Instance.goodsList = new Dictionary<string, GoodsData> ();
		
		
		{
			GoodsData data;
			for(int i=1;i<5;i++){
				data = new GoodsData();
				data.ID = "ruletest50gold"+i;
				data.price=(int)count[i];
				data.text =string.Empty;
				data.name="gold";
				data.img="mill"+(3+i);
				// For i = 1 this builds "gold:500" and splits on commas, giving a one-element
				// array with price 500 and image "mill4".
				data.goodsData =("gold:"+itemslist[i]).Split(new char[]{','});
				Player.Instance.goodsList.Add(data.ID,data);
			}
			
		}
		UnityEngine.Debug.Log(Player.Instance.goodsList.Count+"     bbb");
	}
	
	
	void initSecretGoodsList () {
		
		
		
		SecretMill.isSecretMill = 1;
		// Sets the secret mill time 20 seconds past the current real time.
		SecretMill.secretMillTime = Time.realtimeSinceStartup+20;
		//是否显示
		Player.Instance.isShowNotify = 0;
		Player.Instance.secretGoodsList = new List<SecretGoodsData>();
		
		SecretGoodsData data = null;
		// Adds five secret goods: three identical weapon entries, then one cash entry and one exp
		// entry, all priced 1000.
		for(int i=0;i<3;i++){
			data = new SecretGoodsData();
			data.ID= 32234324;
			data.price=1000;
			data.goodsData = new string[]{"part_weapon_126"};
			Player.Instance.secretGoodsList.Add(data);
		}
		
		for(int i=0;i<1;i++){
			data = new SecretGoodsData();
			data.ID= 43245;
			data.price=1000;
			data.goodsData = new string[]{"cash_5555"};
			Player.Instance.secretGoodsList.Add(data);
		}
		
		for(int i=0;i<1;i++){
			data = new SecretGoodsData();
			data.ID= 553532;
			data.price=1000;
			data.goodsData = new string[]{"exp_100"};
			Player.Instance.secretGoodsList.Add(data);
		}
		
		
		UnityEngine.Debug.Log(Player.Instance.goodsList.Count+"     bbb");
	}
	
	
	void initPromotion () {
		
		Player.Instance.promotionManage.isShowMonthCard = false;

		// Builds a month card with price 990, 30 gold per day and 50 days, and stores it on
		// promotionManage.
		MonthCardData _data = new MonthCardData ();
		_data.ID = "monthcard";
		_data.name = "monthcard";
		_data.price = 990;
		_data.text = "text";
		_data.img = "monthcard";
		_data.goodsData = "month:123";
		_data.goldEveryDay = 30;
		_data.dayNum = 50;
		
		Player.Instance.promotionManage.monthCardData = _data;
	}
	
	void initRank () {
		
		// rankMap[0] gets 25 rows with record equal to i, except rows 0 to 3, which are all set to
		// 1000. Row 2 uses uid 2001, the uid addRobotPlayer assigns to the player.
		for (int i = 0; i < 25; i++) {
			RankData rData = new RankData ();
			rData.name = "11111111111111";
			rData.playerUID = i;
			rData.record = i;
			if (i <= 3) {
				rData.record = 1000;
			}
			
			if (i == 2) {
				rData.playerUID  = 2001;
				Player.Instance.gameLeague.myNum = 3;
			}
			rData.weaponType = 1;
			//1,新手排行,机加
			//2,pro排行,UOD
			//3,评级排行,Uc
			Player.Instance.gameRank.rankMap [0].list.Add (rData);
		}
		
		for (int i = 0; i < 0; i++) {
			RankData rData = new RankData ();
			rData.name = "2222222";
			rData.playerUID = i;
			rData.record = i;
			rData.weaponType = 2;
			Player.Instance.gameRank.rankMap [1].list.Add (rData);
		}
		
		
		// rankMap[2] gets two rows and rankMap[3] gets five rows with uid 100. rankMap must
		// therefore hold at least four entries.
		for (int i = 0; i < 2; i++) {
			RankData rData = new RankData ();
			rData.name = "333333333";
			rData.playerUID = i;
			rData.record = i;
			rData.weaponType = 2;
			Player.Instance.gameRank.rankMap [2].list.Add (rData);
		}

		for (int i = 0; i < 5; i++) {
			RankData rData = new RankData ();
			rData.name = "4444444";
			rData.playerUID = 100;
			rData.record = i;
			rData.weaponType = 2;
			Player.Instance.gameRank.rankMap [3].list.Add (rData);
		}
		
	}
	
	public void initSpareRobot () {
		
		// Creates 30 spare robots with ids 0 to 29 from empty part lists, fills each with
		// addEmptyParts, and registers it under its index.
		for (int i = 0; i < 30; i++) {
			if (i < 20) {
				
				
				List<PartsLoadData> tPList = new List<PartsLoadData> ();
				RobotLoadData tRobotLoadData = new RobotLoadData ();
				tRobotLoadData.id = i;
				
				tRobotLoadData.playerId = 2001;
				
				tRobotLoadData.pList = tPList;
				
				tRobotLoadData.pList = tPList;
				Robot tRobot = Player.Instance.robotPlayer.creatRobot (tRobotLoadData);
				tRobot.addEmptyParts ();
				Player.Instance.robotPlayer.loadSpareRobotMap (i, tRobot);
			} else {
				RobotLoadData tRobotLoadData = new RobotLoadData ();
				tRobotLoadData.id = i;
				tRobotLoadData.playerId = 2001;
				
				List<PartsLoadData> tPList = new List<PartsLoadData> ();
				tRobotLoadData.pList = tPList;
				Robot tRobot = Player.Instance.robotPlayer.creatRobot (tRobotLoadData);
				tRobot.addEmptyParts ();
				Player.Instance.robotPlayer.loadSpareRobotMap (i, tRobot);
			}
			
		}
		
		// Reads robots 0 and 1 back through spareRobotList. Robot 0 is marked hired with a name,
		// level, time and 200 money; robot 1 gets 1000 hire money.
		Robot tRobot1 = Player.Instance.robotPlayer.spareRobotList [0];
		tRobot1.hireGetMoney = 200;
		tRobot1.hirePlayerName = "rrrrcccc";
		tRobot1.hirePlayerLevel = 20;
		
		tRobot1.hireTime = 10;
		tRobot1.isHire = true;
		Player.Instance.robotPlayer.spareRobotList [1].hireGetMoney = 1000;
		
		Storage.rentedRobotNum = 2;
		Storage.rentedRobotTotal = 3;
	}
	
	
	void initIllustrationsManager () {
		// Replaces the illustrations dictionary before adding 30 robots, and sets an eleven-value
		// bonus table.
		IllustrationsManager.instance.totalParts = 750;
		IllustrationsManager.instance.list = new Dictionary<string, IllustrationsManager.IllustrationsRobot> ();
		
		IllustrationsManager.instance.bonus = new short[]{10, 20, 50, 80, 100, 50, 50, 50, 50, 50, 200};

		for (int i = 0; i < 30; i++) {
			
			int[] partsIds = new int[5];
			//Level		short[5]	5个parts的级别	平均略高于机器人等级	0-31	5
			byte[] partsLevels = new byte[5]{
				15, 15, 0, 31, 31
			};
			
			short bonus = 0;
			
			for (int j = 0; j < 5; j++) {
				
				// partsIds[j] = i + j * 30, so robot 2 gets {2, 32, 62, 92, 122}. The 30 robots
				// together cover ids 0 to 149 once each.
				partsIds [j] = i + j * 30;
			}
			
			
			
			// Every robot gets the same level array and a bonus of 0.
			IllustrationsManager.instance.CreateIllustrationsRobot (partsIds, partsLevels, bonus, i);
		}
	}
	
	void initBerg () {
		// Adds six berg entries, given as a first value and a second value, for example 4 with 200
		// and 301 with 8.
		Player.Instance.bergGame.addBerg (4, 200);
		Player.Instance.bergGame.addBerg (100, 5);
		Player.Instance.bergGame.addBerg (101, 1);
		Player.Instance.bergGame.addBerg (103, 1);
		
		Player.Instance.bergGame.addBerg (301, 8);
		Player.Instance.bergGame.addBerg (201, 2);
		
	}
	
	void initMood () {
		// This mood name matches the type 2 reward built in initPvpWarEnd.
		Player.Instance.moodGame.addMood ("samename", 100);
	}
	
	
	//你是机长
	void initUnion () {
		
		// Builds the player's own union. Member 0 takes Player.Instance.uid, so addRobotPlayer
		// must run first. The other members get gameIds 1001 and 1002.
		Player.Instance.myunion.myUnion = new Union ();
		Union tUnion = Player.Instance.myunion.myUnion;
		tUnion.id = 1;
		tUnion.name = "aa";
		tUnion.money = 10000000;
		tUnion.exp = 10000000;
		tUnion.notice = "aaaaaaaaaa";
		tUnion.unionIcon = "icon12|icon22|icon32";
		
		Player.Instance.myunion.tgTime = 2800;
		
		Dictionary<long,UnionPerson> tempMap = new Dictionary<long, UnionPerson> ();
		for (int i = 0; i < 3; i++) {
			if (i == 0) {
				UnionPerson	p = new UnionPerson ();
				p.gameId = Player.Instance.uid;
				p.name = "gallavex";
				// Each member's fractionList is cleared and then given three values of 200.
				p.fractionList.Clear ();
				for (int j=0; j<3; j++) {
					p.fractionList.Add (200);
				}
				p.unionScord = 100;
				p.job = 3;
				p.homeLevel = i + 10;
				tempMap.Add (p.gameId, p);
			} else {
				UnionPerson tInv3 = new UnionPerson ();
				tInv3.gameId = (i + 1000);
				tInv3.name = "aa" + i;
				tInv3.fractionList.Clear ();
				for (int j=0; j<3; j++) {
					tInv3.fractionList.Add (200);
				}
				tInv3.unionScord = 100;
				if (i == 1) {
					tInv3.job = 1;
				} else {
					tInv3.job = 1;
				}
				
				tInv3.homeLevel = i + 10;
				tempMap.Add (tInv3.gameId, tInv3);
			}
		}
		
		
		// initPerson receives the map after all three members are added.
		tUnion.initPerson (tempMap);
		
		List<RobotLoadData> tempList = new List<RobotLoadData> ();
		// Union robots use playerId -1000. Robot i gets part codes i + 36, three of i + 6, and i +
		// 1, so robot 0 gets 36, 6, 6, 6, 1 and robot 4 gets 40, 10, 10, 10, 5.
		for (int i = 0; i < 5; i++) {
			RobotLoadData tRobotLoadData = new RobotLoadData ();
			
			tRobotLoadData.playerId = -1000;
			tRobotLoadData.id = i;

			List<PartsLoadData> tPList = new List<PartsLoadData> ();
			
			tPList.Add (new PartsLoadData (0, (short)(i + 36), 0, 1, 5, 2, null));
			tPList.Add (new PartsLoadData (0, (short)(i + 6), 1, 1, 5, 2, null));
			tPList.Add (new PartsLoadData (0, (short)(i + 6), 2, 1, 5, 2, null));
			tPList.Add (new PartsLoadData (0, (short)(i + 6), 3, 1, 5, 2, null));
			tPList.Add (new PartsLoadData (0, (short)(i + 1), 4, 1, 5, 0, new int[] {10, 10, 10}));
			
			tRobotLoadData.pList = tPList;
			
			tempList.Add (tRobotLoadData);
		}
		
		Player.Instance.robotPlayer.loadData (tUnion.robotList, tempList, 2);


		List<PartsLoadData> tPList1 = new List<PartsLoadData> ();
		List<PartsLoadData> tPList2 = new List<PartsLoadData> ();
		List<int> colorList = new List<int> ();
		for (int i = 0; i < 5; i++) {
			tPList1.Add (new PartsLoadData ((500 + i), (short)(95 + i), 0, 30, 100, 0, null));
		}
		for (int i = 0; i < 5; i++) {
			tPList1.Add (new PartsLoadData ((700 + i), (short)(130 + i), 1, 1, 100, 0, null));
		}

		for (int i = 0; i < 2; i++) {
			PartsLoadData pd2 = new PartsLoadData ();
			pd2.id = (short)i;
			pd2.type = 5;
			pd2.level = 1;
			pd2.partNum = 2;
			tPList2.Add (pd2);
		}

		// Ten entries of 1, copied into tUnion.colorList by index below, so colorList must hold at
		// least ten entries.
		for (int i = 0, n = 10; i < n; i++) {
			colorList.Add (1);
		}

		// init runs before the part loads and the color loop, which read tUnion.unionParts and
		// tUnion.colorList.
		tUnion.init ();
		Player.Instance.loadDataPartsPlayer2 (tUnion.unionParts, tPList1, null, null);
		Player.Instance.loadDataPartsPlayer2 (tUnion.unionParts, tPList2, null, null);


		for (int i = 0; i < colorList.Count; i++) {
			tUnion.colorList [i].num = colorList [i];
		}
		
		string mName = "pirate";
		int moodNum = 100;
		tUnion.unionMood.addMood (mName, moodNum);
		
		
		
		
		UnionTalk ut = new UnionTalk ();
		ut.talkType = 4;
		ut.name = "aaaaaaaaaaa";
		ut.partType = 2;
		ut.partId = 2;
		ut.talkcont = "+200";
		Player.Instance.myunion.unionTalkList.Add (ut);
		
		UnionTalk ut1 = new UnionTalk ();
		ut1.talkType = 1;
		ut1.name = "bbbbbbbbbbbbbbbb";
		ut1.partType = 4;
		ut1.partId = 2;
		Player.Instance.myunion.unionTalkList.Add (ut1);
		
		
		// Logic.isUnion is set before the first union robot is selected.
		Logic.isUnion = 1;
		Player.Instance.robotPlayer.setSelectUnionRobot (0);
		
		
		//		赋值 “电力记录”
		Player.Instance.myunion.electricList.Clear ();
		for (int i = 0; i < 12; i++) {
			Electric tElectric = new Electric ();
			tElectric.id = i;
			tElectric.playerName = "aa" + i;
			tElectric.num = 5;
			Player.Instance.myunion.electricList.Add (tElectric);
		}
		
	}
	
	//你不是机长 只能看看
	void initOtherUnion () {
		// Builds a second union with five members, gameIds 1000 to 1004. Member 0 gets job 4 and
		// the rest get job 1.
		Player.Instance.myunion.myOther = new Union ();
		Union tUnion = Player.Instance.myunion.myOther;
		tUnion.id = 2;
		tUnion.name = "bb";
		tUnion.money = 1000000;
		tUnion.notice = "aaaaaaaaaa";
		tUnion.unionIcon = "icon12|icon22|icon32";

		Dictionary<long,UnionPerson> tempMap1 = new Dictionary<long,UnionPerson> ();
		for (int i = 0; i < 5; i++) {
			UnionPerson	p = new UnionPerson ();
			p.gameId = 1000 + i;
			p.name = "gallavex" + i;
			p.fractionList.Clear ();
			for (int j=0; j<3; j++) {
				p.fractionList.Add (200);
			}
			p.unionScord = 100;
			if (i == 0) {
				p.job = 4;
			} else {
				p.job = 1;
			}
			tempMap1.Add (p.gameId, p);
		}

		tUnion.initPerson (tempMap1);
	}

	//教学代码。增加临时心跳事件
	public void addEvent () {
		// Appends one heart event to the shared list and records an end time five seconds from
		// now.
		HeartEvent tHeart= new HeartEvent ();
		tHeart.type = 1;
		tHeart.id = 2;
		tHeart.v = 30;
		Player.Instance.heartEvenlist.Add (tHeart);
			endTime = Time.time + 5;
	}

	public void initLGift() {
		// Login gifts 1 to 5 use partType 0 to 4. Gift 1 has state 1; gifts 2 to 5 have state 3
		// and openTime 10000.
		for (int i=0; i<5; i++) {
			LoginGift gift = new LoginGift();
			gift.id = i+1;
			gift.partId = 0;
			gift.partType = i;
			gift.money = 10000000;
			gift.rmb = 0;
			if(i ==0){
				gift.state = 1;
			}else{
				gift.openTime = 10000;
				gift.state = 3;
			}
			gift.initPart();
			Player.Instance.LGiftGame.addMap(gift);
		}
		// Gift 6 uses -1 for partId and partType and also gives 1000 rmb.
		LoginGift tempGift = new LoginGift();
		tempGift.id =6;
		tempGift.partId =-1;
		tempGift.partType = -1;
		tempGift.money =100000;
		tempGift.rmb=1000;
		tempGift.state = 3;
		tempGift.openTime = 10000;
		tempGift.initPart();
		Player.Instance.LGiftGame.addMap(tempGift);
		// initList runs only after all six gifts have been added with addMap.
		Player.Instance.LGiftGame.initList();
	}
	
}
