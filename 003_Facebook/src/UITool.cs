using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// Shared UI helpers: showing and hiding views, changing scenes, the persistent netTotalLogic
/// object, the error view, tips, fights, and the number and time formats shown on labels.
/// </summary>
public class UITool {

	/// <summary>
	/// Set by StartBj once the screen-open fade has ended; Load.init and RadarManage.init clear it.
	/// </summary>
	public static bool isScreenStartOk = false;

	/// <summary>
	/// One row per own robot of the last fight: war position, wear left, repair seconds left.
	/// JobAction 100/101 and PvpGiveup send it.
	/// </summary>
	public static List<int[]> wearMesList = new List<int[]>();

	private static GameObject netConnect;

	public static void OpenUI(GameObject obj) {
		NGUITools.SetActive(obj, true);
	}

	public static void CloseUI(GameObject obj) {
		NGUITools.SetActive(obj, false);
	}

	public static GameObject LoadPrefab(string path) {
		return Resources.Load(path, typeof(GameObject)) as GameObject;
	}

	/// <summary>
	/// The loaders ("load" and "radar") and the first scene "logo" are loaded as named; any other
	/// scene goes through the load screen, which runs its steps first. "logo" is loaded directly
	/// because it is the way back after an error, which would stop Load.
	/// </summary>
	public static void loadScreen(string name) {
		if (name.Equals("load") || name.Equals("logo") || name.Equals("radar")) {
			Application.LoadLevel(name);
		} else {
			Load.init(name, false);
			Application.LoadLevel("load");
		}
	}

	/// <summary>
	/// Makes the persistent "netTotalLogic" once; when the logo scene is entered again it is reset
	/// instead, which also closes its panels.
	/// </summary>
	public static void addTotalLogic() {
		GameObject obj = GameObject.Find("netTotalLogic");
		if (obj == null) {
			obj = new GameObject("netTotalLogic");
			obj.AddComponent<TotalLogic>();
			obj.AddComponent<TotalLogicUI>();
			GameObject.DontDestroyOnLoad(obj);
		} else {
			obj.GetComponent<TotalLogic>().init();
		}
	}

	/// <summary>
	/// Clears the static state of the last session before the game starts again from the logo
	/// scene.
	/// </summary>
	public static void initStaticData() {
		isScreenStartOk = false;
		wearMesList.Clear();
		LogoLogic.startLoadScenes = false;
		Load.isSendMessage = false;
		Load.isHomeLoad = false;
		Load.isPveLoad = false;
		Home.isUnionTip = false;
		Home.isrobotUP = false;
		PveMission.isTeachWar = false;
		TeacherData.isEgg = false;
		TeacherData.isRewardOver = false;
		TeacherData.isTalk = false;
		TeacherData.isTeachClick = false;
		TeacherData.isTeachDrag = false;
		TeacherData.isTeachBs = false;
		TeacherData.isUpdageTeach = false;
		TeacherData.inButtonMap.Clear();
		BeelzebubRpcClient.INSTANCE.messageDDD = 0;
		GameState.fightEffects = null;
	}

	/// <summary>
	/// Run every frame by TotalLogicUI: any error other than 1000 (the saved-game panel holds the
	/// screen) shows the error view with the text of "netError" + code, followed by
	/// NetError.message when there is one; no error hides it and drops the message.
	/// </summary>
	public static void errorLogic(GameObject errorTishi) {
		int error = NetError.netError;
		if (error != 0 && error != 1000) {
			string str = Localization.instance.Get("netError" + error);
			if (NetError.message != string.Empty) {
				str = str + " (" + NetError.message + ")";
			}
			OpenUI(errorTishi);
			errorTishi.GetComponent<ErrorTishi>().initLabel(str);
		} else {
			NetError.message = string.Empty;
			if (NGUITools.GetActive(errorTishi)) {
				CloseUI(errorTishi);
			}
		}
	}

	/// <summary>
	/// Starts a fight: mode and field effects ("name,value|..." or null) are set for the fight
	/// scene. With isLoad the fight goes through the load screen ("FightScene", which loads the
	/// background's scene); the load screen itself passes false, having set up its own steps.
	/// </summary>
	public static void inFight(bool isLoad, string fightEffects, GameState.FightMode mode) {
		GameState.fightMode = mode;
		GameState.fightEffects = fightEffects;
		if (isLoad) {
			Load.init("FightScene", false);
			loadScreen("load");
		}
	}

