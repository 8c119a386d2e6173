/*
 * Drives the PVE mission map screen. Start restores the last mission, falling back to 0 if that
 * mission is not open, then loads the mission's background prefab, reward bar, PVP-field button
 * and totals. changeMission swaps those parts when another mission is chosen. Each frame, while no
 * network error is flagged, it accrues idle income, shows or hides each mission's collect button,
 * and advances repairs of war positions. selectId is the mission being viewed and missionId the
 * one currently loaded; most per-mission lists are indexed by them.
 */
using UnityEngine;
using System.Collections.Generic;
public class PveMission : MonoBehaviour
{

	public List<GameObject> missionImagelist;
	public GameObject whiteObject;
	public GameObject downUI;
	public GameObject panel;

	public GameObject pointCont;
	public GameObject pointCont1;
	public GameObject wearTishi;
	public GameObject UI;
	public List<GameObject> missionButton;
	public List<GameObject> moneyButton;
	public List<GameObject> tishiMission;
	public List<UILabel> moneyLabelList;
	public List<UILabel> expLabelList;
    public UILabel moneyNum;
	public UILabel expNumLabel;
	public GetMoneyDh getMoneyDh;
	public GetMoneyDh getExpDH;
	/// <summary>
	/// Static, so the value survives scene changes; startWearTishi reads it to reset the robot's
	/// war HP.
	/// </summary>
	public static bool isWarReturn;
	private GameObject bjUI;
    /// <summary>
    /// In tutorial mode Start loads bjUI100, hides downUI and the reward bar, and PointLogic places
    /// its hint on the tutorial point.
    /// </summary>
    public static bool isTeachWar = false;
	private GameObject temp;
	private Vector3 oldPos;
	private int selectId;
	private int missionId;
	private PointManage pointManage;
	private float currentTime;
	/// <summary>
	/// Loop counter for Update, kept as a field.
	/// </summary>
	private int my;
	private GameObject moneyDh1;
	private GameObject moneyDh2;
    public StartBj startBj;


    public GameObject getMoreTipObj;
    public UILabel getMoreTipCount;
    public UISprite getMoreTipIcon;
    public TweenAlpha ta;

    public PveDiamond pveDiamondUI;
    public UISprite bjSprite;
    public UILabel totalStartLabel;
    public UILabel totalMoneyLabel;
    public UILabel totalExpLabel;

    public static bool isInWar;
    private List<WarPostion> warlist;
    private GameObject myMill;
    private TweenAlpha[] tween;
    private bool isLoad;
    private int moneyType;

    /// <summary>
    /// colorlist, pList and sList each hold six entries and are indexed by selectId in
    /// initBjSprite, so outside tutorial mode selectId must be between 0 and 5.
    /// </summary>
    private Color[] colorlist = new Color[] { new Color(214f/255, 1f, 186f/255), new Color(231 / 255f, 176 / 255f, 1), new Color(212 / 255f, 95 / 255f, 19 / 255f), new Color(1f, 50f / 255, 50f / 255), new Color(163 / 255f, 213 / 255f, 1), new Color(201 / 255f, 66 / 255f, 223 / 255f) };
    private Vector3[] pList = new Vector3[] { new Vector3(2f, -136f, 0f), new Vector3(0f, 155f, 0f), new Vector3(-2f, -142f, 0), new Vector3(-4f, 151, 0), new Vector3(-4, -131f, 0), new Vector3(-6f, 151, 0) };
    private Vector3[] sList = new Vector3[] { new Vector3(0, 0, 0), new Vector3(0, 0, 0), new Vector3(0, 0, -90f), new Vector3(0, 0, -90f), new Vector3(180f, 0, 90f), new Vector3(0, 180, 90f) };


	/// <summary>
	/// Both screen changers reopen the startBj overlay and hide pointCont1, then start one of two
	/// end animations; returnHome picks one based on GameSetting.UILD.
	/// </summary>
	public void changeScreen(){
        UITool.OpenUI(startBj.gameObject);
        UITool.CloseUI(pointCont1);
        startBj.endDH();
	}
	
	public void changeScreen1(){
        UITool.OpenUI(startBj.gameObject);
		UITool.CloseUI(pointCont1);
        startBj.endDH1();
	}
	
