/*
 * Runs the screen that shows another player's base, in one of three modes picked by static flags
 * set before the scene loads. isWar false gives a visit-only view, isRevenge a revenge attack, and
 * otherwise a plain attack that can be given up. Start takes Player.Instance.otherData and the
 * other player's robot list, builds the attack lineup, calls init to fill the labels, then shows
 * or hides buttons for the mode. Attacking rebuilds the lineup and enters a PVP fight. Leaving
 * goes home or to the guild, or opens a give-up dialog that costs cups. ShowRobotState fills a
 * detail panel for one robot, whose buff tips hide themselves after three seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class OtherPlayer : MonoBehaviour
{
    /// <summary>
    /// When false, Start hides attack, renew, top, home and money objects and shows only the
    /// visit-home button.
    /// </summary>
    public static bool isWar = true;

    /// <summary>
    /// Revenge mode hides renew and shows the invite menu; BackHome and pvpYesClick set it back to
    /// false.
    /// </summary>
    public static bool isRevenge;
    /// <summary>
    /// Start overwrites this with a value derived from the player's home level.
    /// </summary>
    private int renewMoney = 100;

    public UILabel cupLabel;

    public GameObject home;

    public GameObject attack;

    public GameObject reNew;

    public GameObject topObject;

    public UITexture head;

    public UILabel renewMoneyLabel;

    public UILabel winCupnum;

    public UILabel lossCupNum;

    public UILabel oneMoneyNum;

    public UILabel twoMoneyNum;

    public UILabel threeMoneyNum;

    public List<UILabel> expNumList;

    public UILabel bergNum;

    public UILabel chipNum;

    public UILabel level;

    public UILabel myname;

    public GameObject UI;

    private int maxEndTime = 50;

    private OtherPlayerData data;

    private List<Robot> robotList;

    private float currentTime;

    private float endTime;

    private bool isEnd;

    private bool startTime;

    private GameObject temp;

    public StartBj startBj;

    public TipsLogic logic;

    public List<UISprite> robotIconList;

    public List<UILabel> robotNumList;

    public GameObject robotState;

    public UILabel stateTitle;

    public List<UILabel> contList;

    public List<UISprite> qualityList;

    public List<GameObject> weaponBuffBtns;

    public List<UISprite> weaponBuffs;

    public List<GameObject> weaponBuffTips;

    public List<UILabel> weaponBuffTipLabels;

    /// <summary>
    /// One tip text per weapon buff slot, filled by ShowRobotState and shown by WeaponBuffClick1 to
    /// WeaponBuffClick3 at the same index.
    /// </summary>
    private string[] weaponBuffLabels = new string[3];

    private string sameNameBuffLabel;

    private string sameQualityBuffLabel;

    public GameObject sameNameBuffBtn;

    public UISprite sameNameBuff;

    public GameObject sameNameBuffTip;

    public UILabel sameNameBuffTipLabel;

    public GameObject sameQualityBuffBtn;

    public UISprite sameQualityBuff;

    public GameObject sameQualityBuffTip;

    public UILabel sameQualityBuffTipLabel;

    public List<UILabel> rightLabel;

    public GameObject tweenObj;

    public UILabel powerNum;

    public static bool isRankVisit;

    public UILabel cupNameLabel;

    public GameObject meObj;

    public List<Berg> bergsList = new List<Berg>();

    public List<UISprite> bergSprits;

    public List<UILabel> bergLabels;

    /// <summary>
    /// Seconds left; ProtectTimeChange shows it and then counts it down by one per call.
    /// </summary>
    private int protectTimeNum;

    public UILabel protectTimeLabel;

    public GameObject protectTimeTip;

    /// <summary>
    /// When true, BackHome loads the guild scene instead of home.
    /// </summary>
    public static bool isUnionVisit;

    public GameObject othGuildObj;

    public UILabel othGuildName;

    public GameObject pvpFieldObj;

    public UISprite pvpFieldSprite;

    public UILabel pvpFieldName;

    public UILabel moneyNunLabel;

    private PlayerDetail playerDetailObj;

    public UISprite otherCupIcon;

    public GameObject playerDetailBtn;

    public GameObject myMoneyObj;

    public GameObject bottomBgObj;

    public GameObject visitHomeBtn;

    public UILabel projectLabel;

    public UILabel backLabel;

    /// <summary>
    /// True only in the plain attack mode; backClick then opens the give-up dialog instead of
    /// leaving.
    /// </summary>
    private bool isGiveUp;

    public GameObject giveUpDialog;

    public UILabel getResourceLabel;

    public UILabel giveupTips;

    public GameObject invMenu;

    public GameObject invUI;

    /// <summary>
    /// Guild icon sprites, filled in order by InitIcons.
    /// </summary>
    public UISprite[] icons = new UISprite[3];

    /// <summary>
    /// Shows startBj and ends its animation; callers first pick the next scene with Load.init.
    /// </summary>
    public void changeScreen()
    {
        UITool.OpenUI(this.startBj.gameObject);
        this.startBj.endDH();
    }
    private void Start()
    {
        TeacherData.screen = "otherPlayer";
        this.data = Player.Instance.otherData;
        this.robotList = Player.Instance.robotOtherPlayer.robotlist;
        // Points the shared HomeRobotManager at the other player's robots with type 2, the same
        // values OtherPlayerLogic.Awake sets.
        HomeRobotManager.robotList = this.robotList;
        HomeRobotManager.type = 2;
        this.giveUpDialog.SetActive(false);
        // Once the day's free fights are used up and tempRecodId is not -1, the lineup is built
        // with mode 0 and the wear cost, otherwise with 1 and 0. pvpYesClick makes the same choice
        // before fighting.
        if (Player.Instance.pvpNumDay >= Player.Instance.freePvpTotal && Player.Instance.tempRecodId != -1L)
        {
            Player.Instance.robotPlayer.initAtkList(0, Player.Instance.usePvpWear);
        }
        else
        {
            Player.Instance.robotPlayer.initAtkList(1, 0);
        }
        UITool.CloseUI(this.visitHomeBtn);
        // init reads this.data, so it must come after data is assigned above.
        this.init();
        // While the PVP tutorial has started but is not done, the player cannot go home (in war
        // mode), renew or open player details.
        if (!TeacherData.isPvpTeachOk() && TeachManage.isTeachStart)
        {
            if (OtherPlayer.isWar)
            {
                UITool.CloseUI(this.home);
            }
            UITool.CloseUI(this.reNew);
            UITool.CloseUI(this.playerDetailBtn);
        }
        // Integer division makes the cost rise in steps. For levelHome 30: 30/10*10 = 30, 30/15*5
        // = 10, 30/20*20 = 20, plus 5 gives 65. Any level below 10 costs 5.
        this.renewMoney = Player.Instance.levelHome / 10 * 10 + Player.Instance.levelHome / 15 * 5 + Player.Instance.levelHome / 20 * 20 + 5;
        this.backLabel.text = Localization.Localize("home");
        this.isGiveUp = false;
        if (!OtherPlayer.isWar)
        {
            UITool.CloseUI(this.attack);
            UITool.CloseUI(this.reNew);
            UITool.CloseUI(this.topObject);
            UITool.CloseUI(this.home);
            UITool.CloseUI(this.myMoneyObj);
            UITool.CloseUI(this.bottomBgObj);
            UITool.OpenUI(this.visitHomeBtn);
        }
        else if (OtherPlayer.isRevenge)
        {
            UITool.CloseUI(this.reNew);
        }
        else
        {
            // An opponent from the player's own guild opens the renew button and shows a guild
            // tip.
            if (this.data.otherGuildName != null && Player.Instance.myunion.myUnion != null && Player.Instance.myunion.myUnion.name.Equals(this.data.otherGuildName))
            {
                UITool.OpenUI(this.reNew);
                TipsLogic.getTipsLogic().addTips1(Localization.instance.Get("guildtips26"));
            }
            this.renewMoneyLabel.text = this.renewMoney.ToString();
            // The cost turns red when the player holds less money than it.
            if (this.renewMoney > Player.Instance.money)
            {
                this.renewMoneyLabel.color = Color.red;
            }
            else
            {
                this.renewMoneyLabel.color = Color.white;
            }
            // Only this branch turns the back button into a give-up button, by setting the flag
            // and relabelling it.
            this.isGiveUp = true;
            this.backLabel.text = Localization.Localize("giveup");
        }
        UITool.CloseUI(this.robotState);
        // The player detail panel is built from its prefab as a child of this object, hidden until
        // OpenPlayerDetail, and the prefab reference is then dropped.
        this.temp = (Resources.Load("UI/prefab/playerDetail/playerdetail", typeof(GameObject)) as GameObject);
        this.playerDetailObj = NGUITools.AddChild(base.gameObject, this.temp).GetComponent<PlayerDetail>();
        UITool.CloseUI(this.playerDetailObj.gameObject);
        this.temp = null;
        // The label is optional; in test builds it shows projectTime divided by 60, otherwise it
        // is hidden.
        if (this.projectLabel != null)
        {
            if (GameSetting.isTest)
            {
                this.projectLabel.text = (Player.Instance.projectTime / 60).ToString();
            }
            else
            {
                UITool.CloseUI(this.projectLabel.gameObject);
            }
        }
        // The resource text is formatted with the player's own cup count, not the opponent's.
        this.getResourceLabel.text = string.Format(Localization.Localize("pvpgetresource"), Player.Instance.cupNum);
        // The invite menu is shown only when taking revenge.
        if (!OtherPlayer.isRevenge)
        {
            UITool.CloseUI(this.invMenu);
        }
        else
        {
            Player.Instance.myunion.initInveObject(this.invMenu);
        }
    }

    private void Update()
    {
        // The money label is refreshed every frame, but only while the money object is visible,
        // which is not in visit mode.
        if (this.myMoneyObj.activeSelf)
        {
            this.moneyNunLabel.text = UITool.getLongToString(Player.Instance.money);
        }
    }
    public void init()
    {
        // Fills the opponent's summary from this.data; Start calls it after data is set.
        this.level.text = "LV" + this.data.level.ToString();
        this.cupLabel.text = this.data.cup.ToString();
        // A cupType of 0 hides the cup icon.
        if (this.data.cupType != 0)
        {
            UITool.OpenUI(this.otherCupIcon.gameObject);
            UITool.SetCupSprite(this.data.cupType, otherCupIcon);
        }
        else
        {
            UITool.CloseUI(this.otherCupIcon.gameObject);
        }
        this.myname.text = this.data.name;
        this.winCupnum.text = "+" + this.data.winCupNum.ToString();
        this.lossCupNum.text = "-" + this.data.lossCupNum;
        // moneyRobot is a '|'-separated list; the three money labels take its first three numbers
        // in order.
        int[] moneyNums = GameTool.SplitString(this.data.moneyRobot, '|');
        if (moneyNums != null && moneyNums.Length > 0)
        {
            this.oneMoneyNum.text = UITool.getLongToString(moneyNums[0]);
            this.twoMoneyNum.text = UITool.getLongToString(moneyNums[1]);
            this.threeMoneyNum.text = UITool.getLongToString(moneyNums[2]);
        }
        // expNum uses the same '|' format, parsed with int.Parse, and is skipped when null or
        // empty.
        if (this.data.expNum != null && this.data.expNum != string.Empty)
        {
            string[] expNums = this.data.expNum.Split(new char[]
			{
				'|'
			});
            this.expNumList[0].text = UITool.getLongToString(int.Parse(expNums[0]));
            this.expNumList[1].text = UITool.getLongToString(int.Parse(expNums[1]));
            this.expNumList[2].text = UITool.getLongToString(int.Parse(expNums[2]));
        }
        this.bergNum.text = "+" + this.data.bergNum;
        this.chipNum.text = "+" + this.data.moodNum;
        // The avatar is downloaded only when isPic is 1; otherwise head keeps its texture.
        if (this.data.isPic == 1)
        {
            base.StartCoroutine(this.loadPicture());
        }
        // After the free fights are used up, the cost shown is the wear; before that it is free
        // with the coming fight's count. With pvpNumDay 2 and freePvpTotal 5 the label reads "0
        // (3/5)".
        if (Player.Instance.pvpNumDay >= Player.Instance.freePvpTotal)
        {
            this.powerNum.text = "-" + Player.Instance.usePvpWear;
        }
        else
        {
            this.powerNum.text = string.Concat(new object[]
			{
				"0 (",
				Player.Instance.pvpNumDay + 1,
				"/",
				Player.Instance.freePvpTotal,
				")"
			});
        }
        this.initRobotIconList();
        this.initCupName();
        // The guild block shows only when the opponent has a non-empty guild icon string.
        if (this.data.otherGuildIcon != null && this.data.otherGuildIcon != string.Empty)
        {
            UITool.OpenUI(this.othGuildObj);
            this.othGuildName.text = this.data.otherGuildName;
            this.InitIcons(this.data.otherGuildIcon);
        }
        else
        {
            UITool.CloseUI(this.othGuildObj);
        }
        // The field panel needs the player's own cupNum of at least 400 and a non-zero fieldId.
        // The sprite is "mission" plus the id, and ids 1 to 7 pick the name; any other id leaves
        // the label's text unchanged.
        if (Player.Instance.cupNum < 400 || this.data.fieldId == 0)
        {
            UITool.CloseUI(this.pvpFieldObj);
        }
        else
        {
            UITool.OpenUI(this.pvpFieldObj);
            this.pvpFieldSprite.spriteName = "mission" + this.data.fieldId;
            switch (this.data.fieldId)
            {
                case 1:
                    this.pvpFieldName.text = Localization.instance.Get("fomission");
                    break;
                case 2:
                    this.pvpFieldName.text = Localization.instance.Get("stmission");
                    break;
                case 3:
                    this.pvpFieldName.text = Localization.instance.Get("demission");
                    break;
                case 4:
                    this.pvpFieldName.text = Localization.instance.Get("vomission");
                    break;
                case 5:
                    this.pvpFieldName.text = Localization.instance.Get("icmission");
                    break;
                case 6:
                    this.pvpFieldName.text = Localization.instance.Get("plmission");
                    break;
                case 7:
                    this.pvpFieldName.text = Localization.instance.Get("tumission");
                    break;
            }
        }
    }
    private IEnumerator loadPicture()
    {
        // The URL is the "playerimg" base directory plus the opponent's uid, and the coroutine
        // waits until the download finishes.
        string url = GameSetting.GetNetAssetbundleBaseURLDir("playerimg") + Player.Instance.otherData.uid;
        WWW date = new WWW(url);
        yield return date;
        // Failed or empty downloads leave head unchanged.
        if (date.error == null || date.error == string.Empty)
        {
            byte[] bb = date.bytes;
            if (bb != null && bb.Length > 0)
            {
                // LoadImage replaces the 75x75 size with the image's own size.
                Texture2D t = new Texture2D(75, 75);
                t.LoadImage(bb);
                this.head.mainTexture = t;
            }
        }
    }
    private void initRobotIconList()
    {
        // The icons show the player's own attack lineup (robotPlayer.atklist), not the opponent's
        // robots.
        List<Robot> atklist = Player.Instance.robotPlayer.atklist;
        int count = atklist.Count;
        for (int i = 0; i < atklist.Count; i++)
        {
            this.robotIconList[i].spriteName = "item" + atklist[i].weaponTypeString.ToLower();
            this.robotNumList[i].text = atklist[i].Fraction.ToString();
        }
        // Slots past the lineup's length are hidden; slots before it are not reopened here.
        for (int i = count; i < this.robotIconList.Count; i++)
        {
            UITool.CloseUI(this.robotIconList[i].gameObject);
        }
        // meObj shows only in war mode.
        if (OtherPlayer.isWar)
        {
            UITool.OpenUI(this.meObj);
        }
        else
        {
            UITool.CloseUI(this.meObj);
        }
    }
    public void pvpClick()
    {
        this.pvpYesClick();
        // Flags that league data should be sent when back home.
        HomeMessage.isSendLeagueShow = true;
    }

    /// <summary>
    /// Rebuilds the lineup with the same rule Start uses, sets war HP and buffer lists for both
    /// sides, then enters a PVP fight with the opponent's fightEffect.
    /// </summary>
    public void pvpYesClick()
    {
        if (Player.Instance.pvpNumDay >= Player.Instance.freePvpTotal && Player.Instance.tempRecodId != -1L)
        {
            Player.Instance.robotPlayer.initAtkList(0, Player.Instance.usePvpWear);
        }
        else
        {
            Player.Instance.robotPlayer.initAtkList(1, 0);
        }
        Player.Instance.robotPlayer.initWarHp();
        Player.Instance.robotPlayer.setWarBufferList();
        Player.Instance.robotOtherPlayer.setWarBufferList();
        UITool.inFight(true, Player.Instance.otherData.fightEffect, GameState.FightMode.PVP);
        // Cleared so a later visit does not start in revenge mode.
        OtherPlayer.isRevenge = false;
    }
    public void pvpNoClick()
    {
        UITool.CloseUI(this.protectTimeTip);
    }
    public void backClick()
    {
        if (this.isGiveUp)
        {
            this.OpenGiveUpDialog();
        }
        else
        {
            this.BackHome();
        }
    }
    /// <summary>
    /// Both branches clear revenge mode; isUnionVisit picks the scene to return to.
    /// </summary>
    public void BackHome()
    {
        if (!OtherPlayer.isUnionVisit)
        {
            OtherPlayer.isRevenge = false;
            Load.init("home", false);
            this.changeScreen();
        }
        else
        {
            OtherPlayer.isRevenge = false;
            Load.init("gameguild", false);
            this.changeScreen();
        }
    }
    public void renewClick()
    {
        // Loads this same screen again, with renewType 1 set before changeScreen.
        Load.init("otherPlayer", false);
        Load.renewType = 1;
        this.changeScreen();
    }
    private void SearchTimeEnd()
    {
    }
    public void BackToRadar()
    {
        // Tells the radar which screen it came from before loading it.
        RadarManage.init("otherPlayer", false);
        UITool.loadScreen("radar");
    }
    public void ShowRobotState(int index)
    {
        // index points into the opponent's robot list, and the title shows it counted from 1.
        Robot robot = this.robotList[index];
        UITool.OpenUI(this.robotState);
        string format = Localization.instance.Get("pvprobotstatetitle");
        this.stateTitle.text = string.Format(format, (index + 1).ToString());
        UITool.setLabelText(this.contList[0], robot.Atk.ToString());
        UITool.setLabelText(this.contList[1], robot.Def.ToString());
        UITool.setLabelText(this.contList[2], robot.Hp.ToString());
        // Crit is stored in tenths of a percent, so 125 shows as "12.5%".
        UITool.setLabelText(this.contList[3], robot.Crit / 10f + "%");
        this.qualityList[0].SendMessage("init", robot.getParts(Constant.PartsTYPE.HEAD));
        this.qualityList[1].SendMessage("init", robot.getParts(Constant.PartsTYPE.ARM));
        this.qualityList[2].SendMessage("init", robot.getParts(Constant.PartsTYPE.BODY));
        this.qualityList[3].SendMessage("init", robot.getParts(Constant.PartsTYPE.LEG));
        this.qualityList[4].SendMessage("init", robot.getParts(Constant.PartsTYPE.WEAPON));
        // Each buffer id on the weapon fills slot i's icon and tip text and opens its button;
        // HindleMoreWeaponBuff then hides the slots left over.
        short[] bufferId = robot.getParts(Constant.PartsTYPE.WEAPON).bufferId;
        for (int i = 0; i < bufferId.Length; i++)
        {
            this.weaponBuffs[i].spriteName = Player.Instance.bufferDataManage.getBufferIcon(bufferId[i]).ToString();
            this.weaponBuffLabels[i] = Player.Instance.bufferDataManage.getBufferCont1(robot.getParts(Constant.PartsTYPE.WEAPON), i, bufferId[i]);
            UITool.OpenUI(this.weaponBuffBtns[i]);
        }
        this.HindleMoreWeaponBuff(bufferId.Length);
        BufferDataManage bufferDataManage = Player.Instance.bufferDataManage;
        // The same-quality buff uses the body part's quality; the "<a>" placeholder in its text is
        // replaced with sameQualityNum.
        if (!robot.isSameQuality())
        {
            UITool.CloseUI(this.sameQualityBuffBtn);
        }
        else
        {
            this.sameQualityBuff.spriteName = robot.getParts(Constant.PartsTYPE.BODY).getActorQuality() + "quality";
            QualityData qualityData = Player.Instance.partsDadaManage.getQualityData(robot.getParts(Constant.PartsTYPE.BODY).getQualityType());
            int sameQualityNum = qualityData.sameQualityNum;
            string string2 = Localization.instance.Get(robot.getParts(Constant.PartsTYPE.BODY).getActorQuality() + "qualitycontent");
            this.sameQualityBuffLabel = string2.Replace("<a>", sameQualityNum.ToString());
            UITool.OpenUI(this.sameQualityBuffBtn);
        }
        // The same-name buff shows the text and icon of the first team buffer.
        if (!robot.isSameName())
        {
            UITool.CloseUI(this.sameNameBuffBtn);
        }
        else
        {
            int id = robot.getTeamBufferList()[0].id;
            this.sameNameBuffLabel = Player.Instance.bufferDataManage.getSameNameBufferCont(id);
            this.sameNameBuff.spriteName = Player.Instance.bufferDataManage.getBufferIcon(id).ToString();
            UITool.OpenUI(this.sameNameBuffBtn);
        }
        this.rightLabel[0].text = robot.getParts(Constant.PartsTYPE.HEAD).getPartsName();
        this.rightLabel[1].text = robot.getParts(Constant.PartsTYPE.BODY).getPartsName();
        this.rightLabel[2].text = robot.getParts(Constant.PartsTYPE.ARM).getPartsName();
        this.rightLabel[3].text = robot.getParts(Constant.PartsTYPE.LEG).getPartsName();
        this.rightLabel[4].text = robot.getParts(Constant.PartsTYPE.WEAPON).getPartsName();
        this.tweenObj.GetComponent<AnimUILogic>().start();
        // Pushes CancleClickBack onto CloseManager so a back action closes this panel.
        CloseManager.BackEvent item = new CloseManager.BackEvent(this.CancleClickBack);
        CloseManager.PushEvent(item);
        // The berg list is rebuilt each time: every slot is hidden, then one is opened per berg in
        // the robot's map.
        this.bergsList.Clear();
        foreach (Berg current in robot.bergMap.Values)
        {
            this.bergsList.Add(current);
        }
        for (int j = 0; j < this.bergSprits.Count; j++)
        {
            UITool.CloseUI(this.bergSprits[j].gameObject);
            UITool.CloseUI(this.bergLabels[j].gameObject);
        }
        for (int k = 0; k < this.bergsList.Count; k++)
        {
            UITool.OpenUI(this.bergSprits[k].gameObject);
            UITool.OpenUI(this.bergLabels[k].gameObject);
            this.bergSprits[k].spriteName = this.bergsList[k].picture;
            this.bergLabels[k].text = "Lv" + this.bergsList[k].level.ToString();
        }
    }
    /// <summary>
    /// Hides the weapon buff buttons that a buff count does not fill; a count of 1 hides slots 1
    /// and 2, and 3 or more hides none.
    /// </summary>
    private void HindleMoreWeaponBuff(int count)
    {
        switch (count)
        {
            case 0:
                UITool.CloseUI(this.weaponBuffBtns[0]);
                UITool.CloseUI(this.weaponBuffBtns[1]);
                UITool.CloseUI(this.weaponBuffBtns[2]);
                break;
            case 1:
                UITool.CloseUI(this.weaponBuffBtns[1]);
                UITool.CloseUI(this.weaponBuffBtns[2]);
                break;
            case 2:
                UITool.CloseUI(this.weaponBuffBtns[2]);
                break;
        }
    }

    public void WeaponBuffClick1()
    {
        // Copies the text first, then hides any open tip; HindleTips zeroes the scale so the tween
        // grows from nothing.
        this.weaponBuffTipLabels[0].text = this.weaponBuffLabels[0];
        this.HindleTips();
        // Cancels the hide timer of an earlier tap so it cannot close this new tip before its own
        // 3 seconds are up.
        base.CancelInvoke("HindleTips");
        UITool.OpenUI(this.weaponBuffTips[0]);
        // Scales the tip up to full size over 0.5 seconds with an overshoot ease.
        iTween.ScaleTo(this.weaponBuffTips[0], iTween.Hash(new object[]
		{
			"Scale",
			Vector3.one,
			"easetype",
			iTween.EaseType.easeOutBack,
			"time",
			0.5f,
			"islocal",
			true
		}));
        base.Invoke("HindleTips", 3f);
    }
    public void WeaponBuffClick2()
    {
        // Same sequence as WeaponBuffClick1 for the second slot.
        this.weaponBuffTipLabels[1].text = this.weaponBuffLabels[1];
        this.HindleTips();
        base.CancelInvoke("HindleTips");
        UITool.OpenUI(this.weaponBuffTips[1]);
        iTween.ScaleTo(this.weaponBuffTips[1], iTween.Hash(new object[]
		{
			"Scale",
			Vector3.one,
			"easetype",
			iTween.EaseType.easeOutBack,
			"time",
			0.5f,
			"islocal",
			true
		}));
        base.Invoke("HindleTips", 3f);
    }
    public void WeaponBuffClick3()
    {
        // Same sequence as WeaponBuffClick1 for the third slot.
        this.weaponBuffTipLabels[2].text = this.weaponBuffLabels[2];
        this.HindleTips();
        base.CancelInvoke("HindleTips");
        UITool.OpenUI(this.weaponBuffTips[2]);
        iTween.ScaleTo(this.weaponBuffTips[2], iTween.Hash(new object[]
		{
			"Scale",
			Vector3.one,
			"easetype",
			iTween.EaseType.easeOutBack,
			"time",
			0.5f,
			"islocal",
			true
		}));
        base.Invoke("HindleTips", 3f);
    }
    public void SameNameBuffClick()
    {
        // Same show, grow and timed hide as the weapon buff tips, for the same-name tip.
        this.sameNameBuffTipLabel.text = this.sameNameBuffLabel;
        this.HindleTips();
        base.CancelInvoke("HindleTips");
        UITool.OpenUI(this.sameNameBuffTip);
        iTween.ScaleTo(this.sameNameBuffTip, iTween.Hash(new object[]
		{
			"Scale",
			Vector3.one,
			"easetype",
			iTween.EaseType.easeOutBack,
			"time",
			0.5f,
			"islocal",
			true
		}));
        base.Invoke("HindleTips", 3f);
    }
    public void SameQualityBuffClick()
    {
        // Same show, grow and timed hide, for the same-quality tip.
        this.sameQualityBuffTipLabel.text = this.sameQualityBuffLabel;
        this.HindleTips();
        base.CancelInvoke("HindleTips");
        UITool.OpenUI(this.sameQualityBuffTip);
        iTween.ScaleTo(this.sameQualityBuffTip, iTween.Hash(new object[]
		{
			"Scale",
			Vector3.one,
			"easetype",
			iTween.EaseType.easeOutBack,
			"time",
			0.5f,
			"islocal",
			true
		}));
        base.Invoke("HindleTips", 3f);
    }

    /// <summary>
    /// Closes every open tip and sets its scale to zero, so the next open animates up from zero.
    /// </summary>
    private void HindleTips()
    {
        if (this.sameNameBuffTip.activeSelf)
        {
            this.sameNameBuffTip.transform.localScale = Vector3.zero;
            UITool.CloseUI(this.sameNameBuffTip);
        }
        foreach (GameObject current in this.weaponBuffTips)
        {
            if (current.activeSelf)
            {
                current.transform.localScale = Vector3.zero;
                UITool.CloseUI(current);
            }
        }
        if (this.sameQualityBuffTip.activeSelf)
        {
            this.sameQualityBuffTip.transform.localScale = Vector3.zero;
            UITool.CloseUI(this.sameQualityBuffTip);
        }
    }
    public void CloseState()
    {
        this.tweenObj.GetComponent<AnimUILogic>().close();
    }
    /// <summary>
    /// Button handler; CancleClickBack alone is what CloseManager calls, so this one also calls
    /// DoTuchClose.
    /// </summary>
    public void CancleClick()
    {
        this.CancleClickBack();
        CloseManager.DoTuchClose();
    }
    public void CancleClickBack()
    {
        // Closes the tips first, then the panel, then resets the tween's scale for the next open.
        this.HindleTips();
        UITool.CloseUI(this.robotState);
        this.tweenObj.GetComponent<AnimUILogic>().ResetScale();
    }
    private void initCupName()
    {
    }
    /// <summary>
    /// Picks a prefix by achieve.level: 1 and unknown levels give the bare name, 2 adds
    /// "cupnamegreat", and 3 and 4 both add "cupnamelegend".
    /// </summary>
    public string getAchieveCupStr(Achieve achieve, int level)
    {
        string text = string.Empty;
        switch (achieve.level)
        {
            case 1:
                text = achieve.nameStr;
                break;
            case 2:
                text = Localization.instance.Get("cupnamegreat") + achieve.nameStr;
                break;
            case 3:
                text = Localization.instance.Get("cupnamelegend") + achieve.nameStr;
                break;
            case 4:
                text = Localization.instance.Get("cupnamelegend") + achieve.nameStr;
                break;
            default:
                text = achieve.nameStr;
                break;
        }
        return text;
    }

    private void ProtectTimeChange()
    {
        // At zero or below the label is hidden, and the count still goes down.
        if (this.protectTimeNum <= 0)
        {
            UITool.CloseUI(this.protectTimeLabel.gameObject);
        }
        else
        {
            UITool.OpenUI(this.protectTimeLabel.gameObject);
            this.protectTimeLabel.text = Localization.instance.Get("pvpprotecttimeleft") + " " + this.SecondToTime(this.protectTimeNum);
        }
        this.protectTimeNum--;
    }
    private string SecondToTime(int seconds)
    {
        // Negative input shows as zero.
        if (seconds <= 0)
        {
            seconds = 0;
        }
        // Total hours are cast to int, so times past a day are not wrapped; 3725 seconds gives 1
        // hour, 2 minutes, 5 seconds.
        TimeSpan timeSpan = new TimeSpan(0, 0, seconds);
        string result = string.Concat(new object[]
		{
			(int)timeSpan.TotalHours,
			Localization.instance.Get("hour"),
			timeSpan.Minutes,
			Localization.instance.Get("minute"),
			timeSpan.Seconds,
			Localization.instance.Get("second")
		});
        return result;
    }

    private void InitIcons(string str)
    {
        // Part i of the '|'-split string goes to icon i, and SpritWH is called after each sprite
        // change.
        string[] spriteNames = str.Split(new char[]
		{
			'|'
		});
        for (int i = 0; i < this.icons.Length; i++)
        {
            this.icons[i].spriteName = spriteNames[i];
            this.icons[i].SpritWH();
        }
    }

    public void OpenPlayerDetail()
    {
        UITool.OpenUI(this.playerDetailObj.gameObject);
        // Passes the opponent's name and current title to the panel built in Start.
        this.playerDetailObj.initMessage(this.data.name, this.data.currentUseTitle);
    }

    public void OpenGiveUpDialog()
    {
        this.giveUpDialog.SetActive(true);
        // The tip shows how many cups giving up costs.
        this.giveupTips.text = string.Format(Localization.Localize("giveuptips"), this.data.lossCupNum);
    }

    public void CancelGiveUpDialog()
    {
        this.giveUpDialog.SetActive(false);
    }

    public void ClickGiveUp()
    {
        // The fight mode is set to PVP before CountWear, then the loss cups are taken, e.g.
        // lossCupNum 12 calls addCupNum(-12), and the give-up is sent before leaving.
        GameState.fightMode = GameState.FightMode.PVP;
        UITool.CountWear();
        Player.Instance.addCupNum(-this.data.lossCupNum);
        PvpEndMessage.INSTANCE.SendGiveup();
        this.BackHome();
        HomeMessage.isSendLeagueShow = true;
    }

    public void invClick()
    {
        // A player from the same guild gets a tip; when the invite count has reached its total,
        // another tip; otherwise the invite UI opens with 1.
        if (this.data.otherGuildName != null && this.data.otherGuildName.Equals(Player.Instance.myunion.myUnion.name))
        {
            TipsLogic.getTipsLogic().addTips1(Localization.instance.Get("guildtips21"));
        }
        else
        {
            if (Player.Instance.myunion.iniveNum >= Player.Instance.myunion.iniveTotal)
            {
                TipsLogic.getTipsLogic().addTips1(Localization.instance.Get("guildtips5"));
            }
            else
            {
                UITool.OpenUI(this.invUI);
                this.invUI.GetComponent<IniveUI>().init(1);
            }
        }
    }
}
