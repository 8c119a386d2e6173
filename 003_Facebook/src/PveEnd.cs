/*
 * Drives the PVE battle result screen. Init chooses the fail or success panel from
 * Player.Instance.pvpWarEnd.isSuccess and hides every reward row. When DHEnd is called, levelDHEnd
 * fills the reward counters and collects won parts on success, then titleDHEnd shows the win panel
 * or the fail title. The egg sequence (showEggUI, openWhite, closeWhite) reveals one entry of
 * partsList per white flash through WarReardEnd. returnClick loads the egg-war or home scene.
 */
using SimpleFramework;
using System;
using System.Collections.Generic;
using UnityEngine;

public class PveEnd : MonoBehaviour
{
    private GameObject eggLight;
    public GameObject lightPrefab;
    public GameObject eggLightPrefab;
    public GameObject handObject;
    public GameObject bj;
    public GameObject eggUI;
    public GameObject fbShareButton;
    public UILabel failContLabel;
    public GameObject failObject;
    public GameObject successObject;

    /// <summary>
    /// Indexed by Player.Instance.pvePointId; ids at or beyond the array's length (9) fall back to
    /// entry 0.
    /// </summary>
    private string[] talkList = new string[] {"0|talk100","0|talk101","0|talk102","0|talk103","0|talk101","0|talk102","0|talk103","0|talk101","0|talk102"};
    public GameObject UI;
    public GameObject eggObject;
    public GameObject moneyObject;
    public GameObject expObject;
    public GameObject starObject;
	public GameObject goldObject;
    public UILabel moneyNum;
    public UILabel expNum;
    public UILabel starNum;
	public UILabel goldNum;
	public UILabel eggNum;
	private PointManage pointManage;
	private PveWarEndCont pveWarEndCont;
	private bool isSuccess;
	private GameObject temp;
	public UILabel expHomeLevel;
	public UISprite expHomeLevelbj;
	public GameObject commonSuccessEnd;

	public GameObject eggLightParent;


	public UILabel expPartNum;
	public GameObject expPartObject;

	public UISprite eggSprite;



	//列车*双倍奖励相关

	public PVEWinUI pveWinUi;//parkour胜利界面
	public GameObject reward1;
	public GameObject reward2;
	public UILabel reward2MoneyAdd;
	public UILabel reward2MoneyTotal;
	public UILabel reward2ExpAdd;
	public UILabel reward2ExpTotal;

	/// <summary>
	/// True when at least one dropped part has a type below 5. It hides the share button and
	/// schedules the talk in partsShowDhEnd.
	/// </summary>
	private bool isRartsReward;
	private List<Parts>partsList = new List<Parts>();
	private int countEnd;
	private bool isTalkDH;
	private float startTime;
	public GameObject rewardEnd;
	public GameObject whiteObject;
	public GameObject whiteCamero;


	/// <summary>
	/// Index into partsList of the next part closeWhite hands to WarReardEnd.
	/// </summary>
	private int count;
	private bool isEnd;
	/// <summary>
	/// Set in titleDHEnd and read later by ShowReward2, so titleDHEnd must run first.
	/// </summary>
	private int passLevel;

    void Awake()
    {
		reward1.SetActive(false);
		reward2.SetActive(false);
    }

    
    // Use this for initialization
    void Start()
    {
		eggLight = NGUITools.AddChild1(eggLightParent,eggLightPrefab);

		pveWinUi.gameObject.SetActive (false);
    }

