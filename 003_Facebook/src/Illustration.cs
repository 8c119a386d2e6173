/*
 * Builds and runs the robot collection screen: Start makes one list entry for the collect-reward
 * robot plus one per robot in IllustrationsManager, then auto-selects an entry. ClickItem shows
 * the chosen robot's avatar, part icons and stars. ShowDetails opens the per-robot bonus dialog,
 * and GetBonus pays out its bonuses. The daily reward panel, its countdown and the summary dialog
 * all read the same IllustrationsManager.instance fields (received, getMoney, getRmb, nextTime,
 * startTime), so FlushDialyPanel must run whenever those change. IllustrationsManager keeps each
 * robot's owned parts as per-type bit masks, and the view and the red dots derive their state from
 * those bits.
 */
using UnityEngine;
using System.Collections.Generic;

public class Illustration : MonoBehaviour
{
	public GameAvatarActor robotAvatarPrefab;
	private GameAvatarActor robotAvatar;
	public GameObject lockAvatar;
	public UILabel robotName;
	public GameObject icons;
	public GameObject[] iconQuality;
	public UISprite[] iconPart;
	public RobotItem itemPrefab;
	public List<RobotItem> items;
	
	public UILabel collectRate;
	
	public GameObject detailButton;
	
	public GameObject mainUi;
	public GameObject dialog;
	public UILabel dialogName;
	public UILabel buffer;
	
	public UISprite[] iconSprites;
	public BonusButton[] bonusButton;
	public GameObject center;
	public UIDraggablePanel itemPanel;
	private float panelY0;
	private float panelX0;
	
	public GameObject rewardObj;
	public UILabel rewardMoney;
	public UILabel rewardRmb;
	public UILabel nextTime;
	public UILabel nextTime2;
	
	public GameObject messageDialog;
	public UILabel dialogDiamondsNum;
	public UILabel dialoggoldsNum;
	public UILabel moneyNum;
	
	public UILabel rmbNum;
	public GetMoneyDh getMoneyDh;
	public GameObject diamonPos;
	
	private int leftTime;
	private bool isFalseTime;
	
	public UILabel fullPartsReward;
	public UILabel[] oneGetReward;
	public UILabel illDailyReward;

	public List<UILabel> havePartsNum = new List<UILabel>();
	private int[] havedNum = new int[6];
	public static List<string> oneGetRewardString = new List<string>();
	
	public GameObject getRewardRedTip;
	public GameObject getRewardTextObj;
	public GameObject checkBtnRed;
	
	public GameObject normalIcons;

	public CollectRewardRobotManager collectRewardRobotIcons;
	public GameObject rmbTishiPartent;
	
	public UISprite[] stars;
	
	public UILabel sourceLabel;
	
