/*
 * Drives the union war map screen from state held in the GameUnionWarManager singleton. Start
 * builds one button per own war line, plus opponent line buttons in the two fight states, and sets
 * the ready or fight UI and the phase messages. A line click runs LineButtonClick, then
 * SelectLine, then CreateLinePanel, which swaps the single currentPanel for a clone of the
 * matching line prefab. The static lineId, pointId and ownSide then pick, through GetWarLine,
 * which manager line and point later calls act on. Point clicks are routed by war state to the war
 * person list or to CheckPoint, and the panel methods later close the loading overlay and show the
 * result.
 */
using System.Collections.Generic;



using UnityEngine;



public class UnionWarMap : MonoBehaviour {

	public UILabel ownStars;

	public UILabel oppStars;

	public UILabel attackTimes;

	public GameObject attackTimesObj;

	public GameObject ownPanel;

	public GameObject ownLineButtonRoot;

	public GameObject oppPanel;

	public GameObject oppLineButtonRoot;

	public GameObject readyUI;

	public GameObject fightUI;

	public GameObject uiRoot;

	public UISprite[] icons = new UISprite[3];

		

	public bool ownSide;

	public int pointId;



	public List<UnionWarLine> linePrefabs;

	public UnionWarLineButton lineButtonPrefab;



	public GameObject warPersonListPanel;

	public GameObject warPersonItemPrefab;

	public List<WarPersonItem> warPersonItemList;



	public UILabel chairmanMessage;



	public GameAvatarActor robotAvatarPrefab;

	public BossPanel bossPanel;

	public PlayerPanel playerPanel;



	public static UnionWarMap map;



	public GameObject loading;

	GameObject temp;

	GameObject UnionTalkUIObj;

	

	public GameObject submitButton;

	public UILabel prepareLabel;

	public GameObject startWarTipObj;

	public UILabel startWarText;

	public UILabel startwarTimeTip;

	public UILabel allRewardGold;

	public UILabel allRewardExp;

	public UILabel allRewardChip;

	public UILabel allRewardBerg;

	public UILabel otherGuildName;

	public UISprite bjStar;

	/// <summary>
	/// colorlist, pList and sList are parallel tables indexed by the line id in initBjSprite; each
	/// has five entries, so a selectId outside 0..4 throws IndexOutOfRangeException.
	/// </summary>
	Color[] colorlist = new Color[]{new Color(214f/255f,1,186f/255f),new Color(212f/255f,95/255f,19/255f),new Color(1,50/255f,50/255f),new Color(163/255f,213/255f,1),new Color(201/255f,66/255f,223/255f)};

	Vector3[] pList = new Vector3[] {new Vector3(2,-136,0),new Vector3(-2,-142,0),new Vector3(-4,151,0),new Vector3(-4,-131,0),new Vector3(-6,151,0)};

	Vector3[] sList = new Vector3[] {new Vector3(0,0,0),new Vector3(0,0,-90),new Vector3(0,0,-90),new Vector3(180,0,90),new Vector3(0,180,90)};

	bool firstOpen = true;



	/// <summary>
	/// Static, so the selected line survives leaving and reopening this screen; SelectOwnPanel
	/// clicks this line's button, so Start reopens the line chosen last time.
	/// </summary>
	public static int lineId = 0;

	/// <summary>
	/// Moves and turns the bjStar marker to the selected line, e.g. selectId 2 puts it at
	/// (-4,151,0) rotated -90 degrees about z.
	/// </summary>
	public void initBjSprite(int selectId)

	{

		bjStar.color = colorlist [selectId];

		bjStar.gameObject.transform.localPosition = pList [selectId];

		bjStar.gameObject.transform.localEulerAngles = sList [selectId];

	}



	void Start () 