	// Update is called once per frame
	void Update () 
	{
		// The talk waits until startTime and then fires once, because talkShow clears isTalkDH.
		if(isTalkDH && Time.time >= startTime){
			talkShow();
		}
	}
	void LateUpdate(){
		 // Every frame this closes the egg row when there are neither eggs nor part drops,
		 // overriding any open made elsewhere; a null pveWarEndCont (the fail case) counts as no
		 // drops.
		 if(Player.Instance.pvpWarEnd.eggNum <= 0 && (pveWarEndCont == null || pveWarEndCont.partsDataList == null || pveWarEndCont.partsDataList.Count <= 0)){
			UITool.CloseUI(eggObject);
		}		
	}
	public void Init(){
		// iconCont is created hidden; openIconCont shows it later.
		temp = Resources.Load("UI/prefab/eggWar/tIconCont", typeof(GameObject)) as GameObject;
		iconCont = NGUITools.AddChild(UI, temp);	
		temp = null;
		UITool.CloseUI(iconCont);
		pointManage = Player.Instance.pointManage;
		PvpWarEnd pvpWarEnd = Player.Instance.pvpWarEnd;
		// Any value other than "default" is treated as a loss.
		if(!pvpWarEnd.isSuccess.Equals("default")){

			UITool.OpenUI(failObject);
		    UITool.CloseUI(successObject);
		    isSuccess = false;
            int sum = pointManage.getPointData(Player.Instance.pvePointId).getTishi();
			// Points with an id below 20 get fixed fail text; the others show the getTishi count
			// between two localized pieces.
			if (pointManage.getPointData(Player.Instance.pvePointId).id < 20)
			{
				failContLabel.text = Localization.instance.Get("pveLevelPass100fail");
			}
			else
			{
				failContLabel.text = Localization.instance.Get("warFailTishi1") + " " + sum.ToString() + " " + Localization.instance.Get("warFailTishi2");
			}
		    
        }else{
			UITool.OpenUI(successObject);
			UITool.CloseUI(failObject);
			isSuccess = true;
			UITool.OpenUI(commonSuccessEnd);
			// pveWarEndCont is assigned only on success, and isParts and initSuccess only run on
			// that path.
			pveWarEndCont = Player.Instance.pveWarEndCont;
			isRartsReward = isParts();

			if(isRartsReward){
				UITool.CloseUI(fbShareButton);
			}
			
		}
		// All reward rows start hidden; initSuccess opens the ones it fills.
		UITool.CloseUI(moneyObject);
		UITool.CloseUI(expObject);
		UITool.CloseUI(starObject);
		UITool.CloseUI(goldObject);
		UITool.CloseUI(eggObject);
		UITool.CloseUI(expPartObject);
	}

	public void DHEnd(){

		// levelDHEnd must run before reward1 is shown, because it sets passLevel and the reward
		// labels.
		levelDHEnd();
		reward1.SetActive(true);
	}


	private bool isParts(){
		
		if(pveWarEndCont.partsDataList != null){//碎片
			for(int i = 0 ; i < pveWarEndCont.partsDataList.Count ; i++){
				PartsLoadData partsLoadData = pveWarEndCont.partsDataList[i];
				// A type below 5 counts as a part reward; types 5 and 6 do not.
				if(partsLoadData.type < 5)
					return true;
			}
		}
		return false;
	}

	private void initSuccess()
	{
		PartsDadaManage pdm = Player.Instance.partsDadaManage;
		UITool.OpenUI(moneyObject);
		UITool.OpenUI(expObject);
		UITool.OpenUI(goldObject);
		UITool.OpenUI(expPartObject);

		// Eggs take precedence and show "war4". Otherwise the part count is shown, and the sprite
		// depends only on the first part's type.
		if(Player.Instance.pvpWarEnd.eggNum > 0){
			UITool.OpenUI(eggObject);
			eggNum.text = "x"+Player.Instance.pvpWarEnd.eggNum;
			eggSprite.spriteName = "war4";
		}else{
			if(pveWarEndCont.partsDataList != null && pveWarEndCont.partsDataList.Count > 0){
				UITool.OpenUI(eggObject);
				eggNum.text = "x" + pveWarEndCont.partsDataList.Count;

				PartsLoadData part = pveWarEndCont.partsDataList[0];
				if(part.type == 6){
					eggSprite.spriteName = "101";
				}else{
					eggSprite.spriteName = "war4";
				}
			}
		} 

		// Each LabelNumAdd counts its label up from 0 to the won amount.
		moneyNum.gameObject.GetComponent<LabelNumAdd>().init(0,pveWarEndCont.money);
		expNum.gameObject.GetComponent<LabelNumAdd>().init(0,pveWarEndCont.exp);
		expHomeLevel.text = Player.Instance.levelHome.ToString();

		expPartNum.gameObject.GetComponent<LabelNumAdd>().init(0,pveWarEndCont.expPart);
		goldNum.gameObject.GetComponent<LabelNumAdd>().init(0,pveWarEndCont.rmb);
		initBj();
		partsShowDhEnd();

		//1:武器植入体 2：头部植入体 3：胸部植入体 4：左右手植入体 5：Buffer植入体 6：EXP：经验值
		if(pveWarEndCont.partsDataList!=null){
			for(int i = 0 ; i < pveWarEndCont.partsDataList.Count ; i++){
				PartsLoadData pdata = pveWarEndCont.partsDataList[i];
				if(pdata.type == 6)//经验 
					continue;
				// Every non-EXP part, type 5 included, is registered through addPartsGame1, but
				// type 5 is kept out of partsList and is never revealed.
				Parts part = pdm.addPartsGame1(pdata.type,pdata.id,pdata.level,0,pdata.weaponBufferValues);

				if(pdata.type == 5)
					continue;
				partsList.Add(part);
			}
		}
	}