	/// <summary>
	/// The first tutorial fight after the opening film: every robot fights the bosses of point 0.
	/// The scene is loaded by the load screen, so async stays as the caller has it.
	/// </summary>
	public static void inFightFirst(AsyncOperation async) {
		Player.Instance.robotPlayer.InitAtkListAll();
		Player.Instance.robotPlayer.setWarBufferList();
		Player.Instance.pointManage.initBossRobotList(0);
		inFight(true, null, GameState.FightMode.FIRST_TEACH);
	}

	/// <summary>
	/// Sent when a fight scene starts, before the course: the wear the fight costs and the job action
	/// that carries it (101 for PVP, with the rival's id). Its check numbers are the ones
	/// CheckWarResponse tests at the end of the fight.
	/// </summary>
	public static void SendFightRequests() {
		CountWear();
		if (GameState.fightMode == GameState.FightMode.PVP) {
			CheckWarMessage.INSTANCE.sendJobAction(101, null);
		} else {
			CheckWarMessage.INSTANCE.sendJobAction(100, null);
		}
	}

	/// <summary>
	/// Takes the fight's wear from the war position of each own robot in the attack list and
	/// records the rows of wearMesList. A PVE point costs its wear for the chosen level; PVP costs
	/// usePvpWear once the free fights of the day are used up; other fights cost nothing. Hired
	/// robots belong to other players and are left out.
	/// </summary>
	public static void CountWear() {
		Player player = Player.Instance;
		int useWear = 0;
		if (GameState.isPve) {
			PointData point = player.pointManage.getPointData(player.pvePointId);
			useWear = point.wear[point.level - 1];
		} else if (GameState.isPvp) {
			if (player.pvpNumDay >= player.freePvpTotal && player.tempRecodId != -1L) {
				useWear = player.usePvpWear;
			}
		}
		wearMesList = new List<int[]>();
		List<WarPostion> wlist = player.warPostionPlayer.list;
		foreach (Robot r in player.robotPlayer.atklist) {
			if (r.playerId != player.uid) {
				continue;
			}
			WarPostion w = wlist[r.id];
			w.addWear(-useWear);
			int repairTime = 0;
			if (w.isRepair) {
				repairTime = (int)(w.repairEndTime - Time.realtimeSinceStartup);
			}
			wearMesList.Add(new int[] { r.id, w.wear, repairTime });
		}
	}