	public void ClosePointCont1(){
		UITool.CloseUI(pointCont1);
	}


	// Use this for initialization
	void Start()
	{
        TeacherData.screen = "pveMission";
		pointManage = Player.Instance.pointManage;
        warlist = Player.Instance.warPostionPlayer.list;
        if (!isTeachWar)
        {
            initMissionOpen();
        }
        else
        {
            pointManage.initPointOpen();
        }
		// A saved mission that is not open falls back to mission 0. This check must come after the
		// open-state pass above.
		if (!pointManage.getMission (Player.Instance.pveMissionId).isOpen) {
			Player.Instance.pveMissionId = 0;
		}
		missionId = Player.Instance.pveMissionId;
		selectId = missionId;
        if (isTeachWar)
        {
            UITool.CloseUI(pveDiamondUI.gameObject);
        }
        else
        {
            UITool.OpenUI(pveDiamondUI.gameObject);
            pveDiamondUI.Init(missionId);
        }
        if (isTeachWar)
        {
            UITool.CloseUI(downUI);
            temp = UITool.LoadPrefab("UI/prefab/mission/bjUI100");
            bjUI = NGUITools.AddChild(UI, temp);
            temp = null;
        }
        else
        {
            // Each mission has its own background prefab, named bjUI followed by the mission
            // index.
            temp = UITool.LoadPrefab("UI/prefab/mission/bjUI" + missionId);
            bjUI = NGUITools.AddChild(UI, temp);
            temp = null;
            initBjSprite();
        }

		// With UILD the mill is created up front and hidden; otherwise openMill creates it lazily
		// on first use.
		if (GameSetting.UILD) {
			temp = Resources.Load ("UI/prefab/home/Mill", typeof(GameObject)) as GameObject;
			myMill = NGUITools.AddChild (UI, temp);
			UITool.CloseUI (myMill);
			temp = null;
		}

		moneyNum.text = UITool.getLongToString (Player.Instance.money);
		expNumLabel.text = UITool.getLongToString (Player.Instance.exp);
		startWearTishi ();
		selectDH (selectId);
		// Start sends startBjDH to the background, while changeMission sends init to a freshly
		// loaded one.
		bjUI.SendMessage ("startBjDH", pointManage.getMission (missionId));
		AudioManager.PlayMusic("Music3_PVE_ver02");

		setPvpFieldDialog.ClosePvpFieldDialog ();
		SetPvpFieldStatus ();

        // The extra-income tip starts fully opaque with its fade tween off, and it stays hidden
        // until clickMoney opens it.
        ta.alpha = 1;
        ta.enabled = false;
        UITool.CloseUI(getMoreTipObj);
        
        initTotalMissionDate();
	}

    public void initBjSprite() { 
    if(!isTeachWar){
        bjSprite.color = colorlist[selectId];
        bjSprite.gameObject.transform.localPosition = pList[selectId];
        bjSprite.gameObject.transform.localEulerAngles = sList[selectId];
    }
    }

	//打开军猪窝
	public void openMill(){
		if (myMill == null) {
			temp = Resources.Load ("UI/prefab/home/Mill", typeof(GameObject)) as GameObject;
			myMill = NGUITools.AddChild (UI, temp);
			temp = null;
		}
		UITool.OpenUI (myMill);
		myMill.SendMessage ("init");
		myMill.SendMessage ("initDragPanel");
		myMill.SendMessage ("initshopTishi");
	}

	public void missionPassDh(){
		UITool.OpenUI (whiteObject);
		if (tween == null) {
			// tween[0] and tween[1] are the first two TweenAlpha components on whiteObject, so
			// that object needs at least two of them.
			tween = whiteObject.GetComponents<TweenAlpha> ();
		}
		TweenAlpha.MyStart (tween [0], -1f);
	}

	public void whiteStartEnd(){
		if (tween == null) {
			tween = whiteObject.GetComponents<TweenAlpha> ();
		}
		TweenAlpha.MyStart (tween [1], -1f);
		// After the flash, the screen moves on to the next mission index.
		selectId = missionId + 1;
		changeMission ();
	}
	public void whiteSEndEnd(){
		UITool.CloseUI (whiteObject);
		GameObject n = GameObject.Find ("netTotalLogic");
		n.SendMessage ("openNoSystemTalk", "0|talk107");
	}