	public void partsShowDhEnd(){
		if(isRartsReward){
			// Starts the talk 0.3 seconds later, and only for part rewards.
			startTime = Time.time + 0.3f;
			isTalkDH = true;
			countEnd = 0;
		}

		AudioManager.PlaySoundOnce ("Sound113_jiesuandanchuxian");
	}

	private void talkShow(){
		GameObject messageCont = GameObject.Find("netTotalLogic");
		
		if(Player.Instance.pvePointId >= talkList.Length){
			messageCont.SendMessage("openNoteachTalk",talkList[0]);
		}else{
			messageCont.SendMessage("openNoteachTalk",talkList[Player.Instance.pvePointId]);
		}
		isTalkDH = false;

	}

	/*********************卵的操作**************/

	/* 卵入场 */
	public void showEggUI(){
		UITool.OpenUI(eggUI);
		light1ui();
	}

	public void openWhite(){
		UITool.OpenUI(whiteCamero);
		UITool.OpenUI(whiteObject);
		// whiteObject needs at least two TweenAlpha components. The first fades in here after its
		// alpha is reset to 0, and the second fades out in closeWhite.
		TweenAlpha[] animAll = whiteObject.GetComponents<TweenAlpha>();
		animAll[0].alpha = 0;
		TweenAlpha.MyStart(animAll[0],-1);
		AudioManager.PlaySoundOnce ("Sound111_baipingshan");
	}
	public void closeWhite(){
		UITool.CloseUI(eggUI);
		UITool.OpenUI(rewardEnd);


		// With 3 parts, the calls at count 0 and 1 are not the end and the call at count 2 sets
		// isEnd. partsList must be non-empty and count in range, or the indexer throws.
		if(count >= partsList.Count - 1)
			isEnd = true;
		rewardEnd.GetComponent<WarReardEnd>().init(partsList[count],isEnd);
		count ++;

		TweenAlpha[] animAll = whiteObject.GetComponents<TweenAlpha>();
		TweenAlpha.MyStart(animAll[1],-1);
	}
	public void closeWhiteEnd(){
		UITool.CloseUI(whiteObject);
		UITool.CloseUI(whiteCamero);
	}

	/* 手 */
	public void openHand(){
		UITool.OpenUI(handObject);
	}


	/* 卵光 */

	public void light1ui(){
		// light1ui and light2ui chain through oncomplete, so the egg glow spins forever in two
		// 10-second half-turns.
		iTween.RotateTo(eggLight,iTween.Hash("z",-179f,"easetype",iTween.EaseType.linear,"time", 10f, "islocal", true ,"oncomplete","light2ui","oncompletetarget",gameObject));
	}
	public void light2ui(){
		iTween.RotateTo(eggLight,iTween.Hash("z",-359f,"easetype",iTween.EaseType.linear,"time", 10f, "islocal", true ,"oncomplete","light1ui","oncompletetarget",gameObject));
	}

	/* 卵光 */
	public void eggLightAlfa(){
		UITool.CloseUI(handObject);
		// Called from WarEgg on click: hides the hand and fades the glow.
		TweenAlpha ta = eggLight.GetComponent<TweenAlpha>();
		TweenAlpha.MyStart(ta,-1);
	}

