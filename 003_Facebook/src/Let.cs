/*
 * Runs the 2D side of the robot hire screen: it builds the stat panel, shop and icon panels from
 * prefabs, shows the selected robot's owner and hire price, and handles hire, share, invite, renew
 * and back actions. Start hands the robot list to Let3DManage through its static field, and that
 * hand-off starts the robot spawning. After that the two sides call each other with SendMessage on
 * the objects named let2D and let3D. Each side keeps its own mySelect, and the drag callbacks keep
 * the two equal.
 */
using UnityEngine;
using System.Collections.Generic;

public class Let : MonoBehaviour {
	
	List<Robot>robotList;
	
	GameObject let3D;
	public UILabel money;
	public UILabel rmb;
	public GameObject playerCont;
	public UILabel PlayerContName;
	public GameObject UI;
	public GameObject reNewObject;
	public GameObject sucess;
	/// <summary>
	/// Static, so the count outlives this component; reNew adds one and Start hides reNewObject
	/// once it reaches 5.
	/// </summary>
	public static int reNewCount = 0;
	public GameObject letButton;
		public GameObject attackButton;
		public GameObject letAttackButton;
	public GameObject moneyObject;	
	public GameObject rmbObject;
	public GameObject dragTishi;
	GameObject robotCont;	
	/// <summary>
	/// Pedestal index from 0 to 4, changed only by leftDrag and rightDrag, which Let3DManage calls
	/// so that its own index and this one stay equal.
	/// </summary>
	int mySelect ;	
	private TipsLogic tipsLogic;	
	GameObject temp;	
	GameObject shop ;
	
	public GameObject tishi;
	public GameObject fbShareBtn;
	public StartBj startBj;
	GameObject myIconCont ;	
	GameObject tIconCont ;
	IconCont iconCont ;
	public GameObject backObject;
	public UILabel powerNum;
	public UILabel powerNum1;
	public GameObject iniveObj;
	public GameObject iniveUI;
	
	public void changeScreen(){
		UITool.OpenUI(startBj.gameObject);
		startBj.endDH();
	}
	private bool isLoad ;
	void Start () {
		TeacherData.screen = "let";
		robotList = Player.Instance.robotOtherPlayer.robotlist;
		Let3DManage.robotList = robotList;	
		money.text = UITool.getLongToString( Player.Instance.money);
		
		let3D = GameObject.Find("let3D");
		temp = Resources.Load("UI/prefab/let/LetRobotCont", typeof(GameObject)) as GameObject;
		
		robotCont = NGUITools.AddChild(UI,temp);	
		temp = null;
		
	
		// Start fills every panel from robotList[0], the slot Let3DManage selects first, so the
		// list must hold at least one robot.
		robotCont.SendMessage("initRobotCont",robotList[0]);	
		temp = Resources.Load("UI/prefab/home/Mill", typeof(GameObject)) as GameObject;
	

		
		shop = NGUITools.AddChild(UI,temp);
		UITool.CloseUI(shop);
		
		temp = null;	
		
		temp = Resources.Load("UI/prefab/assemble/IconCont", typeof(GameObject)) as GameObject;
	
		myIconCont = NGUITools.AddChild(UI,temp);
		iconCont = myIconCont.GetComponent<IconCont>();
		UITool.CloseUI(myIconCont);
		temp = null;
		
		temp = Resources.Load("UI/prefab/eggWar/tIconCont", typeof(GameObject)) as GameObject;

		tIconCont = NGUITools.AddChild(UI,temp);
		UITool.CloseUI(tIconCont);
		temp = null;
		
		UITool.OpenUI(playerCont);
		PlayerContName.text = robotList[0].hirePlayerName;
		
		letButton.SendMessage("init",robotList[0]);
		
		if (reNewCount>=5){
			UITool.CloseUI(reNewObject);
		}
		UITool.CloseUI(fbShareBtn);
		PointData data = Player.Instance.pointManage.getPointData(Player.Instance.pvePointId);
		// level counts from 1 and wear from 0, so level 1 shows wear[0], with a minus in front.
		powerNum.text = "-"+data.wear[data.level-1].ToString();
		powerNum1.text = "-"+data.wear[data.level-1].ToString(); 
		Player.Instance.myunion.initInveObject(iniveObj);
	}
	
	
	
	// Update is called once per frame
	void Update () {
		rmb.text = UITool.getLongToString( Player.Instance.rmb);
		
		// Runs on the first frame only: it fetches tipsLogic, which letClick needs for its
		// no-money tip, closes the shop again and starts startBj.
		if (!isLoad){
			UITool.CloseUI(shop);
			tipsLogic = TipsLogic.getTipsLogic();
			startBj.startDH();
			isLoad = true;
		}
	}
	
	public void reNew()
	{
		
		reNewCount++;
		Load.init("let",false);
		Load.init("let",false);
		changeScreen();
	
	}
	
	public void openShop()
	{
		UITool.OpenUI(shop);
		shop.SendMessage("init");
	}
	
	
	/// <summary>
	/// Let3DManage.dragEnd calls this only for an index below robotList.Count; closeRobotUI hides
	/// the same three objects while the carousel turns.
	/// </summary>
	public void OpenRobotUI(int num)
	{
		UITool.OpenUI(robotCont);	
		UITool.OpenUI(letButton);
		UITool.OpenUI(playerCont);
		robotCont.SendMessage("initRobotCont",robotList[num]);
		robotCont.SendMessage("myStartDH");
		
		PlayerContName.text = robotList[num].hirePlayerName;
		letButton.SendMessage("init",robotList[num]);
		
	}
	