	public void initMissionOpen(){
		pointManage.initPointOpen ();
		foreach (Mission mis in pointManage.getMissionMap ().Values) {
			if (!mis.isOpen) {
				// Buttons are indexed by mission id; closed missions lose their collider and are
				// grayed out.
				missionButton [mis.id].GetComponent<BoxCollider> ().enabled = false;
				missionButton [mis.id].GetComponentInChildren<UISprite> ().color = Color.gray;
			}
		}
	}

	void startWearTishi(){
		if (isWarReturn) {
			RobotPlayer robot = Player.Instance.robotPlayer;
			robot.initWarHp ();
		}
	}

	public void addWarTishi(){
		UITool.OpenUI (wearTishi);
		wearTishi.SendMessage ("startDH");
	}

	void Update()
	{
        // A one-shot flag starts the intro animation on the first frame.
        if (!isLoad)
        {
            isLoad = true;
            UITool.OpenUI(startBj.gameObject);
            startBj.startDH();
            
        }
		if (NetError.netError == 0) {
			currentTime = Time.realtimeSinceStartup;
			pointManage.missionAddMoney (currentTime);
            
            //这一块地方是钱自动增加后广告位是否出现的调用方法
            for (my = 0; my < moneyButton.Count; my++)
            {
                // my serves as both the collect button index and the mission id. A button shows
                // while its mission has pending money or exp, and it receives its money type only
                // if it is actually active.
                if (pointManage.getMissionMoney(my) || pointManage.getMission(my).expNum > 0)
                {
                    UITool.OpenUI(moneyButton[my]);
                    if (NGUITools.GetActive(moneyButton[my]))
                    {
                        moneyType = pointManage.getMission(my).getMoneyType();
                        moneyButton[my].SendMessage("init", moneyType);
                    }
                }
                else
                {
                    UITool.CloseUI(moneyButton[my]);
                }
            }
			//检查修理时间
			computeRepairTime (currentTime);
		}
	}


	
	public void addMoney(){
		
	}
	
	public void aconPress(){
		oldPos = panel.transform.localPosition;
	}
	public void aconRealse(){
		UITool.moveButtomTick (panel, oldPos);
	}
	
	public void openTishi(int id){
		Mission mis = pointManage.getMissionMap () [id];
		// The tip opens only when the mission has nothing left to collect and the tip is not
		// already showing.
		if (mis.expNum == 0 && mis.money == 0) {
			if (!NGUITools.GetActive (tishiMission [id])) {
				UITool.OpenUI (tishiMission [id]);
				tishiMission [id].SendMessage ("start", mis);
			}
		}
	}
	
	public void aconClick(){
		// A negative index means the click matched no mission button.
		int clickedId = UITool.selectButtomNum (missionButton);
		if (clickedId < 0) {
			return;
		}
		selectId = clickedId;
		changeMission ();
	}

	/// <summary>
	/// Tips are reset on every call. The heavy work only happens when the selection differs from
	/// the loaded mission: the old tip is closed, the index is saved, the reward bar is rebuilt and
	/// the background prefab is reloaded.
	/// </summary>
	void changeMission(){
		for (int i=0; i<tishiMission.Count; i++) {
			UITool.CloseUI(tishiMission[i]);
			tishiMission[i].transform.localScale = Vector3.zero;
		}
		if (selectId >= 0) {
			openTishi (selectId);
		}
		if (selectId != missionId) {
			if (NGUITools.GetActive (tishiMission [missionId])) {
				tishiMission [missionId].SendMessage ("close");
			}
			missionId = selectId;
			if (missionId >= 0) {
				if (Player.Instance.pveMissionId != missionId) {
					// The index is written to PlayerPrefs only when it differs from the player's
					// current value.
					PlayerPrefs.SetString ("pvemissionId", missionId + "");
				}
				Player.Instance.pveMissionId = missionId;
			}

            if (isTeachWar)
            {
                UITool.CloseUI(pveDiamondUI.gameObject);
            }
            else
            {
                UITool.OpenUI(pveDiamondUI.gameObject);
                pveDiamondUI.Init(missionId);
            }

			// The old background is destroyed before the new one is added, and UnloadUnusedAssets
			// then frees what it used.
			Destroy (bjUI);
			bjUI = null;
			temp = UITool.LoadPrefab ("UI/prefab/mission/bjUI" + missionId);
			bjUI = NGUITools.AddChild (UI, temp);
			temp = null;
			Resources.UnloadUnusedAssets ();
			selectDH (selectId);
			bjUI.SendMessage ("init", pointManage.getMission (missionId));
		}
		SetPvpFieldStatus ();

        initBjSprite();
	}
	