	void Start(){
		TeacherData.screen = "illustrations";

		messageDialog.SetActive(false);
		PartSkinLoader.instance.AllClear();
		items=new List<RobotItem>();
		// totalCount is summed again below from each robot's count, so it must start at zero on
		// every screen load.
		IllustrationsManager.instance.totalCount=0;
		RobotItem item;
		// Entry 0 is the collect-reward robot. Its name is the type-0 part name for
		// collectRewardRobotId, cut at the first '_', the same rule CreateIllustrationsRobot uses
		// for real robots.
		IllustrationsManager.IllustrationsRobot ir = new IllustrationsManager.IllustrationsRobot();
		PartsData pd2 = Player.Instance.partsDadaManage.GetPartData(0,IllustrationsManager.instance.collectRewardRobotId);
		string name2 = pd2.name.Split('_')[0];
		ir.name = name2;

		item = Instantiate(itemPrefab) as RobotItem;
		item.SetItem(0,ir,itemPrefab.transform.parent);
		item.name = "item"+0;
		items.Add(item);	
		
		int i;
		// Each robot recomputes its own rate before its count is added. Entries follow dictionary
		// enumeration order after entry 0.
		foreach(IllustrationsManager.IllustrationsRobot r in IllustrationsManager.instance.list.Values){
			i=r.id;
			r.CountCollectRate();
			IllustrationsManager.instance.totalCount += r.count;
			item= Instantiate(itemPrefab) as RobotItem;
			item.SetItem(i,r,itemPrefab.transform.parent);
			item.name = "item"+i;
			items.Add(item);	
		}
		IllustrationsManager.instance.SetCollectRate();
		// The template is only needed for cloning. Once all entries exist, it is hidden and its
		// RobotItem component is destroyed.
		itemPrefab.gameObject.SetActive(false);
		Destroy(itemPrefab);
		
		icons.SetActive(false);
		robotAvatarPrefab.gameObject.SetActive(false);
		lockAvatar.SetActive(true);
		
		// This keeps two decimals of the percentage. For example, 0.12346 × 10000 = 1234.6, which
		// rounds to 1235, and 1235 / 100 gives "12.35%".
		collectRate.text = Mathf.RoundToInt(IllustrationsManager.instance.collectRate*10000)/100f+"%";
		dialog.SetActive(false);
		mainUi.SetActive(true);
		detailButton.SetActive(false);
		
		// The starting position is saved so ScrollItemPanel can tween along Y while keeping the
		// original X.
		panelX0 = itemPanel.transform.localPosition.x;
		panelY0 = itemPanel.transform.localPosition.y;
		FlushDialyPanel();
		isFalseTime=false;
		// The red tip and its text show only when a daily reward is unclaimed and nonzero.
		// FlushDialyPanel, GetDialyReward and ShowMessage use the same test.
		if(IllustrationsManager.instance.received
			||(IllustrationsManager.instance.getMoney==0&&IllustrationsManager.instance.getRmb==0)
		){
			UITool.CloseUI(getRewardRedTip);
			UITool.CloseUI(getRewardTextObj);
		}else{
			UITool.OpenUI(getRewardRedTip);
			UITool.OpenUI(getRewardTextObj);
		}
		moneyNum.text = UITool.getLongToString(Player.Instance.money);
		collectRewardRobotIcons.Init();
		// This selects an entry, either the one with an unclaimed bonus or entry 0, so item is set
		// before any detail button press.
		ScrollItemPanel();
	}
	
		
	
