/*
 * Fills one log row from a LogRecord that LogUI passes in through SendMessage("init"), and handles
 * that row's buttons. Rent rows (type 2) show only a visit button. Attack (type 1) and defense
 * (type 0) rows show the result, stars, cup change and rewards, and defense rows may offer a
 * revenge button. init stores the opponent id, record id, name and result in fields. shareClick,
 * attackClick and visitClick later read these fields, so init must run first.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 2012-08-14
/// 单个记录ui
/// </summary>
public class RecordUI : MonoBehaviour {
	public UILabel noAttacklabel;
	public GameObject end;

	public GameObject attackButton;//攻击按钮

	public UILabel name;//名字UILabel
	public UILabel level;//等级UILabel
	public UILabel warTime;//战斗时间UILabel
	public UILabel addMoney;//增加或者损失的钱
	public UILabel cup;//奖杯数UILabel
	public UILabel addCup;//奖杯增加或者损失
	public UILabel resultLabel; //胜利状态

	public List<UISprite> levelList;//角色战力图标
 	
	public GameObject visitBtn;//拜访按钮
	
	private long playerID;//对方id
	/// <summary>
	/// Sent together with playerID in the online revenge request.
	/// </summary>
	private long recordId;//复仇所用id
	private string otherName;//记录另一玩家Name

	Color mygreen = new Color(128f/255f, 1, 1f/255f);
	Color myred = new Color(1, 30f/255f, 0f/255f);

	/// <summary>
	/// init sets this only for non-rent rows; rent rows keep true, so sharing from one of them uses
	/// tip 9.
	/// </summary>
	bool isSuccess = true;

	/// <summary>
	/// Grey color for stars that were not earned.
	/// </summary>
	Color color = new Color(62f/255f, 62f/255f, 62f/255f);//未获得星星颜色

	//获得物品部分
	public GameObject getObjs;//获得物
	public UILabel expNumLabel;
	public UILabel bergNum;
	public UILabel moodNum;

	void Start(){
	}

	/// <summary>
	/// 2012-07-23
	/// 初始化
	/// </summary>
	/// <param name="record">War record.</param>
	public void init(LogRecord record){
		recordId=record.id;
		playerID = record.playerId;
		name.text = record.roleName;

		otherName = record.roleName;

		level.text = record.level.ToString();
		// The cast applies to Time.time, so seconds since startup become whole minutes: Time.time
		// 725.4 gives 725/60 = 12, and with warTime 5 the value passed on is 7.
		warTime.text = UITool.TimeToStringMinute((int)Time.time/60 - record.warTime,1);
		if(record.addMoney>=0){
			addMoney.text =  record.addMoney.ToString();
		}else{
			addMoney.text =  record.addMoney.ToString();
		}
		cup.text = record.cup.ToString();
		//如果存储中的record的Type为2则为rent类型的
		if(record.type == 2)//rent
		{
			// Rent rows hide the end object and the rewards and show the visit button; no result,
			// stars or cup change are filled in.
			UITool.CloseUI(end);
			UITool.OpenUI(visitBtn); 
			UITool.CloseUI(getObjs);
		}else
		{


			if(record.type == 1)//attack
			{
				UITool.CloseUI(attackButton);	
				UITool.CloseUI(visitBtn); 
			}else//def
			{
				// The revenge button appears only when warNum is 0 and deftype is 0. Otherwise the
				// label shows noattack1 when warNum > 0 and noattack2 in the remaining cases.
				if(record.warNum==0&&record.deftype==0)
				{
					UITool.OpenUI(attackButton);	
					UITool.CloseUI(noAttacklabel.gameObject);
				}
				else 
				{
					if(record.warNum>0){

						UITool.CloseUI(attackButton);	
						UITool.OpenUI(noAttacklabel.gameObject);

                        noAttacklabel.text = Localization.instance.Get("noattack1");
					}
					else{
						
						UITool.CloseUI(attackButton);	
						UITool.OpenUI(noAttacklabel.gameObject);

						noAttacklabel.text =  Localization.instance.Get("noattack2");
					}
				}
				
				UITool.CloseUI(visitBtn); 
			}


			// Zero and positive values get a "+", so 0 shows "+0" and 12 shows "+12", while -12
			// shows "-12".
			if(record.addCup>=0){
				addCup.text = "+" + record.addCup;
			}else{
				addCup.text = record.addCup.ToString();
			}

			string s = Localization.instance.currentLanguage;

			// The text is chosen by type: 0 uses the defense strings and anything else here uses
			// the attack strings.
			if(record.isSuccess)
			{
				if(record.type==0)
				{
					resultLabel.text = Localization.instance.Get("logdefensesuccess");

				}else
				{
					resultLabel.text = Localization.instance.Get("logattacksuccess");
				}
				resultLabel.color = mygreen ; 
				isSuccess=true;
			}
			else
			{
				if(record.type==0)
				{

					resultLabel.text =  Localization.instance.Get("logdefensefail");
				}else
				{
					resultLabel.text =  Localization.instance.Get("logattackfaile");

				}
				resultLabel.color = myred;
				isSuccess=false;
			}

			// All stars are first made visible and grey, and then the first winNum are turned
			// white. With 3 stars and winNum 2 this gives white, white, grey; winNum must not
			// exceed levelList.Count because it indexes the same list.
			for(int i=0;i<levelList.Count;i++)
			{
				levelList[i].gameObject.SetActive(true);
				levelList[i].spriteName="star";
				levelList[i].color=color;
			}
			for(int i = 0;i<record.winNum;i++)
			{
				levelList[i].gameObject.SetActive(true);
				levelList[i].spriteName="star";
				levelList[i].color=Color.white;
			}

			UITool.OpenUI(getObjs);

			// Nonzero experience shows with no sign on attack rows and with "-" on defense rows;
			// zero shows "0" either way.
			if(record.expNum == 0){
				expNumLabel.text = "0";
			}else if(record.type == 1){
				expNumLabel.text = record.expNum.ToString();
			}else{
				expNumLabel.text = "-" + record.expNum.ToString();
			}
			
			if(record.bergNum == 0){
				bergNum.text = "0";
			}else{
				bergNum.text = record.bergNum.ToString();
			}

			if(record.moodNum == 0){
				moodNum.text = "0";
			}else{
				moodNum.text = record.moodNum.ToString();
			}

			
			// Attack rows turn the reward labels green and defense rows turn them red.
			SetColor(record.type);
		}
		
		initBj();
	}
	/// <summary>
	/// 2012-08-14
	/// 分享战报
	/// </summary>
	public void shareClick(){
		
		// The branches differ only in the tip id sent to FBShareTip: 9 for a win and 10 for a
		// loss. The static FBShareLogic.otherName is set before that init.
		if(isSuccess){
			GameObject netTotal = GameObject.Find("netTotalLogic");
			netTotal.GetComponent<TotalLogicUI>().openFbShare();
			FBShareLogic.otherName = otherName;
			netTotal.GetComponent<TotalLogicUI>().FBShareTip.SendMessage("init",9);
		}else{
			GameObject netTotal = GameObject.Find("netTotalLogic");
			netTotal.GetComponent<TotalLogicUI>().openFbShare();
			FBShareLogic.otherName = otherName;
			netTotal.GetComponent<TotalLogicUI>().FBShareTip.SendMessage("init",10);
		}

	}
	/// <summary>
	/// 2012-08-14
	/// 复仇
	/// </summary>
	public void attackClick(){
		// This flag stops repeated online requests until LogUI.Start clears it again.
		if(!LogUI.isSendMessage){
			Player.Instance.otherUID = playerID;

			// Online, the code sends the revenge request and shows the net-connect indicator.
			// Offline, it tells homeMain2D to start the revenge battle directly. Both paths set
			// isRevenge.
			if(BeelzebubRpcClient.getIsNet()){
				UITool.addNetConnect();
				HomeMessage.INSTANCE.sendOnline(playerID,recordId);
				LogUI.isSendMessage = true;

				OtherPlayer.isRevenge = true;
				
			}else{
				OtherPlayer.isRevenge = true;
				GameObject home = GameObject.Find("homeMain2D");
				if(home!=null)
				{
					home.SendMessage("inRevengeWar");
				}
			}
		}
	}
	/// <summary>
	/// 2012-08-14
	/// 攻击被雇佣的按钮
	/// </summary>
	public void buttonClick(){
	}
	public void visitClick()
	{
		// Loads the other player's scene as a visit, not a war or revenge, sets the target uid,
		// switches the home screen, and counts the visit in jobManage.
		Load.init("otherPlayer",false);
		OtherPlayer.isWar = false;
		OtherPlayer.isRevenge = false;
		Player.Instance.otherUID = playerID;
		GameObject home = GameObject.Find("homeMain2D");
		home.SendMessage("changeScreen");
		Player.Instance.jobManage.addVisit();

	}

	void initBj(){
	}
	
	/// <summary>
	/// Types other than 0 and 1 leave the label colors unchanged.
	/// </summary>
	void SetColor(byte type)
	{
		if(type == 1)
		{
			addMoney.color =Color.green ;
			expNumLabel.color =Color.green ;
			moodNum.color =Color.green ;
			bergNum.color =Color.green ;
		}
		else if (type == 0)
		{
			addMoney.color =Color.red;
			expNumLabel.color =Color.red ;
			moodNum.color =Color.red ;
			bergNum.color = Color.red;
		}
		
	}
}