	/// <summary>
	/// Every mission image is reset to normal scale with its tween off, so that only the selected
	/// mission pulses.
	/// </summary>
	void selectDH(int myselect){
		for (int i=0; i<missionImagelist.Count; i++) {
			missionImagelist[i].transform.localScale = Vector3.one;
			missionImagelist[i].GetComponent<TweenScale>().enabled = false;
		}
		TweenScale mytween = missionImagelist [myselect].GetComponent<TweenScale> ();
		mytween.enabled = true;
	}
	
	//返回
	public void returnHome(){
		Load.init ("home",false);
        if (GameSetting.UILD)
        {
            changeScreen();
		}else{
			changeScreen1();
		}
	}
	
	//金币按钮的功能
	public void clickMoney(){
		int clickedId = UITool.selectButtomNum (moneyButton);
		if (clickedId < 0) {
			return;
		}
		selectId = clickedId;
		Mission mis = pointManage.getMission (selectId);
        //取得类型
		int type = mis.getMoneyType ();
        //获得XI值
        int myXI = Player.Instance.addXI;
        // The amounts are scaled by addXI in ten-thousandths and read before the collect call. For
        // example, money 500 with addXI 12000 gives 600, and exp 50 gives 60.
        int moneyTemp = (mis.money * myXI) / 10000;
        int expTemp = (mis.expNum * myXI )/ 10000;
    
		pointManage.playerGetMissionMoney (selectId);
		UITool.OpenUI(moneyLabelList [selectId].gameObject);
        moneyLabelList[selectId].text = moneyTemp.ToString();
        moneyLabelList[selectId].SendMessage("startDH");
		UITool.OpenUI(expLabelList [selectId].gameObject);
        expLabelList[selectId].text = expTemp.ToString();
		expLabelList [selectId].SendMessage ("startDH");
		
        // The counters animate from the value before the gain up to the player's current total.
        moneyNum.gameObject.GetComponent<LabelNumAdd>().init(Player.Instance.money - moneyTemp,Player.Instance.money);

        expNumLabel.gameObject.GetComponent<LabelNumAdd>().init(Player.Instance.exp - expTemp,Player.Instance.exp);

		Vector3 pos1 = missionButton [selectId].GetComponent<MoneyDH> ().getMoneyPostion ();
        getMoneyDhStart(pos1, moneyTemp);
		getExpDhStart (pos1, expTemp);
		UITool.CloseUI (moneyButton [selectId]);

        // A bonus above 10000 is shown as a percentage: addXI 12000 gives (12000-10000)/100, which
        // is 20%.
        if (myXI > 10000 && Player.Instance.levelHome >= 11 && Player.Instance.cupType != 0)
        {
            float myGetPre = ((myXI - 10000) / 100f);
            UITool.OpenUI(getMoreTipObj);
            ta.alpha = 1;
            ta.enabled = false;
            getMoreTipCount.text = Localization.instance.Get("pvpcupmore") + " " + myGetPre + "%";
            UITool.SetCupSprite(Player.Instance.cupType, getMoreTipIcon);
        }
	}
	
	void getMoneyDhStart(Vector3 pos2,int money){
		getMoneyDh.startDh();
		getMoneyDh.addBullet (pos2, money);
	}


	void getExpDhStart(Vector3 pos2,int exp){
		getExpDH.startDh();
		getExpDH.addBullet (pos2, exp);
	}

	
	public void startPointContUI(int id){
		UITool.OpenUI (pointCont);
		pointCont.SendMessage ("startUI", id);
	}
	public void startPointContUI1(int id){
		UITool.OpenUI (pointCont1);
		pointCont1.SendMessage ("startUI", id);
	}
	