	/// <summary>
	/// Holds the currently selected entry. ClickItem sets it, and ShowDetails, Close and
	/// ScrollItemPanel read it.
	/// </summary>
	private RobotItem item;
	/// <summary>
	/// Gets called through RobotItem.ClickItem with that entry's id, which is also used as the
	/// index into items. Id 0 renders the collect-reward robot from the getedIds bits; any other id
	/// renders a robot from its part masks.
	/// </summary>
	public void ClickItem(int id){
		item=items[id];
		icons.SetActive(false);
		collectRewardRobotIcons.gameObject.SetActive(id<=0);
		
		
		// The previous avatar is destroyed immediately so that only one instance sits under the
		// prefab's parent.
		if(robotAvatar!=null){
			robotAvatar.gameObject.SetActive(false);
			DestroyImmediate(robotAvatar.gameObject);
		}
		if(id>0){
			// r is kept in a field so ShowDetails and GetBonus act on the last robot shown.
			r = IllustrationsManager.instance.list[item.robotName];
			
			robotName.text = Localization.Localize(r.name)+" "+Localization.instance.Get("pokedex");
			
			// Reading isShowAble also fills r.highParts, which the loop below reads. It is true
			// when at least one part type has any quality owned.
			if(r.isShowAble){
				lockAvatar.SetActive(false);
				icons.SetActive(true);
				Parts[] ps = new Parts[5];
				for(int i=0;i<5;i++){
					ps[i] = new Parts();
					// A type with no owned part still needs a name to draw, so it falls back to
					// the lowest-quality id qIds[0]. Its level is set to -1 below.
					if(r.highParts[i]<0){
						ps[i].name = Player.Instance.partsDadaManage.GetPartData(i,r.qIds[0]).name;
					}else{
						ps[i].name = Player.Instance.partsDadaManage.GetPartData(i,r.highParts[i]).name;
					}
					ps[i].initNameList();
				
					GameTool.CreateRobotIcon(iconQuality[i],Vector3.zero,
						r.name.ToLower(),((Constant.QualityTYPE)r.GetPartQuality(i)).ToString().ToLower()
						,400,-1,true);	
					if(r.FindHighPart(i)<0){
						iconQuality[i].SetActive(false);
					
						ChangeGray(iconPart[i].gameObject,true);
						ps[i].level = -1;
					}else{
						ChangeGray(iconPart[i].gameObject,false);
					}
				}
				
				// When GameSetting.LD is set, loaded skins and asset bundles are cleared before
				// the new avatar loads its parts.
				if(GameSetting.LD){
					PartSkinLoader.instance.AllClear();
					PartSkinLoader.instance.clearAssetBundle();
					GameTool.GC();
				}
				robotAvatar=null;
				robotAvatar = Instantiate(robotAvatarPrefab)as GameAvatarActor;
				robotAvatar.gameObject.transform.parent = robotAvatarPrefab.transform.parent;
				
				robotAvatar.gameObject.SetActive(true);
				robotAvatar.CreateActorParts(ps);
				sourceLabel.text = ps[0].GetSourceText();
			}else{
				lockAvatar.SetActive(true);
				icons.SetActive(false);
				Parts part = new Parts();
				part.name = Player.Instance.partsDadaManage.GetPartData(0,r.qIds[0]).name;
				part.initNameList();
				sourceLabel.text = part.GetSourceText();
			}
			
			// Stars come from the rarity of the robot's type-0 part at qIds[0].
			SetStars(Player.Instance.partsDadaManage.GetPartData(0,r.qIds[0]).rarity);


		}else{
			lockAvatar.SetActive(false);
			robotName.text = Localization.Localize(item.robotName);
			Parts[] ps = new Parts[5];
			for(int i=0;i<5;i++){
				ps[i] = new Parts();
				ps[i].name = Player.Instance.partsDadaManage.GetPartData(i,IllustrationsManager.instance.collectRewardRobotId).name;
				ps[i].initNameList();
				// Bit i of getedIds marks part type i as obtained. For example, getedIds = 0b00101
				// leaves types 0 and 2 normal and sets types 1, 3 and 4 to level -1.
				if(((IllustrationsManager.instance.getedIds>>i)&1)==0)ps[i].level = -1;
			}
			sourceLabel.text = ps[0].GetSourceText();
			SetStars(Player.Instance.partsDadaManage.GetPartData(0,IllustrationsManager.instance.collectRewardRobotId).rarity);
			robotAvatar=null;
			robotAvatar = Instantiate(robotAvatarPrefab)as GameAvatarActor;
			robotAvatar.gameObject.transform.parent = robotAvatarPrefab.transform.parent;
			
			robotAvatar.gameObject.SetActive(true);
			robotAvatar.CreateActorParts(ps);

		}
		
		detailButton.SetActive(true);
		
	}
	
	/// <summary>
	/// Shows the first star objects and hides the rest. For example, star = 3 with five sprites
	/// leaves indices 0–2 visible.
	/// </summary>
	void SetStars(int star){
		Debug.Log("set star:"+star);
		for(int i=0;i<stars.Length;i++){
			if(i<star){
				stars[i].gameObject.SetActive(true);
			}else{
				stars[i].gameObject.SetActive(false);
			}
		}
	}
	
	public void Return(){
		
		Load.init("home",false);
		Load.isHomeLoad=true;
		Application.LoadLevel("load");
	}
	
	/// <summary>
	/// Holds the robot selected by the last ClickItem with id &gt; 0. It is null until the first
	/// such click.
	/// </summary>
	private IllustrationsManager.IllustrationsRobot r;
	