	{

		AudioManager.PlayMusic ("Music3_PVE_ver02");

		TeacherData.screen = "unionWar";

		Debug.Log ("in union war:" + GameUnionWarManager.instance.warState);

		// Exposes this instance through the static map field.
		map = this;
		ownStars.text = GameUnionWarManager.instance.oppStars+"";
		oppStars.text = GameUnionWarManager.instance.ownStars+"";
		// The attack counter is shown only in FIGHT, not in FIGHT_NO_JOINED.
		if (GameUnionWarManager.instance.warState == GameUnionWarManager.UNION_WAR_STATE.FIGHT) {
			UITool.OpenUI(attackTimesObj);
			attackTimes.text = GameUnionWarManager.instance.currentFightTimes+"";
		}
		else {
			UITool.CloseUI(attackTimesObj);
		}

		// CreateMapPanel also stores each button in its WarLine.button, which SelectOwnPanel needs
		// before it can click one.
		CreateMapPanel (ownLineButtonRoot, GameUnionWarManager.instance.ownLines);



		// Opponent buttons exist only in the two fight states, so only there may
		// SelectOwnPanel(false) click into oppLines.
		if (GameUnionWarManager.instance.warState == GameUnionWarManager.UNION_WAR_STATE.FIGHT || GameUnionWarManager.instance.warState == GameUnionWarManager.UNION_WAR_STATE.FIGHT_NO_JOINED) {

			readyUI.SetActive(false);

			fightUI.SetActive(true);

			CreateMapPanel (oppLineButtonRoot, GameUnionWarManager.instance.oppLines);

			SelectOwnPanel (false);

		}

		else {

			readyUI.SetActive(true);

			fightUI.SetActive(false);

			SelectOwnPanel (true);

		}



		// Items are built now but the list stays hidden until a chairman clicks a point.
		InitWarPersonList ();

		warPersonListPanel.SetActive (false);



		// During placement, chairman time shows the submit button; otherwise the start tip is
		// shown, and Update then keeps its countdown text current.
		if (GameUnionWarManager.instance.IsPlace) {

			if (GameUnionWarManager.instance.IsChairmanPlaceTime) {

				chairmanMessage.text = Localization.Localize ("UnionWar8");

				submitButton.SetActive (true);

				startWarTipObj.SetActive(false);

				prepareLabel.text = Localization.Localize ("UnionWarPrepare");

			} else {

				chairmanMessage.text = Localization.Localize ("UnionWar8_1");

				submitButton.SetActive(false);

				startWarTipObj.SetActive(true);

				if(GameUnionWarManager.instance.warState == GameUnionWarManager.UNION_WAR_STATE.READY && !Player.Instance.myunion.isAddWar(false) )

				{

					startWarText.text = Localization.Localize("havejonedunionwar_1");

				}

				else

				{

					startWarText.text = Localization.Localize("havejonedunionwar");

				}

				prepareLabel.text = Localization.Localize ("UnionWarPrepare1");

			}

		} else {

			chairmanMessage.text = Localization.Localize ("UnionWar8_2");

			InitIcons(GameUnionWarManager.instance.oppIcon);

		}



		bossPanel.gameObject.SetActive (false);

		playerPanel.gameObject.SetActive (false);



		// Loads the talk UI prefab, instances it under uiRoot and sends it "init"; Unity's
		// SendMessage logs an error if nothing on that object handles it. temp is cleared so the
		// prefab reference is not kept.
		temp = Resources.Load ("UI/prefab/guild/UnionTalkUI", typeof(GameObject)) as GameObject;

		UnionTalkUIObj = NGUITools.AddChild (uiRoot, temp);

		UnionTalkUIObj.SendMessage ("init");

		UnionTalkUIObj.SetActive (true);

		temp = null;



		// One-shot flag: cleared after the help opens so it is not shown again on the next visit.
		if (GameUnionWarManager.instance.showHelp) {

			HelpClick ();

			GameUnionWarManager.instance.showHelp = false;

		}



		otherGuildName.text = GameUnionWarManager.instance.oppName;

	}

	void Update()

	{

		// The countdown only changes while the start tip is visible; its text is the localized
		// prefix followed by the manager's remaining time string.
		if (startWarTipObj.activeSelf) {

			startwarTimeTip.text = Localization.instance.Get ("startunionwartip")+GameUnionWarManager.instance.GetWarStateTime();

				}

		InitAllWarReward ();

	}



