/*
 * Runs the robot storage screen. Storage builds one RobotItemStorage row per robot: first the home
 * robots in robotlist, then the spares in spareRobotList. A row index below robotlist.Count is
 * therefore a home robot, and any higher index is spare index plus that count. Clicking a row goes
 * through RobotItemStorage.ClickItem to Storage.ClickItem, which stores the static robotId, swaps
 * the 3D avatar, redraws the bergs and shows the panel that matches the robot's rent state. Update
 * calls time() every frame to count down rent orders, resend the hire heartbeat every 30 seconds
 * and release expired orders, and StorageAD lets a completed ad view cancel a rent order without
 * the gem cost.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// One list row; the statics onlyBack and onlyTweenAlpha hold the row currently highlighted, so
/// selecting another row can switch the old one off.
/// </summary>
public class RobotItemStorage : MonoBehaviour {
	public Storage instance;
	public int id;
	private string robotName;
	public UILabel numLabel;
	public static RobotItemStorage onlyBack;
	public TweenAlpha tweenAlpha;
	public static TweenAlpha onlyTweenAlpha;
	
	public UISprite[] partsIcons;
	public UISprite renting;
	
	public bool isAtk;
	public GameObject lineObj;
	
	public GameObject normalBack;
	public GameObject selectedBack;
	
	/// <summary>
	/// Fills the row for row index id; isAtk marks a home robot, drawn with a yellow number, and
	/// lineObj opens only when a home row has id 2. The row starts unselected with its tween off.
	/// The badge reads "rent" while the robot is hired and "hire" while hireGetMoney waits to be
	/// collected.
	/// </summary>
	public void SetItem(int id, Robot robot,bool isAtk){
		setSelected(false);
		tweenAlpha.enabled = false;
		this.id = id;
		robotName = robotName;
		UITool.CloseUI(lineObj);
		if(isAtk){
			numLabel.color = Color.yellow;
			if(id == 2){
				UITool.OpenUI(lineObj);
			}
		}else{
			numLabel.color = Color.white;
		}
		
		// Labels are one-based: row 0 shows "No.1".
		numLabel.text = "No."+(id+1);
		
		int type;
		// One icon per part, placed through the partsIcons entry picked by the part type's integer
		// value, and moved to the NGUI2 layer.
		foreach(Parts parts in robot.getPartsMap().Values){
			type = parts.getTypeToInt();
			GameObject partsIcon  = GameTool.CreateRobotIcon(partsIcons[type].gameObject,Vector3.zero,parts,5,(int)parts.level);
			partsIcon.layer = LayerMask.NameToLayer("NGUI2");
		}
					
		if(robot.isHire){
			SetRenting(true,0);
		}else if(robot.hireGetMoney>0){
			SetRenting(true,1);
		}else{
			SetRenting(false,0);
		}
		
		
		gameObject.transform.localScale = Vector3.one;
		gameObject.name = "item"+(id+1);
		
		this.isAtk = isAtk;
	}
	
	public void ClickItem(){
		SetOnlySelect();
		instance.ClickItem(id);
		
	}
	
	/// <summary>
	/// Keeps a single highlighted row across all instances by clearing the previous static holder
	/// before marking this one.
	/// </summary>
	public void SetOnlySelect(){
		
		if(onlyBack != null)
			onlyBack.setSelected(false);
		if(onlyTweenAlpha != null)
			onlyTweenAlpha.enabled = false;
		setSelected(true);
		tweenAlpha.enabled = true;
		
		onlyBack = this;
		onlyTweenAlpha = tweenAlpha;
	}
	
	/// <summary>
	/// Type 0 picks the "rent" sprite and type 1 "hire"; any other type keeps the current sprite
	/// and only toggles visibility.
	/// </summary>
	public void SetRenting(bool show,int type){
		if(type == 0){
			renting.spriteName = "rent";
		}else if(type == 1){
			renting.spriteName = "hire";
		}
		renting.gameObject.SetActive(show);
	}
	
	public void setSelected(bool s){
		if(s){
			normalBack.SetActive(false);
			selectedBack.SetActive(true);
		}else{
			normalBack.SetActive(true);
			selectedBack.SetActive(false);
		}
	}
}

public class Storage : MonoBehaviour {
	
	public GameAvatarActor robotAvatarPrefab;
	private GameAvatarActor robotAvatar;
	public RobotItemStorage itemPrefab;
	private List<RobotItemStorage> items;
	public static int rentedRobotNum=0;
	
	public UILabel powerLabel;
	
	public GameObject UI;
	private GameObject myMill;
	
	//关于战斗
	public GameObject fightDialog;
	/// <summary>
	/// Sized for three avatars in the battle dialog; the array is created in myStart and filled by
	/// JoinBattleClick.
	/// </summary>
	private GameAvatarActor[] fightRobots;
	public UILabel[] fractionrLabels;
	
	//关于出租
	public GameObject moneyDialog;
	public UILabel moneyLabel;
	public GameObject rentMessage;
	public GameObject buttons;
	public GameObject fullButtons;
	public UILabel timeLabel;
	public UILabel rentedLabel;
	public GameObject moneyMessage;
	public UILabel moneyToGetLabel;
	public UILabel moneyNum;
	public UILabel gemNum;
	public GameObject rentOverMessage;
	public UILabel rentOvertimeLabel;
	public UILabel rentOverTitleLabel;
	public UILabel rentOverRmb;
	public GetMoneyDh getMoneyDh;
	public GameObject getMoneyButton;
	
	public UICamera camera3D;
	
	private TipsLogic tipsLogic;
	
	public GameObject dismissDialog;
	
	public GameObject bergButton;
	public GameObject dismissButton;
	public GameObject rentButton;
	
	public StartBj startBj;
	public void changeScreen1(){
		UITool.OpenUI(startBj.gameObject);
		startBj.endDH1();
	}

	public UIGrid grid;
	
	public static bool isRobotList;
	
	public UIPanel dragPanel;
	
	/// <summary>
	/// Starting local position of the item panel, read in Start and used by ScrollItemPanel as the
	/// origin of its scroll target.
	/// </summary>
	private float panelY0;
	private float panelX0;
	
	public GameObject topCamera;
	
	public UIDraggablePanel itemPanel;
	
	public UILabel cancelRendRmbLabel;

	/// <summary>
	/// True while the iTween scroll runs; LateUpdate keeps the clip range in step until
	/// ChangingComplete clears it.
	/// </summary>
	private bool isChanging = false;
	private bool isLoad = false;
	/// <summary>
	/// Sets the screen globals, then either preloads the mill dialog closed (UILD) or sends a hire
	/// count request. It must record the panel origin before myStart, because ScrollItemPanel
	/// inside myStart needs that origin.
	/// </summary>
	void Start () {
	
		
		TeacherData.screen = "storage";
		
		Logic.isHome = 1;
		if (GameSetting.UILD) {
			GameObject tempMill =  Resources.Load("UI/prefab/home/Mill",typeof(GameObject)) as GameObject;
			myMill = NGUITools.AddChild(UI, tempMill);
			
			UITool.CloseUI(myMill);
			tempMill = null;
		} else {
			HireMessage.INSTANCE.SendHireCont();
		}
		panelX0 = itemPanel.transform.localPosition.x;
		panelY0 = itemPanel.transform.localPosition.y;
		
		
		PartSkinLoader.instance.AllClear();
		cancelRendRmbLabel.text = GameResources.fightDataBase.rentCancelGem.ToString();
		
		myStart();
	}
	
	
	/// <summary>
	/// Each row is cloned from the prefab, which is opened before AddChild and closed after, so
	/// clones come out active while the template stays hidden. Row indices keep counting across
	/// both lists.
	/// </summary>
	void myStart(){
		items = new List<RobotItemStorage>();
		RobotItemStorage item;
		
		{
		int i = 0;
		foreach(Robot robot in Player.Instance.robotPlayer.robotlist){
			UITool.OpenUI(itemPrefab.gameObject);
			item = NGUITools.AddChild(grid.gameObject, itemPrefab.gameObject).GetComponent<RobotItemStorage>();
			
			item.SetItem(i,robot,true);
			items.Add(item);
			i++;
			UITool.CloseUI(itemPrefab.gameObject);
			grid.repositionNow = true;
		}
		int j = 0;
		foreach(Robot robot in Player.Instance.robotPlayer.spareRobotList){			
			
				UITool.OpenUI(itemPrefab.gameObject);
				item = NGUITools.AddChild(grid.gameObject, itemPrefab.gameObject).GetComponent<RobotItemStorage>();
				
				item.SetItem(i,robot,false);
				items.Add(item);
				i++;
				j++;
				UITool.CloseUI(itemPrefab.gameObject);
				if(GameSetting.UILD){
					if(j/100==90){
					grid.repositionNow = true;
					}
				}else{
					grid.repositionNow = true;
				}
		}
			
			//上下滑动时，要把选中的物品固定中央
			Vector3 position = dragPanel.gameObject.transform.localPosition;
			Vector4 clipRange = dragPanel.clipRange;
			
			int num = (Player.Instance.robotPlayer.spareRobotList).Count;
			
			// Moves the drag panel up and its clip window down by 70 per row to bring the
			// remembered robotId into view; ids at or past the spare count are capped at count-1.
			// Example: robotId 5 with 8 spares shifts by 350.
			if(robotId >= 4 && robotId <= num -1){
				dragPanel.gameObject.transform.localPosition = position = position + new Vector3(0,(robotId)*70,0);
				dragPanel.clipRange = clipRange = clipRange + new Vector4(0,-(robotId)*70,0,0);
			}else if(robotId >= num){
				dragPanel.gameObject.transform.localPosition = position = position + new Vector3(0,(num-1)*70,0);
				dragPanel.clipRange = clipRange = clipRange + new Vector4(0,-(num-1)*70,0,0);
			}

		}
		
		itemPrefab.gameObject.SetActive(false);
		Destroy(itemPrefab);
		
		robotAvatarPrefab.gameObject.SetActive(false);
		
		grid.repositionNow = true;
		
		fightDialog.SetActive(false);
		moneyDialog.SetActive(false);
		UITool.CloseUI(dismissDialog);
		UITool.CloseUI(rentMessage);
		// Reselects the row held in the static robotId; this must follow the row build because
		// ClickItem indexes items.
		ClickItem(robotId);
		
		fightRobots = new GameAvatarActor[3];
		
		SetRentedLabel();
		
		moneyNum.text = UITool.getLongToString(Player.Instance.money);
		
		tipsLogic = TipsLogic.getTipsLogic();
		
		//按钮
		Robot robot1 = Player.Instance.robotPlayer.selectRobot;
		// The berg button shows only for a complete robot once levelHome reaches
		// TeacherData.showButtonLevel[3].
		if(robot1.isEmptyInRobot() || Player.Instance.levelHome < TeacherData.showButtonLevel[3]){
			UITool.CloseUI(bergButton);
		}else{
			UITool.OpenUI(bergButton);
		}
		
		ScrollItemPanel();
	}
	
	/// <summary>
	/// Finds the first spare robot whose money is pending with no gem wait left, selects it and
	/// tweens the panel over 0.8 s to y = row*70 + panelY0. num starts at robotlist.Count so it
	/// equals the row index; with 3 home robots, the second spare is row 4 and the target is 280 +
	/// panelY0.
	/// </summary>
	private void ScrollItemPanel(){
		int num = Player.Instance.robotPlayer.robotlist.Count;
		foreach(Robot robot in (Player.Instance.robotPlayer.spareRobotList)){
			if(robot.hireGetMoney > 0 && GetRentOverRmb(robot) <= 0){
				ClickItem(num);
				float y = num*70 + panelY0;
				isChanging = true;
				iTween.MoveTo(itemPanel.gameObject, iTween.Hash("position",new Vector3(panelX0,y,0),"easetype", iTween.EaseType.easeOutQuad, "time", 0.8f, "islocal", true,"oncomplete","ChangingComplete","oncompletetarget",gameObject)); 
				break;
			}
			num ++;
		}
	}
	
	private void ChangingComplete(){
		isChanging = false;
	}
	
	/// <summary>
	/// While the tween runs, moves the clip window opposite to the panel so the visible area stays
	/// in place.
	/// </summary>
	void LateUpdate(){
		if(isChanging){
			itemPanel.panel.clipRange = new Vector4(0,-(itemPanel.transform.localPosition.y - 10),1000,300);
		}
	}
	
	void Update () {
		
		// Skips the gem label and rent timers while NetError.netError is nonzero; startBj.startDH
		// runs once, on the first frame.
		if(NetError.netError == 0){
			gemNum.text = UITool.getLongToString(Player.Instance.rmb);
			time();
		}
		
		if(!isLoad){
			isLoad = true;
			startBj.startDH();
		}
	}
	
	//关于租用
	private float currentTime;
	private float heartStartTime;
	
	/// <summary>
	/// Uses realtimeSinceStartup, the clock hireTime and hireMoneyWaitTime are compared with;
	/// nothing runs until ClickItem has set robot.
	/// </summary>
	private void time(){
		
		currentTime = Time.realtimeSinceStartup;
		if (robot == null) {
			return;
		}
		
		// Rent, DoCancelRent and GetRentedMoney reset heartStartTime, so the 30-second heartbeat
		// restarts from them.
		if (currentTime - heartStartTime > 30) {
			heartStartTime = Time.realtimeSinceStartup;
			HireMessage.INSTANCE.SendHireCont();
		}
		// For the selected robot: while money is pending, the wait and its gem skip price count
		// down, and once the wait ends the collect panel replaces them. A hired robot counts down
		// hireTime and is released when it passes.
		if (robot.hireGetMoney > 0) {
			if (currentTime < robot.hireMoneyWaitTime) {
				if (!rentOverMessage.activeSelf) {
					ClickItem(robotId);
				}
				rentOvertimeLabel.text = string.Format(Localization.instance.Get("rentOver3"), UITool.TimeToString((int)(robot.hireMoneyWaitTime - currentTime)));
				rentOverRmb.text = GetRentOverRmb(robot).ToString();
			} else {
				UITool.CloseUI(rentOverMessage);
				UITool.OpenUI(moneyMessage);
				moneyToGetLabel.text = robot.hireGetMoney.ToString();
			}
		} else if(robot.isHire) {
			if (currentTime < robot.hireTime) {
				timeLabel.text = string.Format(Localization.instance.Get("releaseIndent1"), UITool.TimeToString((int)(robot.hireTime-currentTime)));
			}else {
				robotStopIndent(robot);
				ClickItem(robotId);
			}
		}
		// Every spare robot is checked each frame, so orders end even when unselected; rows are
		// looked up at robot.id plus the home robot count.
		foreach(Robot robot in (Player.Instance.robotPlayer.spareRobotList)){
			if(robot.isHire){
				if(currentTime >= robot.hireTime){
					robotStopIndent(robot);
					if(robot == this.robot){
						ClickItem(robotId);
					}	
				}
			}
			if(robot.hireGetMoney > 0 ){
				items[robot.id+Player.Instance.robotPlayer.robotlist.Count].SetRenting(true,1);
			}
			
		}
	}
	
	/// <summary>
	/// Ends an order locally by clearing hire time, hired flag, send flag and pending money, then
	/// hides the badge and rent panel and lowers the rented count.
	/// </summary>
	private void robotStopIndent(Robot r){
		r.hireTime = 0;
		r.isHire = false;
		r.isSendHireMessage = false;
		
		r.hireGetMoney = 0;
		
		items[r.id+Player.Instance.robotPlayer.robotlist.Count].SetRenting(false,0);
		UITool.CloseUI(rentMessage);
		rentedRobotNum --;
		SetRentedLabel();
	}
	
	/// <summary>
	/// Loads the mill prefab on first use, then opens it and sends "init" each time; callers open
	/// it when gems run short.
	/// </summary>
	public void millClick(){
		if (myMill == null) {
			GameObject prefab = Resources.Load("UI/prefab/home/Mill",typeof(GameObject)) as GameObject;
			myMill = NGUITools.AddChild(UI, prefab);
			prefab = null;
		}
		UITool.OpenUI(myMill);
		myMill.SendMessage("init");
		
	}
	
	public static int robotId;
	
	private GameAvatarActor fightRobot;
	
	/// <summary>
	/// Central selection step: stores robotId, highlights the row, destroys the old avatar at once
	/// and sets selectRobot and selectNum. selectNum is the index inside whichever list holds the
	/// robot; row 5 with 3 home robots gives spare selectNum 2. It then shows the fraction text,
	/// builds a new avatar and opens exactly one of the rent, rent-over, collect or button panels.
	/// </summary>
	public void ClickItem(int id){
		robotId = id;
		RobotItemStorage item = items[id];
		item.SetOnlySelect();
		if(robotAvatar != null){
			robotAvatar.gameObject.SetActive(false);
			DestroyImmediate(robotAvatar.gameObject);
		}
		robot = getRobotFromList(robotId);
		
		SetBergs(robot);
		Player.Instance.robotPlayer.selectRobot = robot;
		if(robotId >= Player.Instance.robotPlayer.robotlist.Count){
			
			isRobotList = false;
			Player.Instance.robotPlayer.selectNum = robotId - Player.Instance.robotPlayer.robotlist.Count;
		}else{
			Player.Instance.robotPlayer.selectNum = robotId;
			isRobotList = true;
		}
		
		// With GameSetting.LD, skins and asset bundles are released and GC runs before the new
		// avatar is built.
		if(GameSetting.LD){
			PartSkinLoader.instance.AllClear();
			PartSkinLoader.instance.clearAssetBundle();
			
			GameTool.GC();
		}
		
		// Fraction 0 counts as unassembled and is checked before missing parts.
		if(robot.Fraction == 0){
			powerLabel.text = Localization.Localize("pleaseassemblerobots");
		}else if(robot.isEmptyInRobot()){
			powerLabel.text = Localization.Localize("robotmissparts");
		}else{
			powerLabel.text = Localization.Localize("fraction") + robot.Fraction;
		}
		
		
		robotAvatar = (GameAvatarActor)GameAvatarActor.Instantiate(robotAvatarPrefab);
		
		robotAvatar.gameObject.transform.parent = robotAvatarPrefab.transform.parent;
		robotAvatar.gameObject.SetActive(true);
		robotAvatar.CreateActor1(robot);
		UITool.CloseUI(buttons);
		UITool.CloseUI(rentMessage);
		UITool.CloseUI(moneyMessage);
		UITool.CloseUI(rentOverMessage);
		// The 3D camera stays off unless the robot is neither hired nor holding money.
		camera3D.enabled = false;
		if(robot.isHire){
			UITool.OpenUI(rentMessage);
		}else if(robot.hireGetMoney > 0){
			if(robot.hireMoneyWaitTime > 0){
				UITool.OpenUI(rentOverMessage);
				rentOverTitleLabel.text = string.Format(Localization.Localize("rentOver2"), robot.hirePlayerName,robot.hireGetMoney.ToString());
			}else {
				UITool.OpenUI(moneyMessage);
				moneyToGetLabel.text = robot.hireGetMoney.ToString();
			}
			
			items[robotId].SetRenting(true,1);
		}else{
			camera3D.enabled = true;
			UITool.OpenUI(buttons);
		}
		
		if(!robot.isEmptyInRobot()){
			UITool.OpenUI(fullButtons);
		}else{
			UITool.CloseUI(fullButtons);
		}
		
		if(robot.isEmptyInRobot() || Player.Instance.levelHome < TeacherData.showButtonLevel[3]){
			UITool.CloseUI(bergButton);
		}else{
			UITool.OpenUI(bergButton);
			
		}
		UITool.OpenUI(dismissButton);
		
		// Home robots never get the full-robot buttons or dismiss, whatever the checks above
		// chose.
		if(item.isAtk){
			UITool.CloseUI(fullButtons);
			UITool.CloseUI(dismissButton);
		}
		
	}
	
	private Robot robot;
	
	/// <summary>
	/// Row index to robot: below robotlist.Count it is a home robot, otherwise spareRobotList[id -
	/// count].
	/// </summary>
	private Robot getRobotFromList(int id){
		if(id < Player.Instance.robotPlayer.robotlist.Count){
			return Player.Instance.robotPlayer.robotlist[id];
		}else{
			return Player.Instance.robotPlayer.spareRobotList[id-Player.Instance.robotPlayer.robotlist.Count];
		}
	}
	//关于返回
	public void Return(){
		// Queues the home scene; with UILD it goes through the load scene, otherwise the start
		// backdrop animation plays in place.
		Load.init("home",false);
		Load.isHomeLoad = true;
		if(GameSetting.UILD){
			Application.LoadLevel("load");
		}else{
			changeScreen1();
		}
		
	}
	//关于战斗界面
	public void CloseFightDialog(){
		// Back handler of the battle dialog; restores the main avatar and destroys the previews
		// made by JoinBattleClick.
		fightDialog.SetActive(false);
		robotAvatar.gameObject.SetActive(true);
		foreach(GameAvatarActor item in fightRobots){
			Destroy(item.gameObject);
		}
	}
	public void CloseMoneyDialog(){
		moneyDialog.SetActive(false);
		robotAvatar.gameObject.SetActive(true);
	}
	
	
	public void CloseDisMissDialog(){
		UITool.CloseUI(dismissDialog);
		robotAvatar.gameObject.SetActive(true);
	}
	public void CloseDialog(){
		// Runs CloseManager.DoClose, which the dialog openers here feed with their close handlers.
		CloseManager.DoClose();
		OpenTopCamera(true);
	}
	public void AssembleClick(){
		Logic.UiType = 1;
		Load.init("assemble",false);
		UITool.loadScreen("load");
	}
	
	public void DisMissDialogOpen(){
		// Opening a dialog hides the top camera and the avatar and pushes its close handler, so
		// CloseDialog can undo it.
		OpenTopCamera(false);
		UITool.OpenUI(dismissDialog);
		robotAvatar.gameObject.SetActive(false);
		CloseManager.PushEvent(new CloseManager.BackEvent(CloseDisMissDialog));
	}
	
	public void DisMissClick(){
		CloseDialog();
		// A full parts store blocks dismissal with only a tip; otherwise the row is redrawn as a
		// spare and reselected.
		if(Player.Instance.partsPlayer.isMax()){
			if(tipsLogic != null){
				tipsLogic.addTips(Localization.instance.Get("maxCont"));
			}
			return;
		}
		robot.disMissRobot();
		items[robotId].SetItem(robotId,getRobotFromList(robotId),false);
		items[robotId].ClickItem();
	}
	
	public void JoinBattleClick(){
		robotAvatar.gameObject.SetActive(false);
		fightDialog.SetActive(true);
		OpenTopCamera(false);
		CloseManager.PushEvent(new CloseManager.BackEvent(CloseFightDialog));
		{
		int i=0;
		Robot robot;
		// One preview per home robot at 0.7 scale, 2 units apart from x = -2 and half a unit above
		// the main avatar.
		for(;i<Player.Instance.robotPlayer.robotlist.Count;i++){
			robot = Player.Instance.robotPlayer.robotlist[i];
			
			fightRobots[i] = (GameAvatarActor)GameAvatarActor.Instantiate(robotAvatarPrefab);
			fightRobots[i].gameObject.transform.parent = robotAvatarPrefab.transform.parent;
			fightRobots[i].transform.position = new Vector3(-2+i*2,robotAvatarPrefab.transform.position.y+0.5f,robotAvatarPrefab.transform.position.z);
			fightRobots[i].transform.localScale = Vector3.one*0.7f;
			fightRobots[i].gameObject.SetActive(true);
			fightRobots[i].CreateActor1(robot);
			
			fractionrLabels[i].text = Localization.Localize("fraction")+robot.Fraction;
		}
		}
	}
	
	public void ChangeRobotClick1(){
		ChangeRobot(0);
	}
	public void ChangeRobotClick2(){
		ChangeRobot(1);
	}
	public void ChangeRobotClick3(){
		ChangeRobot(2);
	}
	public void ChangeRobot(int i){
		CloseDialog();
		// Passes the selected row's spare index; both rows are then redrawn from the updated lists
		// and the selected row is clicked again.
		Player.Instance.robotPlayer.changeSpareToHome(i,(robotId - Player.Instance.robotPlayer.robotlist.Count));
		
		items[i].SetItem(i,getRobotFromList(i),true);
		items[robotId].SetItem(robotId,getRobotFromList(robotId),false);
		items[robotId].ClickItem();
		
	}
	
	
	public void RentClick(){
		OpenTopCamera(false);
		CloseManager.PushEvent(new CloseManager.BackEvent(CloseMoneyDialog));
		robotAvatar.gameObject.SetActive(false);
		moneyDialog.SetActive(true);
		// The starting price is rentMinMoney when the cap setting is 0, otherwise half the cap:
		// Fraction 10 with rentMaxMoney 100 starts at 500 under a 1000 cap.
		if(GameResources.fightDataBase.rentMaxMoney == 0){
			hireMoney = GameResources.fightDataBase.rentMinMoney;
		}else{
			hireMoney = robot.Fraction * GameResources.fightDataBase.rentMaxMoney/2;
		}
		myAddHireMoney(0);
		
	}
	
	public void Rent(){
		CloseDialog();
		// The order lasts rentNextTime seconds on the realtime clock; the server gets the spare
		// index and the chosen price.
		robot.hireTime = GameResources.fightDataBase.rentNextTime + Time.realtimeSinceStartup;
		robot.isHire = true;
		robot.isSendHireMessage = false;
		
		rentedRobotTotal--;
		
		heartStartTime = Time.realtimeSinceStartup;
		
		HireMessage.INSTANCE.SendHireStart(robotId - Player.Instance.robotPlayer.robotlist.Count, hireMoney, 0);

		items[robotId].ClickItem();
		items[robotId].SetRenting(true,0);
		SetRentedLabel();
	}
	
	public void CancelRent(){
		// The check requires a gem balance of at least rentCancelGem. With too few gems, the
		// mill is opened instead.
		if (Player.Instance.rmb >= GameResources.fightDataBase.rentCancelGem) {
			// Gems are deducted locally before the server receives the new balance.
			Player.Instance.addRmb(-GameResources.fightDataBase.rentCancelGem, "CANCEL_RENTORDER_COST");
			DoCancelRent();
			HireMessage.INSTANCE.SendCancelHire(robotId - Player.Instance.robotPlayer.robotlist.Count,Player.Instance.rmb,false);
		}else {
			millClick();
		}
		
	}
	
	/// <summary>
	/// Called by StorageAD after a completed view; same cancel without the charge, and the last
	/// argument is true here but false in CancelRent.
	/// </summary>
	public void ADCancelRent(){
		DoCancelRent();
		HireMessage.INSTANCE.SendCancelHire(robotId - Player.Instance.robotPlayer.robotlist.Count, Player.Instance.rmb, true);
	}
	
	public void DoCancelRent(){
		// Reselecting the row brings back the idle panel and buttons.
		robotStopIndent(robot);
		items[robotId].ClickItem();
	
		heartStartTime = Time.realtimeSinceStartup;
	}
	
	private void SetRentedLabel(){
		// Shows the remaining orders from rentedRobotTotal and hides the rent button when none
		// remain.
		if(rentedRobotTotal > 0){
			rentedLabel.text = Localization.Localize("forrent")+" : "+rentedRobotTotal;
			rentButton.SetActive(true);
		}else{
			rentedLabel.text = Localization.Localize("rentover");
			rentButton.SetActive(false);
		}
	}
	
	private int GetRentOverRmb(Robot robot){
		if(robot == null){
			return 0;
		}
		if(robot.hireMoneyWaitTime <= 0 || robot.hireGetMoney <= 0){
			return 0;
		}
		// Remaining seconds over rentQuickSecPerRmb, rounded up by adding divisor-1 first: 125 s
		// at 60 per gem gives (125+59)/60 = 3.
		int rmb = (int)(robot.hireMoneyWaitTime - Time.realtimeSinceStartup + Player.Instance.rentQuickSecPerRmb - 1) / Player.Instance.rentQuickSecPerRmb;
		if(rmb <= 0){
			rmb = 0;
		}
		return rmb;
	}
	
	public void GetRentedMoney(){
		// Collecting costs the current skip price, which is 0 once the wait ends.
		if (Player.Instance.rmb < GetRentOverRmb(robot)) {
			millClick();
			return;
		}
		Player.Instance.addRmb(-GetRentOverRmb(robot),"GAIN_RENT");
		Player.Instance.addMoney(robot.hireGetMoney);
		// The payout is copied before hireGetMoney is zeroed so the log record still gets it; the
		// label animates from the old balance to the new one.
		int hireMoney = robot.hireGetMoney;
		LabelNumAdd labelNumAdd = moneyNum.gameObject.GetComponent<LabelNumAdd>();
		labelNumAdd.init(Player.Instance.money - robot.hireGetMoney,Player.Instance.money);
		getMoneyDhStart(robot.hireGetMoney);
		robot.hireGetMoney = 0;
		heartStartTime = Time.realtimeSinceStartup;
		
		HireMessage.INSTANCE.SendHireMoney(robotId - Player.Instance.robotPlayer.robotlist.Count);
		AudioManager.PlaySoundOnce("Sound41_shoujinbi");
		items[robotId].ClickItem();
		items[robotId].SetRenting(false,1);
		rentedRobotNum--;
		SetRentedLabel();
		LogRecord logRecord = new LogRecord();
		logRecord.type = 2;
		logRecord.playerId = robot.hirePlayerOtherUid;
		logRecord.roleName = robot.hirePlayerName;
		logRecord.level = robot.hirePlayerLevel;
		// Whole minutes of Time.time.
		logRecord.warTime = (int)Time.time /60;
		logRecord.addMoney = hireMoney;
		logRecord.cup = robot.hirePlayerCup;
		// Newest entries go to the front of the log.
		Player.Instance.logManage.letList.Insert(0,logRecord);
	}
	
	private void getMoneyDhStart(int money){
		getMoneyDh.startDh();
		Vector3 pos = getMoneyButton.transform.position;
		getMoneyDh.addBullet(pos,money);
	}
	
	private int hireMoney;
	
	/// <summary>
	/// Adds num and clamps to [rentMinMoney, max], where max is Fraction * rentMaxMoney, or 99999
	/// when rentMaxMoney is 0; each clamp shows a tip.
	/// </summary>
	private void myAddHireMoney(int num){
		hireMoney += num;
		int max;
		if(GameResources.fightDataBase.rentMaxMoney == 0){
			max = 99999;
		}else{
			max = robot.Fraction * GameResources.fightDataBase.rentMaxMoney;
		}
		if(hireMoney > max){
			hireMoney = max;
			if (GameResources.fightDataBase.rentMaxMoney == 0) {
				TipsLogic.getTipsLogic().addTips(string.Format(Localization.Localize("rentMaxMoneyTips"), max.ToString()));
			} else {
				TipsLogic.getTipsLogic().addTips(string.Format(Localization.Localize("rentMaxMoneyTips"), GameResources.fightDataBase.rentMaxMoney.ToString()));
			}
			
		}else if(hireMoney < GameResources.fightDataBase.rentMinMoney){
			hireMoney = GameResources.fightDataBase.rentMinMoney;
			TipsLogic.getTipsLogic().addTips(string.Format(Localization.Localize("rentMinMoneyTips"),GameResources.fightDataBase.rentMinMoney.ToString()));
		}
		moneyLabel.text = UITool.getLongToString(hireMoney);
	}
	
	public void addHireMoney(){
		myAddHireMoney(1000);
	}
	
	public void reduceHireMoney(){
		myAddHireMoney(-1000);
	}
	
	private int xi = 0;
	/// <summary>
	/// Hold step: under 0.3 the multiplier is 1, otherwise truncated (time+0.2)/0.5 times 10; time
	/// 2 gives 40, a 40000 step.
	/// </summary>
	public void pressAdd(int time){
		if(time < 0.3f)
			xi = 1;
		else
			xi = (int)((time+0.2f)/0.5f)*10;
		myAddHireMoney(xi*1000);
	}
	
	/// <summary>
	/// Same step as pressAdd, subtracted.
	/// </summary>
	public void pressReduce(int time){
		if(time < 0.3f)
			xi = 1;
		else
			xi = (int)((time+0.2)/0.5)*10;
		myAddHireMoney(-xi*1000);
	}

	/// <summary>
	/// Static count of rent orders left; Rent lowers it and SetRentedLabel shows it.
	/// </summary>
	public static int rentedRobotTotal = 0;
	
	public void bergClick(){
		Load.init("Berg",false);
		Logic.isHome = 1;
		UITool.loadScreen("load");
	}
	
	public void OpenTopCamera(bool o){
		topCamera.SetActive(o);
	}
	
	private List<StorageBergUI> bergs;
	public StorageBergUI bergPrefab;
	
	/// <summary>
	/// Replaces the previous berg widgets with one per non-null berg, 50 apart and centred on x 0
	/// using the full map count. With 3 bergs, num is 2 and pos is -50, giving x = -50, 0, 50.
	/// </summary>
	public void SetBergs(Robot robot){
		if(bergs != null){
			foreach(StorageBergUI item in bergs){
				Destroy(item.gameObject);
			}
		}
		bergs = new List<StorageBergUI>();
		bergPrefab.gameObject.SetActive(false);
		StorageBergUI berg;
		int num = robot.bergMap.Values.Count-1;
		int inc = 50;
		int pos = -(int)(num/2.0f*inc);
		int id = 0;
		foreach(Berg item in robot.bergMap.Values){
			if(item != null){
				berg = NGUITools.AddChild1(bergPrefab.transform.parent.gameObject,bergPrefab.gameObject).GetComponent<StorageBergUI>();
				berg.SetUI(item);
				berg.transform.localPosition = new Vector3(pos + id*inc,bergPrefab.transform.localPosition.y,0);
				berg.gameObject.SetActive(true);
				bergs.Add(berg);
				id ++;
			}
		}
	}
}
/// <summary>
/// With ads disabled, Awake hides the ad button and centres the cancel button on x 0.
/// </summary>
public class StorageAD : MonoBehaviour,ADInterface
{
	public Storage storage;
	public GameObject ADButton;
	public GameObject CancelButton;
	
	public GameObject adUiRoot;
	
	void Awake(){
		if (!ADManager.Enabled) {
			ADButton.SetActive(false);
			CancelButton.transform.localPosition = new Vector3(0, CancelButton.transform.localPosition.y, 0);
		}
	}
	
	public void ADButtonClick(){
		ADManager.Show(adUiRoot, null, this);
	}

	public void OnADFinished(bool isCompletedView)
	{
		Debug.LogError("ad watched " + isCompletedView);
		// Only a completed view cancels the order; a partial one is just logged.
		if (isCompletedView) {
			storage.ADCancelRent();
		}
	}
}