	public void ShowDetails(){
		// Guards against opening the robot dialog before any robot has been selected.
		if(r==null&&item.id>0) return;
		
		mainUi.SetActive(false);
		
		if(item.id==0){
			collectRewardRobotIcons.OpenRobotDialog();
			
		}else{
			dialog.SetActive(true);
			
			dialogName.text = Localization.Localize(item.robotName)+" "+Localization.instance.Get("pokedex");
			Buffer bu = Player.Instance.bufferDataManage.getSameNameBuffer(item.robotName);
			int id = bu.id;
			
			string cont=Player.Instance.bufferDataManage.getSameNameBufferCont(id);
			buffer.text = cont;
			
			// The grid is laid out as type i by quality j at index i*5+j. For example, type 2 at
			// quality 3 uses iconSprites[13]. Qualities the robot lacks are drawn grey.
			for(int i=0;i<5;i++){
				for(int j=0;j<5;j++){
					bool has=r.HasPart(i,j);
					Constant.QualityTYPE cType=(Constant.QualityTYPE)j;
					string level = cType.ToString().ToLower();
					GameTool.CreateRobotIcon(iconSprites[i*5+j].gameObject,Vector3.zero,item.robotName.ToLower(),
						level,600,-1,true);	
					if(!has){
						ChangeGray(iconSprites[i*5+j].gameObject,true);
						
					}else{
						ChangeGray(iconSprites[i*5+j].gameObject,false);
					}
				}
			}
			
			// There are eleven bonuses. Index 0–4 needs every type at that quality, 5–9 needs
			// every quality of type index−5, and 10 needs a full collection rate. Claimed bonuses
			// are hidden, and unearned ones are shown grey.
			for(int i=0;i<11;i++){
				if(!r.GetedBonus(i)){
					bonusButton[i].gameObject.SetActive(true);
					bonusButton[i].bonus.transform.parent.gameObject.SetActive(true);
					bonusButton[i].bonus.text = IllustrationsManager.instance.bonus[i].ToString()+"x";
					if(r.HasBouns(i)){
						bonusButton[i].ChangeGray(false);
					}else{
						bonusButton[i].ChangeGray(true);
					}	
				}else{
					bonusButton[i].gameObject.SetActive(false);
				}
			}
			int diamond = 0;
			int money = 0;
			// Each oneGetRewardString entry is "diamond|money". Index 0 is the full-suit reward,
			// and index 1–5 matches quality bonuses 0–4. Only the money total is displayed.
			for(int i=0;i<5;i++){
				if(r.HasBouns(i)){
					string s = oneGetRewardString[i+1];
					string[] ss=s.Split('|');
					diamond+=int.Parse(ss[0]);
					money+=int.Parse(ss[1]);
				}
			}
			if(r.HasSuit()){
				string s = oneGetRewardString[0];
				string[] ss=s.Split('|');
				diamond+=int.Parse(ss[0]);
				money+=int.Parse(ss[1]);
			}
			fullPartsReward.text = string.Format(Localization.instance.Get("illrewardgolds")
			    ,money.ToString());
			

			
			// Registers Close so that the back handling through CloseManager closes this dialog.
			CloseManager.PushEvent(new CloseManager.BackEvent(
					new CloseManager.BackEvent.BackEventHandler(this.Close)));
		}

	}
		
	public void Close(){
		dialog.SetActive(false);
		mainUi.SetActive(true);
		
		// The entry's red dot and the check button dot are refreshed, because bonuses may have
		// been claimed while the dialog was open.
		item.CheckRedPoint();
		SetCheckRedPoint(false);
		ScrollItemPanel();
	}
	
	public void CloseDialog(){
		CloseManager.DoClose();
	}
	
	/// <summary>
	/// Pays bonus i of the current robot in rmb, hides its button, marks the bit as claimed and
	/// sends the claim with the new rmb total.
	/// </summary>
	public void GetBonus(int i){
		if(!r.HasBouns(i)){
			return;
		}
		Player.Instance.addRmb(IllustrationsManager.instance.bonus[i],"HANDBOOK_REWARD");
		bonusButton[i].gameObject.SetActive(false);
		r.SetGetedBouns(i);
		bonusButton[i].bonus.transform.parent.gameObject.SetActive(false);
		HomeMessage.INSTANCE.sendCollectReward(r.name, Player.Instance.rmb, i);
		GiftRewardManager.GetInstance(rmbTishiPartent).initCjReward(IllustrationsManager.instance.bonus[i]);
	}
	