	/// <summary>
	/// Buttons are spaced 100 units apart around the middle using integer division, e.g. 5 lines
	/// give x = -200, -100, 0, 100, 200 and 4 lines give -200, -100, 0, 100. The prefab whose name
	/// equals the line's background supplies the button's label.
	/// </summary>
	void CreateMapPanel(GameObject buttonRoot, List<GameUnionWarManager.WarLine> lines){

		UnionWarLine line = null;



		for (int i = 0; i < lines.Count; i++) {

			GameUnionWarManager.WarLine l = lines [i];

			UnionWarLineButton temp = NGUITools.AddChild(buttonRoot, lineButtonPrefab.gameObject).GetComponent<UnionWarLineButton>();

			temp.transform.localPosition = Vector3.right*100*(i-lines.Count/2);



			foreach(UnionWarLine line2 in linePrefabs){

				if(line2.name == l.background){

					line = line2;

					break;

				}

			}



			temp.Init(i, l.currentStars, l.totalStars, line.buttonName,GameUnionWarManager.instance.IsPlace);



			l.button = temp;

		}

	}

	/// <summary>
	/// Only one line panel exists at a time; it is destroyed before a new one is made and again in
	/// Return.
	/// </summary>
	UnionWarLine currentPanel;

	/// <summary>
	/// Chooses the root and line list by ownSide, so the same id means a different line on each
	/// side. The clone is renamed "line_" plus the background name and filled from the manager's
	/// WarLine.
	/// </summary>
	void CreateLinePanel(int id){

		GameObject root;

		List<GameUnionWarManager.WarLine> lines;

		if (ownSide) {

			root = ownPanel;

			lines = GameUnionWarManager.instance.ownLines;

		} else {

			root = oppPanel;

			lines = GameUnionWarManager.instance.oppLines;

		}



		GameUnionWarManager.WarLine l = lines [id];

		if (currentPanel != null) {

			Destroy(currentPanel.gameObject);

		}

		foreach(UnionWarLine line in linePrefabs){

			if(line.name == l.background){

				currentPanel = NGUITools.AddChild(root, line.gameObject).GetComponent<UnionWarLine>();

				currentPanel.name = "line_"+l.background;

				currentPanel.Init(l);

				currentPanel.gameObject.SetActive(true);

			}

		}

		//释放内存

		GameTool.GC();

	}



	/// <summary>
	/// The panel is built from id before lineId is updated; later calls such as GetWarLine and
	/// initBjSprite read the new lineId.
	/// </summary>
	void SelectLine(int id){

		Debug.LogError ("set line "+id);

		CreateLinePanel (id);

		lineId = id;

		GameResources.backgroundName = GetWarLine (id).background;

	}



	/// <summary>
	/// ownSide must be set before the click so every GetWarLine call it triggers reads the chosen
	/// side's list.
	/// </summary>
	public void SelectOwnPanel(bool own){

		if (own) {

			oppPanel.SetActive(false);

			ownPanel.SetActive(true);

		} else {

			oppPanel.SetActive(true);

			ownPanel.SetActive(false);

		}



		ownSide = own;



		GetWarLine (lineId).button.Click ();

	}


	/// <summary>
	/// Counts own points holding a player (playerId &gt; 0; 0 and -1 are not counted) and needs at
	/// least linePlayerNumber*5, e.g. 15 when linePlayerNumber is 3.
	/// </summary>
	public void SubmitButtonClick(){

		int placed = 0;

		foreach (GameUnionWarManager.WarLine line in GameUnionWarManager.instance.ownLines) {

			foreach(GameUnionWarManager.WarPoint p in line.points){

				if(p.playerId >0){

					placed ++;

				}

			}

		}



		if (placed >= GameUnionWarManager.instance.linePlayerNumber*5) {

			// Sends the registration and sets REGISTED locally at once, then switches the UI to
			// the same look Start gives the non-chairman placement branch.
			UnionWarMessage.INSTANCE.RegistWar ();

			GameUnionWarManager.instance.warState = GameUnionWarManager.UNION_WAR_STATE.REGISTED;

			TipsLogic.getTipsLogic ().addTips (Localization.Localize ("UnionWarTips9"));



			submitButton.SetActive(false);

			startWarTipObj.SetActive(true);

			startWarText.text = Localization.Localize("havejonedunionwar");

			prepareLabel.text = Localization.Localize ("UnionWarPrepare1");

		} else {

			TipsLogic.getTipsLogic ().addTips (Localization.Localize ("UnionWarTips8"));

		}

	}



	/// <summary>
	/// SelectLine updates lineId first, so the marker follows the newly chosen line.
	/// </summary>
	public void LineButtonClick(int id){

		Debug.LogError ("line button click " + id);

		SelectLine (id);

		initBjSprite (lineId);

	}