	public void titleDHEnd(){
		Debug.LogError("title end");
		if(isSuccess){
			// passLevel is missionPassLevel + 1; for example, 1 becomes "pveLevelPass2". Points
			// below id 20 force 3 and "pveLevelPass100", and values above 3 use "openPveLevel3".
			passLevel = FightSceneManager.instance.missionPassLevel+1;
			Debug.LogError("success:"+passLevel);
			string txt = "";
			if(pointManage.getPointData(Player.Instance.pvePointId).id < 20)
			{
				txt = "pveLevelPass100";
				passLevel = 3;
			}
			else if (passLevel > 3)
			{
				txt = "openPveLevel3";
			}
			else
			{
				txt = "pveLevelPass" + passLevel;
			}
			FightSceneManager.instance.ui.endUI.CloseTitleFrame();
			pveWinUi.gameObject.SetActive(true);
			pveWinUi.Init(passLevel, txt);
		}
		else{
			Debug.LogError("fail");
			FightSceneManager.instance.ui.endUI.SetTitleLabel(0, "warFail");
			FightSceneManager.instance.ui.endUI.SetStars(-1);
			
		}
		FightSceneManager.instance.ui.endUI.SetFrameTitle(isSuccess);
	}

	public void levelDHEnd()
	{
		if (isSuccess)
		{
			initSuccess();
		}

		titleDHEnd();
	}

	public void ShowReward2()
	{
		// Only points with an id above 20 and passLevel ≤ 3 show the second reward. Id 20 itself
		// returns here, although Init treats it as a normal point.
		if (passLevel <= 3 && pointManage.getPointData(Player.Instance.pvePointId).id > 20)
		{
			pveWinUi.ShowMessage(passLevel);
		}
		else
		{
			returnClick();
			return;
		}
		if (passLevel < 3)
		{
			// A lock is released only for passLevel 1 or 2.
			pveWinUi.ReleaseALock(passLevel);
		}
		reward1.SetActive(false);
		reward2.SetActive(true);

        // Daily income is pveStarGold × 24, for example 50 → 1200 money, and the experience is
        // that divided by Constant.expXi.
        int star = Player.Instance.pveStarGold * 24;
        reward2MoneyAdd.text = "+" + UITool.getLongToString(star) + " " + Localization.instance.Get("money") +" /"+ Localization.instance.Get("day");
        reward2ExpAdd.text = "+" + UITool.getLongToString(star / Constant.expXi) + " " + Localization.instance.Get("expMission1") + " /" + Localization.instance.Get("day");

        int amount = Player.Instance.pointManage.getTotalMoneyNum();
        int expAmount = amount / Constant.expXi;
        
        reward2MoneyTotal.text =   Localization.Localize("recordCont2") + " " + amount + "/" +Localization.instance.Get("day");
        reward2ExpTotal.text = Localization.Localize("recordCont2") +" " + expAmount + "/" + Localization.instance.Get("day") ;
	}


	public void returnClick(){
		PveMission.isWarReturn = true;
		// A win with eggs goes to the egg-war scene; anything else goes home with isHomeLoad set.
		// Either way an existing bjScreenPanel receives endDH, otherwise a loading screen opens.
		if(isSuccess && Player.Instance.pvpWarEnd.eggNum > 0){
			Load.init("eggWar",false);
			
			GameObject tempObject = GameObject.Find("bjScreenPanel");
			if(tempObject == null)
				UITool.loadScreen("load");
			else
				tempObject.SendMessage("endDH");
		}else{
			Load.init("home",false);
			Load.isHomeLoad = true;
			
			GameObject tempObject = GameObject.Find("bjScreenPanel");
			if(tempObject == null)
				UITool.loadScreen("load");
			else
				tempObject.SendMessage("endDH");
		}
	}

	public void FbSharePVE()
	{
		

		GameObject tempObject = GameObject.Find("netTotalLogic");

        tempObject.GetComponent<TotalLogicUI>().openFbShare();
		// Passes 6 to the share tip's init.
		tempObject.GetComponent<TotalLogicUI>().FBShareTip.SendMessage("init",6);
	}
	
	private void initBj(){
		
	}

	/* 图标 */
	private GameObject iconCont;
	public void openIconCont(Parts part){
		UITool.OpenUI(iconCont);
		iconCont.SendMessage("initPartsCont",part);
		iconCont.SendMessage("startDh");
	}
}