	public void CloseMessageDialog(){
		mainUi.SetActive(true);
		messageDialog.SetActive(false);
	}
	
	/// <summary>
	/// Includes inactive children, so hidden sprites are tinted too. Grey is RGB 100/255 on each
	/// channel.
	/// </summary>
	private void ChangeGray(GameObject sss,bool gray){
		foreach(UISprite s in sss.GetComponentsInChildren<UISprite>(true)){
			if(gray){
				s.color = new Color(100f/255f,100f/255f,100f/255f);
			}else{
				s.color = Color.white;
			}
		}
	}
	
	private bool isChanging;
	private void ScrollItemPanel(){//滑到最新拿到的一个地方去
		// HasNewIndex returns a robot id, which is used directly as the items index. With no
		// pending bonus, entry 0 is selected only if nothing has been selected yet.
		int i = IllustrationsManager.instance.HasNewIndex();
		if(i<0){
			if(item==null){
				items[0].ClickItem();
			}
			return;
		}
		items[i].ClickItem();
		// Each entry is treated as 70 units tall. For example, index 3 moves the panel to local y
		// 210.
		float ss = (float)i*70;
		isChanging=true;
		
		iTween.MoveTo(itemPanel.gameObject,iTween.Hash(
			"position",new Vector3(panelX0,ss,0),
		    "easetype", iTween.EaseType.easeOutQuad,   
		    "time", .8f,   
			"islocal",true,
			"oncomplete","ChangingComplete",
			"oncompletetarget",gameObject
		));

	}
	private void ChangingComplete(){
		isChanging=false;
	}
	
	void LateUpdate(){
		if(isChanging){
			// While the tween runs, the clip window follows the panel's Y so that the visible
			// region stays in place. The window is 300×380, centred at −(y+30).
			itemPanel.panel.clipRange=new Vector4(0 , -(itemPanel.transform.localPosition.y+30),300,380);
		}
		if(nextTime.gameObject.activeSelf){
			if(!isFalseTime){
				// The remaining time is nextTime minus the seconds elapsed since startTime. For
				// example, 3600 − 600 gives 3000, which shows 0 hours and 50 minutes.
				leftTime = (int)(IllustrationsManager.instance.nextTime-(Time.time-IllustrationsManager.instance.startTime));
				nextTime.text = Localization.Localize("tujian5")+SecondToTime(leftTime);
				nextTime2.text = Localization.Localize("tujian5")+SecondToTime(leftTime);
			}else{
				nextTime.text = Localization.instance.Get("notreceivetime");
				nextTime2.text = Localization.instance.Get("notreceivetime");
				
			}
			// Once the countdown reaches zero, the reward becomes claimable again and the panel
			// switches back to the reward view.
			if(leftTime <= 0){
				IllustrationsManager.instance.received=false;
				FlushDialyPanel();
			}
		}
		rmbNum.text = UITool.getLongToString(Player.Instance.rmb);
	}
	