	/// <summary>
	/// pointId is stored first because CheckPoint, the list panel and the fight checks all read it.
	/// States other than the four handled ones do nothing.
	/// </summary>
	public void PointButtonClick(int id){

		pointId = id;

		if (GameUnionWarManager.instance.warState == GameUnionWarManager.UNION_WAR_STATE.READY) {

			// During chairman placement any point but 0 opens the person list; point 0 only loads
			// its data.
			if(GameUnionWarManager.instance.IsChairmanPlaceTime && id>0){

				OpenWarPersonListPanel();

			}

			else {

				CheckPoint();

			}

		} else if (GameUnionWarManager.instance.warState == GameUnionWarManager.UNION_WAR_STATE.REGISTED) {

			CheckPoint();

		} else if (GameUnionWarManager.instance.warState == GameUnionWarManager.UNION_WAR_STATE.FIGHT) {

			//fight mode

			if(ownSide){

				CheckPoint();

			}

			else if( pointId == 0 && !GetWarLine(lineId).bossOpen){

				//boss未开启

				TipsLogic.getTipsLogic().addTips(Localization.Localize("UnionWar20"));

			}

			else if(GetWarLine (lineId).points[pointId].currentStars >= GetWarLine(lineId).points[pointId].totalStars){

				//已全部摧毁

				TipsLogic.getTipsLogic().addTips(Localization.Localize("UnionWar21"));

			}

			else if(GetWarLine(lineId).points[pointId].isNull()){

				//表示为空，不可选中

				TipsLogic.getTipsLogic().addTips(Localization.Localize("UnionWar19"));

			}

			else {

				CheckPoint();

			}

		} else if (GameUnionWarManager.instance.warState == GameUnionWarManager.UNION_WAR_STATE.FIGHT_NO_JOINED) {

			//fight mode

			if(ownSide){

				CheckPoint();

			}

			else {

				TipsLogic.getTipsLogic().addTips(Localization.Localize("UnionWar22"));

			}

		}

	}



	/// <summary>
	/// Points with playerId -1 are ignored silently. The loading overlay stays until CloseLoading
	/// runs, as in OpenBossPanel, OpenPlayerPanel, SelectedPointFighting and ShowWarStatusLoadOver.
	/// Line and point ids are sent as bytes.
	/// </summary>
	void CheckPoint(){

		if (GetWarLine (lineId).points [pointId].playerId != -1) {

			OpenLoading ();

			UnionWarMessage.INSTANCE.GetPointData(ownSide, (byte)lineId, (byte)pointId);

		}

	}



	/// <summary>
	/// Relies on warPersonItemList matching warPersonList index by index, as InitWarPersonList
	/// builds it. The person already on the clicked point gets a disabled button; anyone placed on
	/// a line (warLine &gt; -1) is shown selected.
	/// </summary>
	void OpenWarPersonListPanel(){

		warPersonListPanel.SetActive (true);

		

		for (int i=0; i<warPersonItemList.Count; i++) {

			warPersonItemList [i].SetButtonActive (GameUnionWarManager.instance.warPersonList [i].playerId != GetWarLine (lineId).points [pointId].playerId);

			warPersonItemList[i].SetSelected (GameUnionWarManager.instance.warPersonList[i].warLine>-1);

		}

	}



	/// <summary>
	/// Builds the items only once. Each is cloned from the template under the template's own
	/// parent, and then the template itself is destroyed so only the clones remain.
	/// </summary>
	void InitWarPersonList(){

		if (warPersonItemList.Count > 0) {

			Debug.LogError ("return ??");

			return;

		}



		warPersonItemList = new List<WarPersonItem> ();

		for (int i=0; i<GameUnionWarManager.instance.warPersonList.Count; i++) {

			GameUnionWarManager.WarPerson wp = GameUnionWarManager.instance.warPersonList [i];

			WarPersonItem item = NGUITools.AddChild(warPersonItemPrefab.transform.parent.gameObject, warPersonItemPrefab).GetComponent<WarPersonItem>();

			item.gameObject.SetActive(true);

			item.Init(i, wp);



			warPersonItemList.Add(item);

		}



		DestroyImmediate (warPersonItemPrefab);

	}



