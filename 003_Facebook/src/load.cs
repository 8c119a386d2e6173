/*
 * Drives the loading screen as a state machine that takes one step per frame. Static init picks
 * levelName and resets count. Start frees the previous fight background, singletons and asset
 * bundle. LateUpdate then calls load once per frame to move count through that scene's steps, and
 * it holds off while isSendMessage is set. Once a step sets isLoad, the next frame starts the
 * async scene load and parks count at 10000.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class Load:MonoBehaviour{

	public static string levelName="load";
	public static int renewType=0;//0登录 1 重连 2切换账号
	public AsyncOperation async;
	public UILabel fightMessage;
	public GameObject UI;
	public float progress;
	/// <summary>
	/// Step index of the current sequence; 10000 marks that the async scene load has begun.
	/// </summary>
	public static int count=0;
	private bool isLoading;
	public GameObject normalLoad;
	public LoadingBar loadingBar;
	private GameObject partsRoot;
	public GameObject partsRootPrefab;
	private float maxCount=8;//最大进度
	private static bool isLoad = true;
	/// <summary>
	/// Set when a step sends a server request; while set, LateUpdate skips load, and in this class
	/// only init clears it.
	/// </summary>
	public static bool isSendMessage=false;
	public static bool isHomeLoad = false;
	public static bool isPveLoad=false;
	
	/// <summary>
	/// Runs before any step, dropping the previous fight background, bundle and fight singletons
	/// and freeing unused assets; the fight message label shows only in test mode.
	/// </summary>
	void Start(){
		AudioManager.ClearLoopSounds();
		Time.timeScale=1;
		TotalLogic.isReturnHome=false;
		CloseManager.stackClear();
		startTime = Time.time;
		async = null;
		TeacherData.screen = "load";
		MyUnion.isStartSendTalk=false;
		if(!TeacherData.screen.Equals("assemble")){
			Home.isrobotUP=false;
		}
		if(GameResources.background!=null){
			GameObject.DestroyImmediate(GameResources.background,true);
			GameResources.background = null;
		}
		FightSceneManager.instance = null;
		EffectManager.instance = null;
		CameraMoveNew.instance = null;
		FightTeach.instance = null;
		if(GameResources.www!=null && GameResources.www.assetBundle!=null)
		{
			GameResources.www.assetBundle.Unload (true);
		}
		GameTool.GC();
		TeacherData.screen = "load";
		UnionWarMap.map = null;
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
		if(GameSetting.isTest){
			fightMessage.gameObject.SetActive(true);
		}else{
			fightMessage.gameObject.SetActive(false);
		}
		loadingBar.ShowLightBar(false);
	}

	void LateUpdate(){
		// After init, blocks all other work until the parts loader finishes or 60 s pass, then
		// clears its parts and bundles and restarts the timer.
		if(waitPartsLoad){
			if(!PartSkinLoader.instance.AllPartsLoaded && GameState.GetTimePass(startTime)<60){	//wait
				return;
			}
			waitPartsLoad = false;
			PartSkinLoader.instance.AllClear ();
			PartSkinLoader.instance.clearAssetBundle();
			Resources.UnloadUnusedAssets();
			System.GC.Collect();
			startTime = Time.time;
		}
		// Back key closes the quit prompt if it is open; otherwise it opens the prompt only when
		// CloseManager's count is zero.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (TotalLogic.isQuitOpen) {
				GameObject temp = GameObject.Find ("netTotalLogic");
				temp.SendMessage ("closeQuitTish");
			} else {
				if(CloseManager.getStaticCont() == 0){
					int wubianju = 0;
					GameObject temp = GameObject.Find ("netTotalLogic");
					temp.SendMessage ("openQuitTish", wubianju);
				}
			}
		}
		//try loading again
		if(count<5 && GameState.GetTimePass(startTime)>30.0f && levelName=="FightScene"){
			// Retry: a fight load still in steps 0–4 after 30 s drops its background and bundle,
			// calls init so count is 0 again, and reruns Start, so this can repeat every 30 s.
			if(GameResources.background!=null){
				GameObject.DestroyImmediate(GameResources.background,true);
				GameResources.background = null;
			}
			if(GameResources.www!=null && GameResources.www.assetBundle!=null)
			{
				GameResources.www.assetBundle.Unload (true);
				GameResources.www.Dispose();
				GameResources.www = null;
			}
			PartSkinLoader.instance.AllClear();
			init(levelName,false);
			// Cleared right after init set it, so the retry does not wait on the loader it just
			// cleared.
			waitPartsLoad = false;
			Start();
			return;
		}
		//显示进度
		if(normalLoad.activeSelf){
			//显示新的进度计算方法
			if(isLoading){
				// Once the scene load starts, the bar jumps to 0.6 plus half the async progress,
				// then adds half of it each frame; async 0.4 gives 0.8, then 1.0 after the clamp.
				if(async!=null){
					if(progress<=0.6f){
						progress = 0.6f+async.progress/2.0f;
					}else{
						progress = progress+async.progress/2.0f;
					}
				}
			}else{
				// Steps fill the first 60%: count 4 of maxCount 8 gives 0.3.
				progress = ((float)count)/maxCount*0.6F;
			}
			if(progress>1.0){
				progress=1.0F;
			}
			loadingBar.UpdateProcess(progress,1.0F);
		}
		// With no network error, either starts the scene load once isLoad is set or runs one step,
		// unless a request is pending.
		if(NetError.netError==0 && count !=10000){
			if(isLoad){
				renewType = 0;
				StartCoroutine(loadScene());
				isLoad=false;
				count=10000;
			}else if(!isSendMessage){
				load();
			}
		}	
	}
	IEnumerator loadScene(){
		async = Application.LoadLevelAsync (levelName);
		isLoading = true;
		yield return async;
	}
	
	/// <summary>
	/// Each call runs one step, which advances count, sends a request and sets isSendMessage, waits
	/// on a loader flag, or sets isLoad.
	/// </summary>
	private void load(){
		if(levelName.Equals("FightScene")){
			//预加载背景,角色,npcs
			if(count==0){
				LoadFightBackground();
				count=1;
			}else if(count==1){
				if(GameSetting.isTest && GameResources.www!=null){
					fightMessage.text = Localization.instance.Get("fightMessageBackground")+"  "+ (int)(GameResources.www.progress*100) +"%";
				}
				if(GameResources.backgroundLoaded){
					count=2;
				}
			}else if(count==2){
				CreatePartRoot();
				foreach(Robot robot in Player.Instance.robotPlayer.atklist){
					CreateParts(robot);
				}
				count=3;
			}else if(count==3){
				if(GameSetting.isTest){
					// Test text shows (loadRequestIndex - loadedIndex + 1)/(loadRequestIndex + 1);
					// indexes 9 and 3 give 7/10.
					fightMessage.text = Localization.instance.Get("fightMessagePlayer")+"  "+
						(PartSkinLoader.instance.loadRequestIndex-PartSkinLoader.instance.loadedIndex+1)+"/"+ (PartSkinLoader.instance.loadRequestIndex+1);
				}
				if(PartSkinLoader.instance.AllPartsLoaded){
					count=4;
					// A mode with no case here queues no opponent parts.
					switch(GameState.fightMode){
					case GameState.FightMode.PVP:
						foreach(Robot robot in Player.Instance.robotOtherPlayer.atklist){
							CreateParts(robot);
						}
						break;
					case GameState.FightMode.PVE:case GameState.FightMode.PVM:case GameState.FightMode.PV2:case GameState.FightMode.ACTIVITY_CHIP:case GameState.FightMode.FIRST_TEACH:
						foreach(Robot robot in Player.Instance.pointManage.getBossRobotList()){
							CreateParts(robot);
						}
						break;
					case GameState.FightMode.ACTIVITY_CRYSTAL:
						CreateParts(CrystalManager.bossRobot);
						break;
					case GameState.FightMode.ACTIVITY_MONEY:
						case GameState.FightMode.ACTIVITY_EXP:
						CreateParts(TreasureLandManager.bossRobot);
						break;
					case GameState.FightMode.UNION_WAR_PVE:
						CreateParts(GameUnionWarManager.instance.bossRobot);
						break;
					case GameState.FightMode.UNION_WAR_PVP:
						foreach(Robot robot in Player.Instance.robotOtherPlayer.atklist){
							CreateParts(robot);
						}
						break;
					}	
				}
			}else if(count==4){
				if(GameSetting.isTest){
					fightMessage.text = Localization.instance.Get("fightMessageNpc")+
						"  "+(PartSkinLoader.instance.loadRequestIndex-PartSkinLoader.instance.loadedIndex+1)+"/"+(PartSkinLoader.instance.loadRequestIndex+1);
				}
				if(PartSkinLoader.instance.AllPartsLoaded){		
					count=5;
				}
			}else if(count==5){
				count=6;
			}else{
				// The scene loaded is the background name, including any ld suffix.
				levelName=GameResources.backgroundName;
				isLoad=true;
			}
		}else{
			// Online: each scene name has its own steps; several request steps leave count
			// unchanged here.
			if(BeelzebubRpcClient.getIsNet()){
				if(levelName.Equals("otherPlayer")||levelName.Equals("otherPlayerNoon")||levelName.Equals("otherPlayerNight")){
					if(count==0){
						// count moves with the request, so once stepping resumes, count 1 finishes
						// with renewType back at 0.
						isSendMessage=true;
						count=1;
						if(OtherPlayer.isWar){																	//查看好友
							HomeMessage.INSTANCE.SendOtherPlayer(renewType);
						}else{																				//查看对手
							HomeMessage.INSTANCE.SendLookOtherPlayer();
						}
					}else if(count==1){
						isLoad=true;
						renewType = 0;
					}	
				}else if(levelName.Equals("home")||levelName.Equals("homeNoon")||levelName.Equals("homeNight")){
					if(count == 0){
							// Asks for a new robot once when coming from PVE with under 3 robots;
							// clearing isPveLoad stops a repeat.
							if(isPveLoad && Player.Instance.robotPlayer.robotlist.Count<3){
								isSendMessage=true;
								isPveLoad = false;
								FriendMessage.INSTANCE.SendNewRobot();
							}else{
								count=1;
							}
					}else if(count==1){
						List<Job> list = Player.Instance.jobManage.getJobList();
						if(Player.Instance.levelHome==11&&list.Count==0){
							isSendMessage=true;
							DownloadMessage.INSTANCE.SendDownLoadJob();
						}else{
							count=2;
						}
					}else if(count == 2){
						if(Player.Instance.levelHome >= Player.Instance.openLGiftNeedLevel 
							&& Player.Instance.LGiftGame.getLGiftList().Count == 0){
							isSendMessage=true;
							DownloadMessage.INSTANCE.SendDownGift();
						}else{
							count=3;
						}
					}else if(count==3){																			//部件加载
						count=4;
						startTime = Time.time;
						PartSkinLoader.instance.LoadRobotParts();
					}else if(count==4){
						if(PartSkinLoader.instance.AllPartsLoaded){
							count=5;
						}else if(count==4 && GameState.GetTimePass(startTime)>=15.0f){
							startTime = Time.time;
							PartSkinLoader.instance.AllClear();
							PartSkinLoader.instance.clearAssetBundleAll();
							count=5;
						}
					}else if(count==5){
						// Final home step: completes achievements, builds the robot map, sets
						// isLoad, and sends the league request, plus a chat request for a union
						// member without a pending tip.
						Player.Instance.achieveGame.completeAchieve();
						PartSkinLoader.instance.initPlayerRobotMap();
						isLoad=true;
						HomeMessage.INSTANCE.sendGetLeagueShow();
						if(Player.Instance.myunion.myUnion!=null&&! Home.isUnionTip){//进家加载聊天消息
							UnionMessage.INSTANCE.sendTips(Player.Instance.myunion.talkindex);
						}
					}
				}else if(levelName.Equals("storage")){
					if(count==0){
						isSendMessage=true;
						HireMessage.INSTANCE.SendHireCont();
					}else if(count==1){
						isLoad=true;
					}
				}else if(levelName.Equals("showRobot")){
					if(count==0){
						isSendMessage=true;
						UnionMessage.INSTANCE.sendLoadShow();
					}else if(count==1){
						isLoad=true;
					}
				}else if(levelName.Equals("unionWar")){
					if(count==0){
						isSendMessage=true;
						UnionWarMessage.INSTANCE.GetFieldState();
					}else if(count==1){
						isLoad=true;
					}
				}else if(levelName.Equals("PartRewardGame")){
					if(count==0){
						count=1;
					}else if(count==1){
						isLoad=true;
					}
				}else if(levelName.Equals("let")){
					if(count==0){
						isSendMessage=true;
						HireMessage.INSTANCE.SendLetCont(0);
					}else if(count==1){
						// An empty opponent robot list turns this into a PVE fight; levelName and
						// count are reset so later frames run the FightScene steps.
						if(Player.Instance.robotOtherPlayer.robotlist.Count==0){//挑战
							levelName="FightScene";
							count=0;
							UITool.inFight(false,null,GameState.FightMode.PVE);
							isLoad=false;
						}else{
							isLoad=true;
						}
					}
				}else if(levelName.Equals("assemble")){
					if(count==0){
						isLoad=true;
					}else{
						isLoad=true;
					}
				}else if(levelName.Equals("gameactivity")){
					// Counts 0, 1 and 2 each send one request without changing count; any count
					// above 2 loads the scene.
					if(count==0){
						Player.Instance.gameActivityManage.clearGameActivityList();
						isSendMessage=true;
						MissionMessage.INSTANCE.TreasrueMission(0);
					}else if(count==1){
						isSendMessage=true;
						MissionMessage.INSTANCE.TreasrueMission(1);
					}else if(count==2){
						isSendMessage=true;
						MissionMessage.INSTANCE.ChipsChoiced(0);
					}
					else{
						isLoad=true;
					}
				}else if(levelName .Equals("gameguild")){
					if(count==0){
						count=1;
						if(Player.Instance.myunion.myUnion!=null){
							isSendMessage=true;
							Player.Instance.myunion.unionTalkList.Clear();
							UnionMessage.INSTANCE.sendInUnion();
						}
						
					}else if(count==1){
						isLoad=true;
						Player.Instance.myunion.deleteTimeOutRed();
						Home.isUnionTip = false;
					}
				}else{
					isLoad=true;
				}
			}else{
				// Offline, only home has steps of its own; every other scene sets isLoad at once.
				if(levelName.Equals("home")||levelName.Equals("homeNoon")||levelName.Equals("homeNight")){
					// Offline branch: once the robot parts are loaded it goes on to count 3.
					if(count==0){													//演示
						count=1;
						PartSkinLoader.instance.LoadRobotParts();
					}else if(count==1){
						if(PartSkinLoader.instance.isRobotAllLoad()){
							count=3;
						}
					}else if(count==3){												
						Player.Instance.achieveGame.completeAchieve();
						PartSkinLoader.instance.initPlayerRobotMap();
						isLoad=true;
					}
				}else if(levelName.Equals("let")){
					if(count==0){
						isLoad=true;
					}
				}else if(levelName.Equals("otherPlayer")||levelName.Equals("otherPlayerNoon")||levelName.Equals("otherPlayerNight")){
					if(count == 0){
						AudioManager.PlayMusic("Music0_baolei-03");				//演示
						isLoad=true;
					}
				}else if(levelName.Equals("assemble")){
					isLoad=true;
				}else if(levelName.Equals("gameguild")){
					isLoad=true;
					Player.Instance.myunion.deleteTimeOutRed();
				}else{
					isLoad=true;
				}
			}
		}
	}
	
	/// <summary>
	/// Picks levelName, resets count, isSendMessage and isLoad, and sets waitPartsLoad; myIsLoad
	/// true skips every step, so the scene load starts once the wait ends.
	/// </summary>
	public static void init(string name,bool myIsLoad = false){
		waitPartsLoad = true;
		UITool.isScreenStartOk = false;
		// Hours 5–9, or home level below 8, give home with screenTime 0; any other hour gives
		// homeNoon with 1, as for hour 22 at level 10.
		if(name.Equals("home")){
			DateTime d=DateTime.Now;
			int t=d.Hour;
			if((t>=5&&t<10) || Player.Instance.levelHome<8){
				levelName="home";
				HomeRobotManager.screenTime = 0;
			}else if(t>=10&&t<20){
				levelName="homeNoon";
				HomeRobotManager.screenTime = 1;
			}else{
				levelName="homeNoon";
				HomeRobotManager.screenTime = 1;
			}
		}else if(name.Equals("otherPlayer")){
			if(OtherPlayer.isWar){
				// Friend visits pick a variant at random; otherwise hours 5–9 give night, 10–19
				// day, others noon.
				int n = new System.Random().Next()%3;
				if(n==0){
					levelName="otherPlayer";
					HomeRobotManager.screenTime = 0;
				}else if(n==1){
					levelName="otherPlayerNoon";
					HomeRobotManager.screenTime = 1;
				}else{
					levelName="otherPlayerNight";
					HomeRobotManager.screenTime = 2;
				}
			}else{
				DateTime d=DateTime.Now;
				int t=d.Hour;
				if(t>=5&&t<10){
					levelName="otherPlayerNight";
					HomeRobotManager.screenTime = 2;
				}else if(t>=10&&t<20){
					levelName="otherPlayer";
					HomeRobotManager.screenTime = 0;
				}else{
					levelName="otherPlayerNoon";
					HomeRobotManager.screenTime = 1;
				}
			}
		}else{
			levelName=name;
		}
		isLoad=myIsLoad;
		count=0;
		myLoadCount = 0;
		isSendMessage=false;
		if(name.Equals("PartRewardGame")){
			TeacherData.isRewardOver = false;
		}
	}
	
	/// <summary>
	/// Picks the fight background by mode, applies the test override, and stores the music name
	/// before the ld suffix, so the music keeps the base name.
	/// </summary>
	void LoadFightBackground(){
		switch(GameState.fightMode){
			case GameState.FightMode.PVP:
				GameResources.backgroundName = Player.Instance.otherData.bjName;
				break;
			case GameState.FightMode.PVE:case GameState.FightMode.PVM:case GameState.FightMode.PV2:case GameState.FightMode.FIRST_TEACH:
				PointData p = Player.Instance.pointManage.getPointData(Player.Instance.pvePointId);
				// From pass level 3, a random field for the mission supplies background and fight
				// effects; otherwise the point's bjname is used, or vo when it is null.
				if(p.passLevel>=3){
					FieldEffectType field = Player.Instance.pointManage.getRandomField(p.mission);
					GameResources.backgroundName = field.bjName;
					GameState.fightEffects = field.fieldEffect;
				}else if(Player.Instance.pointManage.getPointData(Player.Instance.pvePointId).bjname==null){
					GameResources.backgroundName = "vo";
				}else{
					GameResources.backgroundName =Player.Instance.pointManage.getPointData(Player.Instance.pvePointId).bjname;
				}
				break;
			case GameState.FightMode.ACTIVITY_CHIP:
				GameResources.backgroundName = Player.Instance.chipsMissionList[0].backgroundName;
				break;
			case GameState.FightMode.ACTIVITY_CRYSTAL:
				GameResources.backgroundName = "pvp";
				break;
			case GameState.FightMode.ACTIVITY_MONEY:
				GameResources.backgroundName = "ic";
				break;
			case GameState.FightMode.ACTIVITY_EXP:
				GameResources.backgroundName = "de";
				break;
		}
		//for testing
		if(TestDataRbx.instance.backgroundName!=string.Empty){
			GameResources.backgroundName = TestDataRbx.instance.backgroundName;
		}
		GameResources.backgroundMusicName = GameResources.backgroundName;
		if(GameSetting.LD){
			GameResources.backgroundName = GameResources.backgroundName+"ld";
		}
		LoadBackground(GameResources.backgroundName);
	}
	
	/// <summary>
	/// Clears backgroundLoaded so fight step 1 waits; it is set at once when the current
	/// background's name contains the requested one as a substring, and otherwise the loader
	/// coroutine starts.
	/// </summary>
	public void LoadBackground(string name){
		GameResources.backgroundLoaded = false;
		if(GameResources.background!=null && GameResources.background.name.Contains(name)){	//already loaded
			GameResources.backgroundLoaded = true;
		}else{
			StartCoroutine(ResourceLoader.instance.LoadBackgroundResource(name));
		}
	}	
	
	/// <summary>
	/// Replaces any PartsRoot with a fresh one that survives scene loads and resets the queued
	/// names; CreateParts needs this first.
	/// </summary>
	void CreatePartRoot(){
		partsRoot = GameObject.Find("PartsRoot");
		if(partsRoot!=null){
			GameObject.DestroyImmediate(partsRoot,true);
		}
		partsNames = new List<string>();
		partsRoot =  Instantiate(partsRootPrefab) as GameObject;
		partsRoot.name = "PartsRoot";
		GameObject.DontDestroyOnLoad(partsRoot);
	}
	
	List<string> partsNames;
	/// <summary>
	/// Queues each part once by full name across all robots since CreatePartRoot, so shared parts
	/// load once.
	/// </summary>
	void CreateParts(Robot robot){
		foreach(Parts p in robot.getPartsMap().Values){
			if(!partsNames.Contains( p.getFullName())){
				PartSkinLoader.instance.LoadPartSkin(PartSkinLoader.UseType.ROBOT_SYNC,partsRoot,robot,p);
				partsNames.Add(p.getFullName());
			}
		}
	}
	
	
	
	
	public static bool waitPartsLoad;			//prevent loading back when loading part of robot assetbundle
	private static int myLoadCount;
	
	private float startTime;
}