	/// <summary>
	/// Does nothing if the reward was already received or both amounts are zero. Otherwise it pays
	/// money and rmb locally, sends the request, and switches to the "not receivable" text with a
	/// 24-hour leftTime.
	/// </summary>
	public void GetDialyReward(){
		if(IllustrationsManager.instance.received
			||(IllustrationsManager.instance.getMoney==0&&IllustrationsManager.instance.getRmb==0)
		)return;
		Player.Instance.addMoney((int)IllustrationsManager.instance.getMoney);
		Player.Instance.addRmb(IllustrationsManager.instance.getRmb,"HANDBOOK_DAILY");
		IllustrationsManager.instance.GetDailyReward();
		IllustrationsManager.instance.received=true;
		leftTime = 24*60*60;
		isFalseTime=true;

		if(TipsLogic.getTipsLogic() != null)
		{
			TipsLogic.getTipsLogic().addTips1(Localization.instance.Get("tujian6"));
		}

		// Animates the money label from its value before the payout to the new total.
		moneyNum.gameObject.GetComponent<LabelNumAdd>().init(Player.Instance.money - IllustrationsManager.instance.getMoney,Player.Instance.money);
		
		Vector3 pos2 = diamonPos.transform.position;
		getMoneyDhStart(pos2,(int)IllustrationsManager.instance.getMoney);
		FlushDialyPanel();
		UITool.CloseUI(getRewardRedTip);
		UITool.CloseUI(getRewardTextObj);
	}
	
	/// <summary>
	/// Opens the summary only when no daily reward is waiting. It fills in the current amounts, the
	/// reward per bonus kind, and how many robots have earned each kind.
	/// </summary>
	public void ShowMessage(){
		if(IllustrationsManager.instance.received
			||(IllustrationsManager.instance.getMoney==0&&IllustrationsManager.instance.getRmb==0)
		){
			
			FlushDialyPanel();
			mainUi.SetActive(false);
			messageDialog.SetActive(true);
			dialogDiamondsNum.text = UITool.getLongToString(IllustrationsManager.instance.getRmb);
			dialoggoldsNum.text = UITool.getLongToString(IllustrationsManager.instance.getMoney);
			
			for(int i=0;i<oneGetReward.Length;i++){
				int diamond = 0;
				int money = 0;
				// The entries are parsed as "diamond|money", and only the nonzero parts are added
				// to the text.
				string s = oneGetRewardString[i];
				string[] ss=s.Split('|');
				diamond+=int.Parse(ss[0]);
				money+=int.Parse(ss[1]);

				string ret=string.Empty;
				if(money!=0)ret+=string.Format(Localization.instance.Get("illrewardgolds")
			    ,UITool.getLongToString( money))+" ";
				if(diamond!=0)ret+=string.Format(Localization.instance.Get("illrewarddiamonds")
			    ,UITool.getLongToString( diamond))+" ";
				oneGetReward[i].text=ret;
			}
			
			for(int i=0;i<havedNum.Length;i++){
				havedNum[i]=0;
			}
			// Slot 0 counts robots that own every part type. Slots 1–5 count robots that have
			// earned quality bonus 0–4.
			havedNum[0] = IllustrationsManager.instance.GetSuitNum();
			foreach(IllustrationsManager.IllustrationsRobot r in IllustrationsManager.instance.list.Values){
				for(int i=0;i<5;i++){
					if(r.HasBouns(i))havedNum[i+1]++;
				}
			}
			for(int i=0;i<havePartsNum.Count;i++){
				havePartsNum[i].text = UITool.getLongToString(havedNum[i]);
			}
		}
	}

	/// <summary>
	/// Switches between the claim view, which shows the amounts, and the countdown view, which is
	/// shown when the reward was received or both amounts are zero.
	/// </summary>
	private void FlushDialyPanel(){
		if(IllustrationsManager.instance.received||(IllustrationsManager.instance.getMoney==0&&IllustrationsManager.instance.getRmb==0)){
			UITool.CloseUI(rewardObj);
			UITool.OpenUI(nextTime.gameObject);
			UITool.CloseUI(illDailyReward.gameObject);
		}else{
			UITool.OpenUI(rewardObj.gameObject);
			UITool.CloseUI(nextTime.gameObject);
			UITool.OpenUI(illDailyReward.gameObject);
			rewardMoney.text = UITool.getLongToString(IllustrationsManager.instance.getMoney);
			rewardRmb.text = UITool.getLongToString(IllustrationsManager.instance.getRmb);
		}
	}
	
	private void getMoneyDhStart(Vector3 pos2,int money){
		getMoneyDh.startDh();
		// The money amount is multiplied by ten when passed to the animation.
		getMoneyDh.addBullet(pos2,money*10);
	}
	