	public void closeRobotUI(){
		UITool.CloseUI(robotCont);	
		UITool.CloseUI(letButton);	
		UITool.CloseUI(playerCont);	
	}
	
	/// <summary>
	/// Hires robotList[mySelect] when money covers hireGetMoney, and an equal amount passes, so
	/// money 500 at price 500 leaves 0. On success it leases the robot, sends the owner's playerId
	/// and the robot id through HireMessage, hides the controls and has let3D run selelctClick.
	/// </summary>
	public void letClick()
	{	
		if (Player.Instance.money >= robotList[mySelect].hireGetMoney )
		{
	
		
			Player.Instance.addMoney(-robotList[mySelect].hireGetMoney);
			Player.Instance.robotPlayer.leaseRobot(robotList[mySelect]);
			money.text = UITool.getLongToString( Player.Instance.money);
			

			HireMessage.INSTANCE.SendLet(robotList[mySelect].playerId,robotList[mySelect].id);
			
			UITool.CloseUI(moneyObject);  
			UITool.CloseUI(rmbObject);  
			UITool.CloseUI(letButton);
			UITool.CloseUI(robotCont);	
			UITool.CloseUI(reNewObject);
			UITool.CloseUI(attackButton);
			UITool.CloseUI(tishi);
			UITool.CloseUI(backObject);
			
			let3D.SendMessage("selelctClick");	
			UITool.CloseUI(playerCont);
			
			Player.Instance.robotPlayer.setWarBufferList();
		}
		else{
			tipsLogic.addTips(Localization.instance.Get("noMoney"));
		}
		
		
	}
	
	/// <summary>
	/// Let3DManage.selectEnd calls this; it shows the post-hire buttons, including the share button
	/// that Start hid.
	/// </summary>
	public void letOk(){
		UITool.OpenUI(letAttackButton);
		UITool.OpenUI(sucess);
		UITool.OpenUI(fbShareBtn);
	}
	
	public void inWar(){
		UITool.inFight(true,null,GameState.FightMode.PVE);
	}
	
	public void FbShareLet(){
		GameObject totalLogicObj = GameObject.Find("netTotalLogic");
		totalLogicObj.GetComponent<TotalLogicUI>().openFbShare();
		totalLogicObj.GetComponent<TotalLogicUI>().FBShareTip.SendMessage("init",7);
	}
	
	
	
	/// <summary>
	/// Uses the same wrap as Let3DManage over five slots, whatever robotList.Count is: 0 goes to 4
	/// here, and rightDrag takes 4 to 0.
	/// </summary>
	public void leftDrag(){
		
		mySelect--;
		if (mySelect <0 ){
			mySelect = 4;
		}
	
	}
	
	public void rightDrag(){
		
		mySelect++;
		if (mySelect >4 ){
			mySelect = 0;
		}
	}	
		
	/// <summary>
	/// let3D updates its own index, calls back leftDrag here and turns the carousel, so both
	/// indexes move together.
	/// </summary>
	public void leftDrag1(){
		let3D.SendMessage("leftDrag");
	}
	
	public void rightDrag1(){
		let3D.SendMessage("rightDrag");
	}
	
	
	public void openDragTishi(){
		UITool.OpenUI(dragTishi);
	}
	
	public void closeDragTishi(){
		UITool.CloseUI(dragTishi);
	}
	
	
	/// <summary>
	/// name comes from LetRoBotCont.QualityClick; an unmatched name leaves a new empty Parts, which
	/// is still shown.
	/// </summary>
	public void ShowLetQualityCont(string name){
		Parts part = new Parts();
		switch(name){
			case "head":
				part = robotList[mySelect].getParts(Constant.PartsTYPE.HEAD);
			break;
			
			case "body":
				part = robotList[mySelect].getParts(Constant.PartsTYPE.BODY);
			break;	
			
			case "arm":
				part = robotList[mySelect].getParts(Constant.PartsTYPE.ARM);
			break;	
			
			case "leg":
				part = robotList[mySelect].getParts(Constant.PartsTYPE.LEG);
			break;	  
			
			case "weapon":
				part = robotList[mySelect].getParts(Constant.PartsTYPE.WEAPON);
			break;	
			
			default:
			break;
				
		}
		
		UITool.OpenUI(tIconCont);
		tIconCont.GetComponent<IconCont>().initPartsCont(part);
		tIconCont.GetComponent<IconCont>().startDh();
	}
	
	
	
	public void BackHome()
	{	
		Load.init("home",false);
		changeScreen();
		
	}
	
	/// <summary>
	/// The first failing check shows its tip and stops: an owner below level 13 (so 12 is refused),
	/// an owner in the player's own union, or iniveNum reaching iniveTotal. A null hireUnionName
	/// skips the union check.
	/// </summary>
	public void invClick(){
		if (robotList[mySelect].hirePlayerLevel<13){
			TipsLogic.getTipsLogic().addTips1(Localization.instance.Get("guildtips23"));
			return;
		}
		if (robotList[mySelect].hireUnionName!=null && robotList[mySelect].hireUnionName.Equals(Player.Instance.myunion.myUnion.name)){
			TipsLogic.getTipsLogic().addTips1(Localization.instance.Get("guildtips21"));
			return;
		}
		if (Player.Instance.myunion.iniveNum>=Player.Instance.myunion.iniveTotal){
			TipsLogic.getTipsLogic().addTips1(Localization.instance.Get("guildtips5"));
			return;
		}
		UITool.OpenUI(iniveUI);
		Player.Instance.otherUID = robotList[mySelect].playerId;
		iniveUI.GetComponent<IniveUI>().init(0);
	}
}