	/// <summary>
	/// Order matters: clear the person's old point (redrawing it if it is on the shown line),
	/// release whoever held the clicked point, write the person there with 0 stars, record the new
	/// position, recount the stars, then send the assignment.
	/// </summary>
	public void WarPersonListButtonClick(int id){

		print ("war person click " + id);

		GameUnionWarManager.WarPerson wp = GameUnionWarManager.instance.warPersonList [id];

		GameUnionWarManager.WarPoint point = GetWarLine (lineId).points [pointId];



		//原有位置置空

		if (wp.warLine >= 0) {

			GetWarLine(wp.warLine).points[wp.warPosition].SetNull();

			if(wp.warLine == lineId){

				currentPanel.points[wp.warPosition].Init(GetWarLine(wp.warLine).points[wp.warPosition]);

			}

		}

		//点击位置原有玩家取下

		if (point.playerId > 0) {

			foreach(WarPersonItem item in warPersonItemList){

				if(item.warPerson.playerId == point.playerId){

					item.SetButtonActive(true);

					item.SetSelected(false);

					item.warPerson.warLine = -1;

					break;

				}

			}

		}



		point.playerName = wp.name;

		point.playerLevel = wp.rank;

		point.playerId = wp.playerId;



		point.currentStars = 0;



		currentPanel.points [pointId].Init (point);

		warPersonItemList [id].SetSelected (true);



		wp.warLine = lineId;

		wp.warPosition = pointId;



		foreach (GameUnionWarManager.WarLine line in GameUnionWarManager.instance.ownLines) {

			line.currentStars = 0;

			foreach(GameUnionWarManager.WarPoint p in line.points)

			{

					line.currentStars += p.currentStars;

			}

			// Button stars use integer division, e.g. currentStars 7 and totalStars 40 show 7/3 =
			// 2 of (40-10)/3 = 10.
			line.button.SetStarNum(line.currentStars/3,(line.totalStars-10)/3);

		}



		UnionWarMessage.INSTANCE.SetPlayer ((byte)lineId, (byte)pointId, GameUnionWarManager.instance.warPersonList [id].playerId);

	}



	/// <summary>
	/// Picks the line from ownLines or oppLines by ownSide; an id beyond that list throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	public GameUnionWarManager.WarLine GetWarLine(int id){