	/// <summary>
	/// Negative values become zero. TotalHours is not capped at 24, so 90061 seconds gives 25 hours
	/// and 1 minute, and the seconds are dropped.
	/// </summary>
	private string SecondToTime(int seconds){
		if(seconds <= 0) seconds = 0;
        System.TimeSpan t = new System.TimeSpan(0, 0, seconds);
        string time = (int)t.TotalHours + Localization.instance.Get("hour")+t.Minutes + Localization.instance.Get("minute");
        return time;
	}
	
 	public void SetCheckRedPoint(bool isRed)
	{
		checkBtnRed.SetActive(isRed);
	}
}

/// <summary>
/// Shared data for the whole collection, reached through the static instance. It holds each robot's
/// owned-part masks and claimed-bonus bits, plus the daily reward state set by other code.
/// </summary>
public class IllustrationsManager{
	public const int TYPE_LENGTH=5;
	public const int Q_LENGTH=5;
	
	public float collectRate;
	public bool hasNew;
	public int totalCount;
	public int totalParts;
	public class IllustrationsRobot{
		public int id;
		public string name;
		public int[] qIds;
		/// <summary>
		/// Holds one byte per part type. Bit q is set when quality q of that type is owned, and
		/// qIds[q] is that quality's part id.
		/// </summary>
		public byte[] parts ;
		public float collectRate;
		public int count;
		public short getedBonus;
		public byte rarity;
		public int topLevel;
		/// <summary>
		/// Also writes highParts as a side effect. Each type gets its highest owned part id, or −1
		/// when none is owned, so it must be read before highParts is used.
		/// </summary>
		public bool isShowAble{
			get{
				bool s=false;
				for(int i=0;i<parts.Length;i++){
					if(parts[i]>0){
						highParts[i] = FindHighPart(i);
						s= true;
					}else{
						highParts[i] = -1;
					}
				}
				return s;
			}
		}
		public int[] highParts = new int[5];
		
		public int GetHighPart(int type){
			if(highParts[type] ==-1) return -1;
			return highParts[type];
		}
		
		/// <summary>
		/// Scans bits 4 down to 0 and returns the part id of the highest owned quality. For
		/// example, mask 0b01010 returns qIds[3], and an empty mask returns −1.
		/// </summary>
		public int FindHighPart(int id){
			byte b = parts[id];
			byte t = 0;
			for(int i=4;i>=0;i--){
				t=(byte)(1<<i);
				if((b&t)>0){
					return qIds[i];
				}
			}
			return -1;
		}
		