	/// <summary>
	/// Thousands grouped with commas, e.g. 1234567 gives "1,234,567".
	/// </summary>
	public static string getLongToString(long num) {
		return num.ToString("#,0", CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// A countdown in seconds as "hh:mm:ss"; from one day on the days come first, e.g. 90061 gives
	/// "1" + day + " 01:01:01". Negative times show as zero.
	/// </summary>
	public static string TimeToString(int seconds) {
		if (seconds < 0) {
			seconds = 0;
		}
		TimeSpan t = new TimeSpan(0, 0, seconds);
		string str = string.Format("{0:D2}:{1:D2}:{2:D2}", t.Hours, t.Minutes, t.Seconds);
		if (t.Days > 0) {
			str = t.Days + Localization.instance.Get("day") + " " + str;
		}
		return str;
	}

	/// <summary>
	/// As TimeToString, but the hours are not wrapped into days: 90061 gives "25:01:01".
	/// </summary>
	public static string TimeToStringOnlyHour(int seconds) {
		if (seconds < 0) {
			seconds = 0;
		}
		TimeSpan t = new TimeSpan(0, 0, seconds);
		return string.Format("{0:D2}:{1:D2}:{2:D2}", (int)t.TotalHours, t.Minutes, t.Seconds);
	}

	/// <summary>
	/// A time in minutes. Type 0 (time still to run) names every unit from the largest one that is
	/// not zero, e.g. 1530 gives "1" + day + "1" + hour + "30" + minute; type 1 (time gone by, as in
	/// the defence log) gives only the largest unit, e.g. "1" + day. Negative times show as zero.
	/// </summary>
	public static string TimeToStringMinute(int minutes, int type) {
		if (minutes < 0) {
			minutes = 0;
		}
		int day = minutes / 1440;
		int hour = minutes % 1440 / 60;
		int minute = minutes % 60;
		if (type == 1) {
			if (day > 0) {
				return day + Localization.instance.Get("day");
			} else if (hour > 0) {
				return hour + Localization.instance.Get("hour");
			}
			return minute + Localization.instance.Get("minute");
		}
		string str = string.Empty;
		if (day > 0) {
			str += day + Localization.instance.Get("day");
		}
		if (day > 0 || hour > 0) {
			str += hour + Localization.instance.Get("hour");
		}
		return str + minute + Localization.instance.Get("minute");
	}

	public static void setLabelText(UILabel label, string str) {
		label.text = str;
	}

	/// <summary>
	/// Switches a sprite to its picture for the current language, named like the language-prefixed
	/// pictures of the shop: "en_" + name. The name is the sprite's own unless one is given; with
	/// resize the sprite takes the picture's size.
	/// </summary>
	public static void setSpriteLanguage(UISprite sprite, string name = null, bool resize = false) {
		string prefix = GameSetting.getCurrentLanguage2words() + "_";
		if (name == null) {
			name = sprite.spriteName;
		}
		if (!name.StartsWith(prefix)) {
			name = prefix + name;
		}
		sprite.spriteName = name;
		if (resize) {
			sprite.SpritWH();
		}
	}

	/// <summary>
	/// The trophy of a cup type, "cup1", "cup2" ..., named like its text key.
	/// </summary>
	public static void SetCupSprite(int cupType, UISprite sprite) {
		sprite.spriteName = "cup" + cupType;
		sprite.SpritWH();
	}

	/// <summary>
	/// A union notice: the tip with the text of "union" + number.
	/// </summary>
	public static void addTishiUnion(int num) {
		TipsLogic tips = TipsLogic.getTipsLogic();
		if (tips != null) {
			tips.addTips(Localization.instance.Get("union" + num));
		}
	}

	public static void noMoneyTishi() {
		TipsLogic tips = TipsLogic.getTipsLogic();
		if (tips != null) {
			tips.addTips(Localization.instance.Get("noMoney"));
		}
	}

	/// <summary>
	/// Closes one of netTotalLogic's panels by the name of its TotalLogicUI close method.
	/// </summary>
	public static void closeConsUI(string closeName) {
		GameObject.Find("netTotalLogic").SendMessage(closeName);
	}

	/// <summary>
	/// The waiting view (UI/prefab/netConnect) over everything until the answer comes.
	/// </summary>
	public static void addNetConnect() {
		if (netConnect == null) {
			GameObject obj = LoadPrefab("UI/prefab/netConnect");
			netConnect = NGUITools.AddChild(GameObject.Find("netTotalLogic"), obj);
			netConnect.name = "netConnect";
		}
		OpenUI(netConnect);
	}

	public static void closeNetConnect() {
		CloseUI(netConnect);
	}

	/// <summary>
	/// Which button of the list the press or click is on (the object of the last UI hit); -1 when it
	/// is none of them.
	/// </summary>
	public static int selectButtomNum(List<GameObject> list) {
		Collider col = UICamera.lastHit.collider;
		if (col == null) {
			return -1;
		}
		return list.IndexOf(col.gameObject);
	}

	/// <summary>
	/// On release of a dragged panel: a move shorter than a tick counts as a tap, and the panel goes
	/// back to where the press found it.
	/// </summary>
	public static void moveButtomTick(GameObject panel, Vector3 oldPos) {
		if (Vector3.Distance(panel.transform.localPosition, oldPos) < 10f) {
			panel.transform.localPosition = oldPos;
		}
	}

	/// <summary>
	/// The pose of an own robot at home: tired while its war position is too worn to fight,
	/// otherwise its weapon's stand.
	/// </summary>
	public static string getStandName(Robot robot) {
		if (HomeRobotManager.type == Constant.TYPE_HOME
			&& Player.Instance.warPostionPlayer.list[robot.id].getRobotState() == Constant.RobotState.NOWAR) {
			return "Tired1";
		}
		return getWeaponStandName(robot);
	}

	public static string getWeaponStandName(Robot robot) {
		return robot.weaponTypeString + "_Stand";
	}

	/// <summary>
	/// The pose of the robot offered for hire.
	/// </summary>
	public static string getActoerName(Robot robot) {
		return getWeaponStandName(robot);
	}

	/// <summary>
	/// The weapon's click pose, or null while the robot is tired or already playing it.
	/// </summary>
	public static string getClickName(Robot robot, string currentName) {
		string clickName = robot.weaponTypeString + "_DianJi";
		if (currentName.Equals("Tired1") || currentName.Equals(clickName)) {
			return null;
		}
		return clickName;
	}
}
