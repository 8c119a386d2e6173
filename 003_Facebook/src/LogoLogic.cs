/*
 * Drives the logo screen's startup as a frame-by-frame state machine keyed on loadCount. Each step
 * sends one download request or loads assets, and mirrors its step number into TotalLogo.loadCount
 * for the progress bar. At the end it loads the home or tutorial scene asynchronously. The static
 * startLoadScenes flag gates the steps: a step that sets it waits until it is false again before
 * the next one runs. A nonzero NetError.netError stops all stepping.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class LogoLogic : MonoBehaviour
{

	public GameObject ui;
	private Player p;
	private float endTime;
	private bool isLoadScenes = false;

	/// <summary>
	/// Public static, so other code can clear it and let updateLogic move on to the next step.
	/// </summary>
	public static bool startLoadScenes = false;

	//异步加载场景	
	private AsyncOperation async;
	private GameObject temp;
	/// <summary>
	/// Current step: 0 before the first pass, 1 to 29 during startup, and 1000 once the scene load
	/// has started.
	/// </summary>
	public int loadCount = 0;
	public static bool isOnce = false;
	void Awake () {
	}
	
	
	// Use this for initialization
	void Start ()
	{
		TeacherData.screen = "logo";
		NetError.netError = 0;
		TotalLogic.isSendMessage = false;
		TotalLogic.isSendStart = false;
		isLoadScenes = false;
		// Without a network, updateLogic falls back to loading the scene once three real-time
		// seconds have passed since Start.
		endTime = Time.realtimeSinceStartup + 3;
		startLoadScenes = false;
		BeelzebubRpcClient.INSTANCE.messageDDD = 0;
		Screen.sleepTimeout = 600;
}
	
	// Update is called once per frame
	void Update ()
	{
		if (NetError.netError == 0) {
			updateLogic ();
		}

		// NotifyRegisterDown only records the URL, and the send waits for the next Update;
		// clearing the flag first makes it go out once per call.
		if (isNotifyDown) {
			isNotifyDown = false;
			if(notifyUrl != null)
			TotalLogic.SendNotificationURL(notifyUrl);
		}
	}
	
	public void updateLogic ()
	{
		// Set by step 28 or by the no-network timeout; setting loadCount to 1000 and
		// startLoadScenes to true keeps every step branch from matching after the load starts.
		if (isLoadScenes) {
			StartCoroutine(loadScene());
			isLoadScenes = false;
			startLoadScenes = true;
			loadCount = 1000;
		} else if (!startLoadScenes) {
			// First pass only: puts the bar at step 1 of 28.
			if (loadCount == 0) {
				TotalLogo.loadCount = 1;
				TotalLogo.loadMaxCount = 28;
				loadCount = 1;
			}
			//下载数据
			if (BeelzebubRpcClient.getIsNet ()) {
				TalkingDataManager.OnEvent("App:Loading:"+loadCount.ToString());
				// Each step sets startLoadScenes along with its request, so step n+1 runs only on
				// a later frame once the flag is false again; for example, SendDownloadUser at
				// step 2 waits on the flag set by SendLogin at step 1.
				if (loadCount == 1) {
					startLoadScenes = true;
					loadCount = 2;
					DownloadMessage.INSTANCE.SendLogin ();
					TotalLogo.loadCount = 2;
				} else if (loadCount == 2) {
					startLoadScenes = true;
					loadCount = 3;
					DownloadMessage.INSTANCE.SendDownloadUser ();
					TotalLogo.loadCount = 3;
				} else if (loadCount == 3) {
					DownloadMessage.INSTANCE.SendDownLoadRobot ();
					startLoadScenes = true;
					loadCount = 4;
					TotalLogo.loadCount = 4;
				} else if (loadCount == 4) {
					startLoadScenes = true;
					loadCount = 5;
					DownloadMessage.INSTANCE.SendDownLoadParts ();
					TotalLogo.loadCount = 5;
				} else if (loadCount == 5) {
					startLoadScenes = true;
					loadCount = 6;
					DownloadMessage.INSTANCE.SendDownLoadPoints ();
					TotalLogo.loadCount = 6;
				} else if (loadCount == 6) {
					startLoadScenes = true;
					loadCount = 7;
					TotalLogo.loadCount = 7;
					DownloadMessage.INSTANCE.SendDownLoadTask ();
				} else if (loadCount == 7) {
					startLoadScenes = true;
					loadCount = 8;
					DownloadMessage.INSTANCE.SendActivityCont ();
					TotalLogo.loadCount = 8;
				} else if (loadCount == 8) {
					startLoadScenes = true;
					loadCount = 9;
					DownloadMessage.INSTANCE.SendAchieve ();
					TotalLogo.loadCount = 9;
				} else if (loadCount == 9) {
					startLoadScenes = true;
					loadCount = 10;
					HomeMessage.INSTANCE.sendLoadLog ();
					TotalLogo.loadCount = 10;
				} else if (loadCount == 10) {
					startLoadScenes = true;
					loadCount = 11;
					DownloadMessage.INSTANCE.SendDownLoadJob ();
					TotalLogo.loadCount = 11;
				}else  if (loadCount == 11) {
					loadCount = 12;
					TotalLogo.loadCount = 12;
					if (Player.Instance.levelHome >= Player.Instance.openLGiftNeedLevel) {
						startLoadScenes = true;
						DownloadMessage.INSTANCE.SendDownGift ();
					}
				}else if (loadCount == 12) {
					startLoadScenes = true;
						loadCount = 13;
					DownloadMessage.INSTANCE.SendGoodsList ();
					TotalLogo.loadCount = 13;
				}else if (loadCount == 13) {
					startLoadScenes = true;
					loadCount = 14;
					DownloadMessage.INSTANCE.SendDownLoadNotice ();
					TotalLogo.loadCount = 14;
				}else if (loadCount == 14) {
					startLoadScenes = true;
					loadCount = 15;			
					// A stored order is resubmitted once and its key deleted; with none, the flag
					// is cleared here so step 15 runs next frame.
					if(PlayerPrefs.HasKey("orderdata"))
					{
						BuyManage.IsOrderBuy = true;
						ShopMessage.INSTANCE.SendOrderSubmit ();
						PlayerPrefs.DeleteKey("orderdata");
					}else{
						startLoadScenes = false;
					}
					TotalLogo.loadCount = 15;
				}else if (loadCount == 15) {
					startLoadScenes = true;
					loadCount = 16;
					ShopMessage.INSTANCE.SendSecretGoodsList (0);
					TotalLogo.loadCount = 16;
				}else if (loadCount == 16) {
					// Starts loading part assets without setting the flag; step 17 then polls
					// AllPartsLoaded every frame.
					loadCount = 17;
					PartSkinLoader.instance.LoadRobotParts();
					TotalLogo.loadCount = 16;
					startTime = Time.time;
				}else  if (loadCount == 17) {
					//加载资源部件;
					if (PartSkinLoader.instance.AllPartsLoaded) {
						loadCount = 18;
						TotalLogo.loadCount = 18;
					}
					// If parts are still unloaded once GetTimePass from step 16's start time
					// exceeds 40, error 30 stops Update from calling this method again.
					if(loadCount != 18 && GameState.GetTimePass(startTime) > 40){
						NetError.netError = 30;
					}
				}else if (loadCount == 18) {
					startLoadScenes = true;
					loadCount = 19;
					HomeMessage.INSTANCE.sendIllustration ();
					TotalLogo.loadCount = 19;
				}else if (loadCount == 19) {
					startLoadScenes = true;
					loadCount = 20;
					DownloadMessage.INSTANCE.SendMood ();
					TotalLogo.loadCount = 20;
				}else if (loadCount == 20) {
					startLoadScenes = true;
					loadCount = 21;
					DownloadMessage.INSTANCE.SendDownLoadSpareRobot ();
					TotalLogo.loadCount = 21;
				}else if (loadCount == 21) {
					startLoadScenes = true;
					loadCount = 22;
					DownloadMessage.INSTANCE.SendDownLoadBerg ();
					TotalLogo.loadCount = 22;
				}else  if (loadCount == 22) {
					// Union entry is requested only for players in a union; otherwise the step
					// passes straight through.
					if (Player.Instance.myunion.myUnion != null) {
						startLoadScenes = true;
						UnionMessage.INSTANCE.sendInUnion ();
					}
					loadCount = 23;
					TotalLogo.loadCount = 23;
				}else  if (loadCount == 23) {
					if (!GameSetting.UILD) {
						HireMessage.INSTANCE.SendHireCont ();
					}
					loadCount = 24;
					TotalLogo.loadCount = 24;
				}else if (loadCount == 24) {
					//活动；
					startLoadScenes = true;
					loadCount = 25;
					TotalLogo.loadCount = 25;
					MissionMessage.INSTANCE.TreasrueMission(0);
					Debug.LogError("load activity 1");
				}else if (loadCount == 25) {
					startLoadScenes = true;
					loadCount = 26;
					TotalLogo.loadCount = 26;
					MissionMessage.INSTANCE.TreasrueMission(1);
					Debug.LogError("load activity 2");
				}else if (loadCount == 26) {
					startLoadScenes = true;
					loadCount = 27;
					TotalLogo.loadCount = 27;
					MissionMessage.INSTANCE.ChipsChoiced(0);
				} else if (loadCount == 27) {
					//联赛排名；
					loadCount = 28;
					TotalLogo.loadCount = 28;
					if (Player.Instance.gameLeague.isOpenLeague ()) {
						startLoadScenes = true;
						HomeMessage.INSTANCE.sendGetLeagueShowLogo ();
					}
				
				} else if (loadCount == 28) {
					//异步加载场景	
					ShowDhRank.tempNum=Player.Instance.gameLeague.myNum;
					UITool.isScreenStartOk = false;
					// Only arms the load; the coroutine is started on the next frame by the first
					// branch above.
					isLoadScenes = true;

					TeachManage.isTeachStart = true;
					loadCount = 29;
					TotalLogo.loadCount = 29;
					
					
					
					//促销
					Player.Instance.initPromotion ();
					// A missing key defaults to 1, so music and sound are on when the setting was
					// never saved.
					if(PlayerPrefs.GetInt("ismusic",1)==1)
						GameSetting.hasMusic=true;
					else
						GameSetting.hasMusic=false;
					if(PlayerPrefs.GetInt("issound",1)==1)
						GameSetting.hasSound=true;
					else
						GameSetting.hasSound=false;
					// isOnce is static, so notifications open at most once per app run even if the
					// logo scene is entered again.
					if(Player.Instance.isNotify ==1&&!isOnce)
					{
						TotalLogic.OpenNotification();
					}
					isOnce=true;
				}
			} else if (Time.realtimeSinceStartup >= endTime) {
				isLoadScenes = true;
			}
		}
	}

	//加载场景
	IEnumerator loadScene ()
	{
		loadScenteLogic ();
		// Yielding the AsyncOperation keeps the coroutine suspended until the scene finishes
		// loading.
		yield return async;
		
	}

	
	//加载场景
	public void loadScenteLogic ()
	{


		if (TeacherData.isStartWarTeachOk () == false) {
			async = Application.LoadLevelAsync ("startGame2");
		} else if (TeacherData.isStartWarTeachOk () == true || !TeachManage.isTeachStart) {
			Player.Instance.achieveGame.completeAchieve();
			DateTime now=DateTime.Now;
				int hour=now.Hour;
				// Hours 5 to 9, or levelHome below 8, load home with screenTime 0; any other hour
				// loads homeNoon with screenTime 1, so 14:00 at level 10 gives homeNoon.
				if((hour>=5&&hour<10)||Player.Instance.levelHome<8){
					async = Application.LoadLevelAsync ("home");
					HomeRobotManager.screenTime=0;
				}else if(hour>=10&&hour<20){
					async = Application.LoadLevelAsync ("homeNoon");
				HomeRobotManager.screenTime=1;
				}else{
					async = Application.LoadLevelAsync ("homeNoon");
				HomeRobotManager.screenTime=1;
				}
	
			//显示联盟协助;
			if (Player.Instance.myunion.myUnion != null&&!Home.isUnionTip) {
				UnionMessage.INSTANCE.sendTips (Player.Instance.myunion.talkindex);
			}
		} else {
			UITool.inFightFirst (async);
		}
	}
	
	
	
	
	
	public		void NotifyRegisterDown (string url)
		{
			
			isNotifyDown = true;
			notifyUrl = url;
		}
	bool isNotifyDown;
	string notifyUrl;
	float startTime;
	
	
}