	//时间结束之后回复状态
	public void computeRepairTime(float currentTime){
		// Each repairing war position is charged through requairRmb every frame. Repair ends when
		// the end time passes or wear reaches maxWear; wear is then set to max and the server is
		// notified. Otherwise wear grows for the current time.
		for (int i=0; i<warlist.Count; i++) {
			if (warlist[i].isRepair) {
				requairRmb(warlist[i]);
				if(currentTime >= warlist[i].repairEndTime ||
				   warlist[i].wear >= warlist[i].maxWear){
					warlist[i].isRepair = false;
					warlist[i].wear = warlist[i].maxWear;
					HomeMessage.INSTANCE.SendRepairEnd(warlist[i].id);
				}else{
					warlist[i].wearReqaireAdd(currentTime);
				}
				
			}
		}
	}

	private void requairRmb(WarPostion p){
		p.requairRmb ();
	}


    public GameObject setPvpFieldObj;
    public SetPvpFieldDialog setPvpFieldDialog;
    public UISprite fieldIcon;
    public UILabel buttonText;
    public UISprite buttonBjSprite;

    public void OpenPvpFieldDialog() {
        Debug.LogError("selelctId:"+selectId);
        setPvpFieldDialog.Open(selectId,IsCurrentMapPassed);
    }

    public void SetPvpFieldStatus() {
        if (Player.Instance.levelHome >= 11)
        {
            UITool.OpenUI(setPvpFieldObj);
            // Field ids are 1-based, so mission index 0 corresponds to field 1.
            int selectIdTemp = selectId + 1;
            fieldIcon.spriteName = "mission" + selectIdTemp;
            if (Player.Instance.fieldId == selectIdTemp)
            {
                buttonText.text = Localization.instance.Get("setpvpfielsnowuse");
                buttonBjSprite.spriteName = "constant11";
                buttonBjSprite.width = 200;
                buttonBjSprite.height = 60;
            }
            else
            {
                buttonText.text = Localization.instance.Get("setpvpfield");
                // Another map's button uses the constant13 sprite if that map is passed and
                // constant15 if it is not.
                if (IsCurrentMapPassed)
                {
                    buttonBjSprite.spriteName = "constant13";
                    buttonBjSprite.width = 210;
                    buttonBjSprite.height = 72;
                }
                else
                {
                    buttonBjSprite.spriteName = "constant15";
                    buttonBjSprite.width = 200;
                    buttonBjSprite.height = 63;
                }
            }
        }
        else {
            UITool.CloseUI(setPvpFieldObj);
        }
    }

    private bool IsCurrentMapPassed { 
        get{
            // The result depends on selectId, the mission being viewed, not on missionId.
            Mission mis = pointManage.getMissionMap()[selectId];
            return mis.isPass();
        }
    }

    public void CloseGetMoreTip() {
        // After one second the fade tween is enabled; CloseHiddenedTip then closes the tip object.
        Invoke("HiddenTip", 1f);
    }
    private void HiddenTip() {
        ta.enabled = true;
    }
    public void CloseHiddenedTip() {
        UITool.CloseUI(getMoreTipObj);
    }

    public void OpenMapRect()
    {
        bjUI.SendMessage("OpenRect");
    }

    public void initTotalMissionDate()
    {
        // Stars are shown against a fixed 270. Daily exp is the daily money divided by
        // Constant.expXi, using integer division.
        totalStartLabel.text = Player.Instance.pointManage.getTotalStartNum() + "/270";
        int moneyInt = Player.Instance.pointManage.getTotalMoneyNum();
        int expInt = moneyInt/Constant.expXi;
        totalMoneyLabel.text = moneyInt + "/" + Localization.instance.Get("day");
        totalExpLabel.text = expInt + "/" + Localization.instance.Get("day");
    }

    public void openMyBossCont(int mypointId)
    {
        UITool.OpenUI(BossCont);
        // The static open flag is cleared before the boss panel is initialised with the point id.
        BossContUI.isContOpen = false;
        BossCont.SendMessage("init", mypointId);
    }

    public GameObject BossCont;
}
