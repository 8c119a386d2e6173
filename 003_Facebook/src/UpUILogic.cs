/*
 * Drives the part upgrade panel for the robot selected in Player.Instance.robotPlayer. It shows
 * the player's or guild's money, premium currency, exp and mood, the chosen part's icon and
 * quality help, and a preview of up to two stats at the next level. The selected slot comes from
 * Logic.tempSelectType and decides which UpRobotCont in selectList shows its arrow. Confirm popups
 * record a mode and a slot so rmbOk can route the confirm to that entry. tempTFra holds the last
 * shown total score so initTFtrDh can animate from it, and isNomalUp is read by UpdateLevel to
 * decide whether to offer one-click upgrade.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class UpUILogic : MonoBehaviour {
    private GameObject logic;
    public GameObject nextObject;

    public GameObject rmbUI;
    public UILabel rmbTishiMoneyLabel;
	public UILabel rmbTishirmbLabel;

    public GameObject moneyTishiObject;
    public UILabel tishiObject;
    public UILabel moneyLabel;
    public UILabel rmbLabel;
    public UILabel expLabel;
    public UILabel moodLabel;
    public List<UpRobotCont> selectList;
    public UILabel maxhelp;
    public GameObject iconSprite;
    public int select = 0;
    public UILabel robotnum;
	public UILabel homeLevelMax;
	public UILabel totalFlabel;

	public List<UILabel> pnameList;
	public List<UISprite> pSpriteList;
	public List<UILabel> pValueList;

	public UILabel fraLabel;

    private int tempTFra = 0;

    public byte rmbTshiType = 0;
    public int tempSelect = 0;

	Vector3 vv = new Vector3(0f, 0f,-359f);

    public static bool isNomalUp = false;  //鉴于不同的升级面板重复太多，采用static来判定是否是升级类

    // Use this for initialization
    void Start () {
        // Logic is looked up once here; nextRobot, closeUI and the select value depend on it, so
        // Start must run before them.
        logic = GameObject.Find("Logic");
        // The next-robot button appears only outside the Donate screen, when Logic.isHome is 0 and
        // the player owns more than one robot.
        if (!TeacherData.screen.Equals("Donate"))
        {
            if (Logic.isHome == 0 && Player.Instance.robotPlayer.robotlist.Count > 1)
            {
                UITool.OpenUI(nextObject);
            }
            else {
                UITool.CloseUI(nextObject);
            }
        }
        else
        {
            UITool.CloseUI(nextObject);
        }

        select = (int)logic.GetComponent<Logic>().tempSelectType;
        // A negative selection type is clamped to slot 0 so selectList and getParts receive a
        // usable index.
        if (select < 0)
        {
            select = 0;
        }

        initHelpAndphoto();

        initPlayer();

        openArray();

        SetRobotNum();

		homeLevelMax.text = Localization.instance.Get ("maxHomeLevel").Replace ("<a>",Player.Instance.levelHome.ToString ());

		totalFlabel.text = Player.Instance.robotPlayer.selectRobot.Fraction.ToString ();
		// Baseline for the total score animation in initTFtrDh.
		this.tempTFra = Player.Instance.robotPlayer.selectRobot.Fraction;
	}

	/// <summary>
	/// Refreshes the panel after data or the selection changes, without repeating the button and
	/// robot number setup done in Start.
	/// </summary>
	public void init()
	{
		initHelpAndphoto ();
		for (int i = 0; i < selectList.Count; i ++) 
		{
			selectList[i].init();
		}
		initPlayer();
        
		openArray ();

		totalFlabel.text = Player.Instance.robotPlayer.selectRobot.Fraction.ToString ();
		this.tempTFra = Player.Instance.robotPlayer.selectRobot.Fraction;
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void nextRobot()
	{
		logic.SendMessage ("next");
	}

	/// <summary>
	/// Opens the confirm popup for a premium-currency upgrade with the money row hidden. Mode 0
	/// makes rmbOk call uodateRmbOk on the remembered slot, and the back key is bound to closing
	/// the popup.
	/// </summary>
	public void openTishiUpRmb(int useRmb,int myselect)
	{
		this.rmbTshiType = 0;

        UITool.OpenUI(rmbUI);
        UITool.CloseUI(moneyTishiObject);
		tishiObject.text = Localization.instance.Get ("quickUpdate");

		this.tempSelect = myselect;

		rmbTishirmbLabel.text = useRmb.ToString();
		
		CloseManager.BackEvent backHandle = new CloseManager.BackEvent (cancelClickBackKey);
		CloseManager.PushEvent (backHandle);
	}

	/// <summary>
	/// Opens the popup for covering a money shortfall with premium currency; mode 1 makes rmbOk
	/// call rmbOk on the slot. The shortfall is breachMoney minus current money, so 500 needed with
	/// 320 held shows 180, and the cost turns red when rmb is below useRmb.
	/// </summary>
	public void openTishi(int breachMoney,int useRmb,int myselect)
	{
		this.rmbTshiType = 1;

		UITool.OpenUI(rmbUI);
        UITool.OpenUI(moneyTishiObject);
		tishiObject.text = Localization.instance.Get ("mToRmbCont");

		this.tempSelect = myselect;

		rmbTishiMoneyLabel.text = (breachMoney - Player.Instance.money).ToString();
		rmbTishirmbLabel.text = useRmb.ToString();
		if(Player.Instance.rmb >= useRmb
		  )
		{
			rmbTishirmbLabel.color = Color.white;
		}else{
			rmbTishirmbLabel.color = Color.red;
		}
		TweenScale scaler = rmbUI.GetComponent<TweenScale> ();
		TweenScale.MyStart (scaler, -1);

		CloseManager.BackEvent backHandle = new CloseManager.BackEvent (cancelClickBackKey);
		CloseManager.PushEvent (backHandle);
	}
	public void cancelClickBackKey()
	{
        UITool.CloseUI(rmbUI);
	}
	/// <summary>
	/// The back-key path only closes the popup; the cancel button also notifies CloseManager.
	/// </summary>
	public void rmbTishiCancel()
	{
		cancelClickBackKey ();
		CloseManager.DoTuchClose ();
	}

	public void rmbOk()
	{
		if (this.rmbTshiType == 1) {
			selectList [this.tempSelect].rmbOk ();
		} else {
			selectList [this.tempSelect].uodateRmbOk ();
		}
	}

	/// <summary>
	/// Turns every slot's arrow off and then turns on the one for select, so exactly one shows;
	/// select must be a valid index into selectList.
	/// </summary>
	public void openArray()
    {
        for (int i = 0; i < selectList.Count; i++)
        {
            selectList[i].contralArray(false);
        }
        selectList[select].contralArray(true);
    }
    public void initMenu()
    {
        for (int i = 0; i < selectList.Count; i++)
        {
            selectList[i].init();
        }
    }
    /// <summary>
    /// Logic.isUnion 0 shows the player's own resources and refreshes the stat preview. Otherwise
    /// guild money, exp and mood are shown, and premium currency reads 0.
    /// </summary>
    public void initPlayer()
    {
        if (Logic.isUnion == 0)
        {
            moneyLabel.text = Player.Instance.money.ToString();
            rmbLabel.text = Player.Instance.rmb.ToString();
            expLabel.text = Player.Instance.exp.ToString();
            moodLabel.text = Player.Instance.moodGame.getMoodNum("samename").ToString();
			initPartContNext();
        }
        else
        {
            moneyLabel.text = Player.Instance.myunion.myUnion.money.ToString();
            rmbLabel.text = "0";
            expLabel.text = Player.Instance.myunion.myUnion.exp.ToString();
            moodLabel.text = Player.Instance.myunion.myUnion.unionMood.getMoodNum("samename").ToString();
        }
    }
	public void closeUI()
	{
		logic.SendMessage ("changeUI");
	}

    /// <summary>
    /// Select type 6 is shown as part type 4, and the field itself is overwritten, so later calls
    /// also use 4. The help key gets the quality number appended, e.g. quality 3 reads breachHelp3.
    /// </summary>
    public void initHelpAndphoto()
    {
        if (this.select == 6)
        {
            this.select = 4;
        }
        Parts parts = Player.Instance.robotPlayer.selectRobot.getParts((Constant.PartsTYPE)this.select);
        int qua = parts.getActorQualityToInt();
        maxhelp.text = Localization.instance.Get("breachHelp" + qua);
        PartsSkinCreator partsSkinCreator = iconSprite.GetComponent<PartsSkinCreator>();
        IconTrans iconTrans = Player.Instance.iconTrans;
        partsSkinCreator.CreateSkin(parts, "NGUI", iconTrans);
		initPartContNext();
    }

    public void initCont()
    {
		initPlayer();
        initMenu();
        Player.Instance.robotPlayer.selectRobot.initData(2);
	}
	public void light1ui()
	{
	}
	public void light2ui()
	{
	}

	public void nilight1ui()
	{
	}
	public void nilight2ui()
	{
	}

    /// <summary>
    /// Robot ids start at 0, so id 0 is shown as 1. Guild mode fills a format string, home mode 0
    /// replaces the &lt;a&gt; placeholder, and any other case hides the label.
    /// </summary>
    public void SetRobotNum()
    {
        if (Logic.isUnion == 1)
        {
            UITool.OpenUI(robotnum.gameObject);
            robotnum.text = string.Format(Localization.instance.Get("unionrobotnum"), (Player.Instance.robotPlayer.selectRobot.id + 1).ToString());
        }
        else if (Logic.isHome == 0)
        {
            UITool.OpenUI(robotnum.gameObject);
            robotnum.text = Localization.instance.Get("robotnum").Replace("<a>", (Player.Instance.robotPlayer.selectRobot.id + 1).ToString());
        }
        else
        {
            UITool.CloseUI(robotnum.gameObject);

        }
    }

	/// <summary>
	/// Previews at most two stats of the selected part. Unless the part is at max, a copy at
	/// level+1 is built through addPartsGame1 and each value reads old, colour tag, arrow, new; at
	/// max only the current value shows. Stat ids 1 to 4 map to attack, defence, hp and crit, each
	/// with its own sprite size.
	/// </summary>
	public void initPartContNext()
	{
		Parts parts = Player.Instance.robotPlayer.selectRobot.getParts ((Constant.PartsTYPE)this.select);
		List<int> proPertN = parts.getData ();
		int loopCount = proPertN.Count;
		if (loopCount > 2) {
			loopCount = 2;
		}
		// Every stat row is hidden first, so a part with fewer stats than the previous one leaves
		// no stale rows.
		for (int j = 0; j < this.pSpriteList.Count; j ++) {
			UITool.CloseUI(this.pSpriteList[j].gameObject);
		}
		for (int j = 0; j < loopCount; j++) {
			UITool.OpenUI(this.pSpriteList[j].gameObject);
		}
		
		Parts newParts = null;
		if (!parts.isMax()) {
			newParts = Player.Instance.partsDadaManage.addPartsGame1 ((int)parts.type, parts.id, (short)(parts.level + 1), parts.addQuality,null);
		}

		if (newParts != null) {
			fraLabel.text = getNumString (parts.fraction, newParts.fraction);
		} else {
			fraLabel.text = (parts.fraction).ToString ();
		}

		for (int i = 0; i < loopCount; i ++) {
			if(proPertN[i] == 1)
			{
				pnameList[i].text = Localization.instance.Get("atk");
				if (newParts != null) {
					pValueList[i].text = getNumString (parts.atk, newParts.atk);
				} else {
					pValueList[i].text = (parts.atk).ToString ();
				}
				pSpriteList[i].spriteName="attack";
				pSpriteList[i].width = 23;
				pSpriteList[i].height = 23;
			}else if(proPertN[i] == 2)
			{
				pnameList[i].text = Localization.instance.Get("def");
				if (newParts != null) {
					pValueList[i].text = getNumString (parts.def , newParts.def);
				} else {
					pValueList[i].text = (parts.def).ToString ();
				}
				pSpriteList[i].spriteName="def";
				pSpriteList[i].width = 17;
				pSpriteList[i].height = 18;
			}else if(proPertN[i] == 3)
			{
				pnameList[i].text = Localization.instance.Get("hp");
				if (newParts != null) {
					pValueList[i].text = getNumString (parts.hp, newParts.hp);
				} else {
					pValueList[i].text = (parts.hp).ToString ();
				}
				pSpriteList[i].spriteName="hp";
				pSpriteList[i].width = 17;
				pSpriteList[i].height = 16;
			}else if(proPertN[i] == 4)
			{
				pnameList[i].text = Localization.instance.Get("crit");
				// Crit is stored in tenths of a percent: 125 shows as 12.5%.
				float cir = parts.crit / 10f;
				if (newParts != null) {
					float nextCir =  newParts.crit / 10f;
					pValueList[i].text = cir + "%[12f442] (-->" + nextCir + "%)";
				} else {
					pValueList[i].text = cir + "%";
				}
				pSpriteList[i].spriteName="cril";
				pSpriteList[i].width = 16;
				pSpriteList[i].height = 22;
			}
		}
	}

	/// <summary>
	/// Animates the total score label from the last shown value to the current one, then stores the
	/// new value so the next run starts there; UpdateLevel.closeEnd calls this after an upgrade
	/// popup.
	/// </summary>
	public void initTFtrDh()
	{
		this.totalFlabel.GetComponent<LabelNumAdd> ().init (this.tempTFra, Player.Instance.robotPlayer.selectRobot.Fraction);
		this.tempTFra = Player.Instance.robotPlayer.selectRobot.Fraction;
	}

	/// <summary>
	/// Builds the old value, an NGUI colour tag that colours the text after it, and " (--&gt;new)"
	/// for the next-level preview.
	/// </summary>
	string getNumString(int oldNum,int num)
	{
		string s = oldNum + "[12f442] (-->" + num + ")";
		return s;
	}
}