		if (ownSide) {

			return GameUnionWarManager.instance.ownLines [id];

		} else {

			return GameUnionWarManager.instance.oppLines [id];

		}

	}



	public void CloseWarPersonList(){

		warPersonListPanel.SetActive (false);

	}



	/// <summary>
	/// The callback is stored on the manager before GetStatus is sent, so it is already in place
	/// when the status loads.
	/// </summary>
	public void StatusButtonClick(){

		OpenLoading ();

		GameUnionWarManager.instance.showStatus = ShowWarStatusLoadOver;

		UnionWarMessage.INSTANCE.GetStatus ();

	}



	WarStatusList warStatusList;

	public WarStatusList warStatusListPrefab;

	/// <summary>
	/// Each call adds and initializes a new WarStatusList under this object.
	/// </summary>
	public void ShowWarStatusLoadOver(){

		CloseLoading();



		GameObject go = NGUITools.AddChild1 (gameObject, warStatusListPrefab.gameObject);

		go.SetActive (true);

		warStatusList = go.GetComponent<WarStatusList> ();

		warStatusList.Init ();

	}



	/// <summary>
	/// Clears the point's fighting flag and redraws its widget first. A fully starred point only
	/// gets a tip; otherwise the boss dialog opens.
	/// </summary>
	public void OpenBossPanel(){

		GameUnionWarManager.WarPoint point = GetCurrentPoint ();

		point.isFighting = false;

		point.point.Init (point);



		CloseLoading ();

		if (point.currentStars >= point.totalStars) {

			TipsLogic.getTipsLogic().addTips(Localization.Localize("UnionWar21"));

		} else {

			// realtimeSinceStartup is not affected by Time.timeScale.
			bossPanel.dialogOpenedTime = Time.realtimeSinceStartup;

			bossPanel.gameObject.SetActive(true);

			bossPanel.Init(GetCurrentPoint().playerName, GameUnionWarManager.instance.bossRobot, GameUnionWarManager.instance.bossCurrentHp, GetCurrentPoint().currentStars);



			// The fight button and stars appear only when viewing the opponent outside the
			// placement phase.
			bossPanel.fightButton.SetActive(!ownSide && !GameUnionWarManager.instance.IsPlace);

			bossPanel.starsObj.SetActive(!ownSide && !GameUnionWarManager.instance.IsPlace);

		}

	}



	/// <summary>
	/// Works like OpenBossPanel but fills the dialog with Player.Instance.robotOtherPlayer's robots
	/// and loads the point's player name and level through loadOtherData.
	/// </summary>
	public void OpenPlayerPanel(){

		GameUnionWarManager.WarPoint point = GetCurrentPoint ();

		point.isFighting = false;

		point.point.Init (point);

		CloseLoading();

		if (point.currentStars >= point.totalStars) {

			TipsLogic.getTipsLogic().addTips(Localization.Localize("UnionWar21"));

		}

		else

		{

			playerPanel.dialogOpenedTime = Time.realtimeSinceStartup;

			playerPanel.gameObject.SetActive(true);

			playerPanel.Init(GetCurrentPoint().playerName, Player.Instance.robotOtherPlayer.robotlist.ToArray(), GetCurrentPoint().currentStars);

			playerPanel.fightButton.SetActive(!ownSide && !GameUnionWarManager.instance.IsPlace);

			playerPanel.starsObj.SetActive(!ownSide && !GameUnionWarManager.instance.IsPlace);

			playerPanel.oppStarTipLabel.gameObject.SetActive(!ownSide && !GameUnionWarManager.instance.IsPlace);



			OtherPlayerData data = new OtherPlayerData();
			data.level = GetWarLine(lineId).points[pointId].playerLevel;
			data.name = GetWarLine(lineId).points[pointId].playerName;
			Player.Instance.loadOtherData(data);

		}

	}

	

	/// <summary>
	/// Marks the current point as being fought, redraws it, drops the loading overlay and shows a
	/// tip.
	/// </summary>
	public void SelectedPointFighting(){

		GameUnionWarManager.WarPoint point = GetCurrentPoint ();

		point.isFighting = true;

		point.point.Init (point);



		CloseLoading ();



		TipsLogic.getTipsLogic().addTips(Localization.Localize("UnionWarTips11"));

	}



	GameUnionWarManager.WarPoint GetCurrentPoint(){

		return GetWarLine (lineId).points [pointId];

	}



	public void OpenLoading(){

		loading.SetActive (true);

	}



	public void CloseLoading(){

		loading.SetActive (false);

	}



	/// <summary>
	/// Destroys the line panel, then starts loading "gameguild" through the "load" screen.
	/// </summary>
	public void Return(){



		if (currentPanel != null) {

			Destroy(currentPanel.gameObject);

		}



		Load.init("gameguild",false);

		UITool.loadScreen("load");

	}



	public void OpenTalkClick(){



	}



	/// <summary>
	/// The help text depends on whether it is chairman placement time.
	/// </summary>
	public void HelpClick(){

		if (GameUnionWarManager.instance.IsChairmanPlaceTime) {

			Player.Instance.openHelp(Localization.instance.Get("unionWarHelpPlace"));

		} else {

			Player.Instance.openHelp(Localization.instance.Get("unionWarHelpFight"));

		}

	}



	/// <summary>
	/// Called every frame from Update, so the reward labels follow totalResultBean.
	/// </summary>
	void InitAllWarReward(){

		allRewardGold.text = UITool.getLongToString(GameUnionWarManager.instance.totalResultBean.totalMoney);

		allRewardExp.text = UITool.getLongToString (GameUnionWarManager.instance.totalResultBean.totalExp);

		allRewardChip.text = UITool.getLongToString (GameUnionWarManager.instance.totalResultBean.totalChip);

		allRewardBerg.text = UITool.getLongToString (GameUnionWarManager.instance.totalResultBean.totalBerg);

				}

	/// <summary>
	/// Splits on '|' and gives each of the icons (three by default) its part in order, e.g. "a|b|c"
	/// sets a, b and c. Extra parts are ignored; too few parts throws IndexOutOfRangeException.
	/// </summary>
	void InitIcons(string str)

	{

		string[] arrIcon = str.Split ('|');

		for (int i=0; i<icons.Length; i++) {

			icons[i].spriteName = arrIcon[i];

			icons[i].SpritWH();

				}

			}

}