		/// <summary>
		/// Maps the cached highest part back to its quality index. It returns −1 when no qIds entry
		/// matches, including when the type is unowned.
		/// </summary>
		public int GetPartQuality(int type){ //0 1 2 3 4
			int ret = 0;
			int h = GetHighPart(type);
			for(int i=0;i<qIds.Length;i++){
				if(h==qIds[i]){
					ret = i;
					return ret;
				}
			}
			return -1;
		}
		
		
		public bool HasPart(int type,int q){
			byte b=parts[type];
			byte t=(byte)(1<<q);
			return (b&t)>0;
		}
		/// <summary>
		/// Ids 0–4 need the given quality in all five types. Ids 5–9 need all five qualities of
		/// type id−5. Any higher id needs collectRate to be at least 1.
		/// </summary>
		public bool HasBouns(int id){
			bool can = true;
			if(id<5){//q
				for(int i=0;i<5;i++){
					if(!HasPart(i,id))
						return false;
				}
			}else if(id<10){
				for(int i=0;i<5;i++){
					if(!HasPart(id-5,i))
						return false;
				}
			}else{
				return collectRate>=1;
			}
			return true;
		}
		public bool HasSuit(){
			for(int i=0;i<5;i++){
				if(FindHighPart(i)<0) return false;
			}
			return true;
		}
		
		
		/// <summary>
		/// Counts the set low five bits across the five types and divides by 25. For example, 10
		/// owned bits give a rate of 0.4.
		/// </summary>
		public void CountCollectRate(){
			count=0;
			byte t=0;
			byte b;
			for(int i=0;i<5;i++){//type
				b=parts[i];
				for(int j=4;j>=0;j--){//q
					t=(byte)(1<<j);
					if((b&t)>0)count++;
				}
			}
			collectRate = (float)count/(float)(IllustrationsManager.instance.RobotTotalParts);
		}
		public bool GetedBonus(int id){
			return ((getedBonus>>id)&1)>0;
		}
		public void SetGetedBouns(int id){
			// XOR flips the bit, so it reads as claimed only if it was clear before the call.
			getedBonus ^= (short)(1<<id);
		}
	}
	public Dictionary<string ,IllustrationsRobot> list=new Dictionary<string, IllustrationsRobot>();
	/// <summary>
	/// The robot's name is the type-0 part name before '_'. Dictionary.Add throws if two robots
	/// share a name. The id is the index plus 1, because 0 is the reward entry on the screen.
	/// </summary>
	public void CreateIllustrationsRobot(int[] qids,byte[] parts,short bonus,int id)
	{
		IllustrationsRobot r = new IllustrationsRobot();
		r.qIds=qids;
		r.parts = parts;
		r.getedBonus = bonus;
		PartsData pd = Player.Instance.partsDadaManage.GetPartData(0,qids[0]);
		string name = pd.name.Split('_')[0];
		r.name =name;
		r.id = id+1;
		r.topLevel = pd.useExp.Length;
		r.rarity=pd.rarity;
		list.Add(name,r);
	}
	/// <summary>
	/// Marks a part id as owned for its robot and type. If the id is not among qIds, it falls back
	/// to quality 0. hasNew is set only when the bit was newly added.
	/// </summary>
	public IllustrationsRobot AddPart(int id,int type){
		if(type>=TYPE_LENGTH||type<0){
			return null;
		}
		PartsData pd = Player.Instance.partsDadaManage.GetPartData(0,id);
		string name = pd.name.Split('_')[0];
		if(!instance.list.ContainsKey(name)){
			return null;
		}
		IllustrationsRobot r = instance.list[name];
		if(type != -1){
			int at=0;
			for(int i=0;i<r.qIds.Length;i++){
				if(id==r.qIds[i]){
					at=i; break;
				}
			}
			byte b=r.parts[type];
			byte t=(byte)(1<<at);
			if((b&t)<=0){
				hasNew =true;
				b|=t;
				r.parts[type]=b;
			}
		}
		return r;
	}
	
	public int RobotTotalParts{
		get{return TYPE_LENGTH*Q_LENGTH;}
	}
	
	public void SetCollectRate(){
		collectRate = (float)totalCount/(float)totalParts;
	}
	
	public bool HasNew(){
		return HasNewIndex()>-1;
	}
	
	/// <summary>
	/// Returns the id of the first robot, in dictionary order, that has an earned but unclaimed
	/// bonus, or −1 if there is none.
	/// </summary>
	public int HasNewIndex(){
		foreach(IllustrationsRobot r in list.Values){
			for(int i=0;i<11;i++){
				if(r.HasBouns(i)&&!r.GetedBonus(i))return r.id;
			}
		}
		return -1;
	}
	
	public void GetDailyReward(){
		DailyRewardRequest request = new DailyRewardRequest();
		BeelzebubRpcClient.INSTANCE.SendAsync(request);
	}
	
	
	public int GetSuitNum(){
		
		int ret=0;
		foreach(IllustrationsRobot r in list.Values){
			if(r.HasSuit())ret++;
		}
		return ret;
	}
	
	public float startTime;
	public short[] bonus;
	public long getMoney;
	public int getRmb;
	public bool received;
	public int nextTime;
	
	public byte getedIds;
	public int collectRewardRobotId=149;
	
	
	public int[] collectRewardRobotRates;
	public static IllustrationsManager instance = new IllustrationsManager();
}
