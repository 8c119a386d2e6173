/*
 * Drives one part slot's card, chosen by partType on the selected robot. init and initBreach
 * switch the card among four states: no part, part at max with an evolve hint, part below its
 * level cap paying exp and money (or rmb when short), and part at its cap needing a breach paid
 * with mood and money. updateLogic, uodateRmbOk and breachLogic spend the cost, level the part
 * with partUpdate, refresh the robot and menus, and send the result through PartsMessage or, in
 * union mode, UnionMessage. Paying a breach with rmb takes two calls: breachLogic computes useRmb
 * and opens a prompt, then rmbOk sets isRmb and calls breachLogic again.
 */
using UnityEngine;

public class UpRobotCont : MonoBehaviour
{
    public GameObject icon;
    public int partType;
    public GameObject exp;
    public GameObject money;
    public GameObject mood;
    public GameObject partName;
    public GameObject update;
    public GameObject rmb;
    public GameObject breach;
    public GameObject evoleO;
    public GameObject noPart;
    public UISprite array;
    public UILabel uprmbLabel;
    public UpUILogic upLogic;

    private Parts part;
    private Robot r;
    /// <summary>
    /// Cost of the next normal level, cached by initBreach and spent by updateLogic; it keeps its
    /// last value when initBreach takes another branch.
    /// </summary>
    private int expNum;
    private int moneyNum;
    private Logic logic;
    public UILabel evoleMaxLevel;
    private bool isMoneyOk;
    private bool isExpOk;

    public UISprite bS;
    public UISprite uS;
    public UISprite rS;

    /// <summary>
    /// Full- and half-alpha pairs (b green, u white or grey) that Update swaps on the buttons.
    /// </summary>
    Color b1;
    Color b2;
    Color u1;
    Color u2;

    void Awake() {
        logic = GameObject.Find("Logic").GetComponent<Logic>();
        b1 = new Color(0,0.95686275f,0.047058824f,1);
        b2 = new Color(0, 0.95686275f, 0.047058824f, 0.5f);
        u1 = new Color(1, 1, 1, 1);
        u2 = new Color(0.5f, 0.5f, 0.5f, 0.5f);
    }

    void Start()
    {
        init();
    }

    /// <summary>
    /// Reads the part fresh from the currently selected robot, so it must run again after the robot
    /// or slot changes.
    /// </summary>
    public void init()
    {
        r = Player.Instance.robotPlayer.selectRobot;
        part = r.getParts((Constant.PartsTYPE)partType);
        if (r.isEmptyParts((Constant.PartsTYPE)partType))
        {
			UITool.OpenUI (noPart);
            UITool.CloseUI(icon);
            UITool.CloseUI(exp);
            UITool.CloseUI(money);
            UITool.CloseUI(mood);
            UITool.CloseUI(partName);
            UITool.CloseUI(update);
            UITool.CloseUI(breach);
            UITool.CloseUI(rmb);
            UITool.CloseUI(evoleO);
            UITool.CloseUI(evoleMaxLevel.gameObject);
            array.enabled = false;
            // The empty card is reset to full opacity on its TweenAlpha.
            this.gameObject.GetComponent<TweenAlpha>().alpha = 1f;
        }
        else
        {
            UITool.OpenUI(icon);
            icon.GetComponent<pIconUI>().init(part);
            UITool.OpenUI(partName);
            partName.GetComponent<UILabel>().text = part.getPartsName();
            initBreach(part);
        }
    }

    /// <summary>
    /// p is kept for Update's per-frame dimming; the branches are tested in order, so isMax wins
    /// over the level comparison.
    /// </summary>
    public void initBreach(Parts parts)
    {
        p = parts;
        if (parts.isMax())
        {
            UITool.CloseUI(exp);
            UITool.CloseUI(money);
            UITool.CloseUI(mood);
            UITool.CloseUI(update);
            UITool.CloseUI(breach);
            UITool.CloseUI(rmb);
            // Quality below 4 also shows the evolve button; at 4 or above only the max-level text
            // appears.
            if (parts.getActorQualityToInt() < 4)
            {
                UITool.OpenUI(evoleO);
                UITool.OpenUI(evoleMaxLevel.gameObject);
				string q = Localization.instance.Get(parts.getActorQuality());
				// A part with addQuality 2 shows its localized quality name followed by "+2".
				if(parts.addQuality>0){
					q = q + "+" + parts.addQuality;
				}
				evoleMaxLevel.text = string.Format(Localization.instance.Get("updatemaxleveltip"), q, parts.maxLevel.ToString());
            }
            else { UITool.CloseUI(evoleO);
                   UITool.OpenUI(evoleMaxLevel.gameObject);
				string q = Localization.instance.Get(parts.getActorQuality());
				if(parts.addQuality>0){
					q = q + "+" + parts.addQuality;
				}
				evoleMaxLevel.text = string.Format(Localization.instance.Get("updatemaxleveltip"), q, parts.maxLevel.ToString());
            }
        }
        else if (parts.level < parts.maxLevel)
        {
            UITool.CloseUI(mood);
            UITool.CloseUI(breach);
            UITool.CloseUI(evoleO);
            UITool.CloseUI(evoleMaxLevel.gameObject);
            UITool.OpenUI(exp);
            UITool.OpenUI(money);

            // Exp for one level, then money derived from that exp; each label turns red and its
            // flag false when the matching balance (the player's, or the union's in union mode) is
            // short.
            expNum = parts.getUpExpLevelOne();
            UILabel labelExp = exp.GetComponentInChildren<UILabel>();
            labelExp.text = expNum.ToString();
            if ((Logic.isUnion==0 && Player.Instance.exp >= expNum)||(Logic.isUnion==1 && Player.Instance.myunion.myUnion.exp >= expNum))
            {
                labelExp.color = Color.white;
                isExpOk = true;
            }
            else
            {
                labelExp.color = Color.red;
                isExpOk = false;
            }
            UILabel lableMoney = money.GetComponentInChildren<UILabel>();
            moneyNum = parts.getExpMoney(expNum);
            lableMoney.text = moneyNum.ToString();
            if ((Logic.isUnion==0 && Player.Instance.money >= moneyNum) || (Logic.isUnion==1 && Player.Instance.myunion.myUnion.money >= moneyNum))
            {
                lableMoney.color = Color.white;
                isMoneyOk = true;
            }
            else
            {
                lableMoney.color = Color.red;
                isMoneyOk = false;
            }
            // In union mode the update button always shows, since updateLogic checks union
            // balances itself; in normal mode a shortfall swaps it for the rmb button priced by
            // getUpdateRmb.
            if (isExpOk && isMoneyOk || Logic.isUnion==1)
            {
                UITool.OpenUI(update);
                UITool.CloseUI(rmb);
            }
            else
            {
                UITool.CloseUI(update);
                UITool.OpenUI(rmb);
                uprmbLabel.text = parts.getUpdateRmb().ToString();
            }
        }
        else
        {
            UITool.CloseUI(evoleO);
            UITool.CloseUI(evoleMaxLevel.gameObject);
            UITool.CloseUI(exp);
            UITool.CloseUI(update);
            UITool.CloseUI(rmb);
            UITool.OpenUI(money);
            UITool.OpenUI(mood);
            UITool.OpenUI(breach);
            // Breach cost: normal mode shows moodGame's mood count and price; union mode
            // multiplies the union mood by Constant.UMoodXi and the price by
            // Constant.UBreakMoneyXi.
            if (Logic.isUnion == 0)
            {
				UILabel labelMood = mood.GetComponentInChildren<UILabel>();
				labelMood.text = Player.Instance.moodGame.getLevelMoodNum(parts).ToString();
				UILabel lableBoMoney = money.GetComponentInChildren<UILabel>();
                lableBoMoney.text = Player.Instance.moodGame.getLevelPrice(parts).ToString();
                if (Player.Instance.moodGame.isUpdate(parts))
                {
                    labelMood.color = Color.white;
                }
                else
                {
                    labelMood.color = Color.red;
                }
                if (Player.Instance.money >= Player.Instance.moodGame.getLevelPrice(parts))
                {
                    lableBoMoney.color = Color.white;
                }
                else
                {
                    lableBoMoney.color = Color.red; 
                }
            }
            else
            {
                UILabel labelMood = mood.GetComponentInChildren<UILabel>();
                labelMood.text = (Player.Instance.myunion.myUnion.unionMood.getLevelMoodNum(parts)*Constant.UMoodXi).ToString();
                UILabel lableBoMoney = money.GetComponentInChildren<UILabel>();
                lableBoMoney.text = (Player.Instance.moodGame.getLevelPrice(parts) * Constant.UBreakMoneyXi).ToString();
                if (Player.Instance.myunion.myUnion.unionMood.isUnionUpdate(parts))
                {
                    labelMood.color = Color.white;
                }
                else
                {
                    labelMood.color = Color.red;
                }
                if (Player.Instance.myunion.myUnion.money >= Player.Instance.moodGame.getLevelPrice(parts) * Constant.UBreakMoneyXi)
                {
                    lableBoMoney.color = Color.white;
                }
                else
                {
                    lableBoMoney.color = Color.red;
                }
            }
        }
    }

    /// <summary>
    /// Empty slots ignore clicks; otherwise the clicked object's name is passed to Logic's
    /// ShowQualityCont.
    /// </summary>
    public void QualityClick(GameObject obj)
    {
        if (r.isEmptyParts((Constant.PartsTYPE)partType))
        {
            return;
        }
        string addQuality = obj.name;
        if (GameObject.Find("Logic") != null)
        {
            GameObject state = GameObject.Find("Logic");
            state.SendMessage("ShowQualityCont", addQuality);
        }
    }

    /// <summary>
    /// Union mode checks war membership, union money and union exp here; normal-mode balances are
    /// not rechecked, because the update button only shows when both were enough, but the part
    /// level must stay below home level.
    /// </summary>
    public void updateLogic()
    {
        if (Logic.isUnion == 1 && !Player.Instance.myunion.isAddWar(true))
        {
            return;
        }
        if (Logic.isUnion == 1 && Player.Instance.myunion.myUnion.money < moneyNum)
        {
            UITool.noMoneyTishi();
            return;
        }
        if (Logic.isUnion == 1 && Player.Instance.myunion.myUnion.exp < expNum)
        {
            TipsLogic t = TipsLogic.getTipsLogic();
            if ( t != null) t.addTips(Localization.instance.Get("noExp"));
            return;
        }
        //检测主角等级
        if (Logic.isUnion == 0 && Player.Instance.levelHome <= part.level)
        {
            TipsLogic t = TipsLogic.getTipsLogic();
            if (t != null) t.addTips(Localization.instance.Get("maxHomeLevel").Replace("<a>", Player.Instance.levelHome.ToString()));
            return ;
        }
        // Old level and robot Fraction are stored before partUpdate changes them.
        logic.oldLevel = part.level;
        Logic.oldFraction = r.Fraction;
        // tMoney and tExp hold the amounts spent; union mode sends these rather than balances.
        tMoney = moneyNum;
        tExp = expNum;
        part.partUpdate(1, expNum, moneyNum);
        r.initData(2);
        upLogic.initMenu();
        logic.getMyTopMenu().SendMessage("initMoneyNum", 2);
        clickItem();
        // The message carries the part type and new level; normal mode adds the player's remaining
        // money and exp after spending.
        UpdateData u = new UpdateData();
        u.type = (short)logic.selectType;
        u.level = (short)part.level;
        if (Logic.isUnion == 0)
        {
            u.money = Player.Instance.money;
            u.exp = Player.Instance.exp;
        }
        else
        {
            u.money = tMoney;
            u.exp = tExp;
        }
        if (Logic.isUnion == 0)
        {
            PartsMessage.INSTANCE.SendUpdate(u);
        }
        else
        {
            UnionMessage.INSTANCE.SendUpdate(u);
        }
        UpUILogic.isNomalUp = true;
        logic.closeDhzd(1);
        upLogic.initPlayer();
    }

    /// <summary>
    /// Below the cap in normal mode, enough rmb opens the rmb confirmation and too little calls
    /// logic.millClick; at the cap or in union mode the rmb button is just hidden.
    /// </summary>
    public void updateRmb()
    {
        if (Logic.isUnion == 0 && Player.Instance.levelHome <= part.level)
        {
            TipsLogic t = TipsLogic.getTipsLogic();
            if (t != null) t.addTips(Localization.instance.Get("maxHomeLevel").Replace("<a>", Player.Instance.levelHome.ToString()));
            return ;
        }
        if (part.level < part.maxLevel && Logic.isUnion == 0)
        {
            if (Player.Instance.rmb >= part.getUpdateRmb())
            {
                upLogic.openTishiUpRmb(part.getUpdateRmb(),partType);
            }
            else
            {
                logic.millClick();
            }
        }
        else
        {
            UITool.CloseUI(rmb);
        }
    }

    /// <summary>
    /// Confirmed rmb level-up: charges getUpdateRmb, levels the part with zero exp and money, and
    /// sends SendUpdateRMb; there is no union branch.
    /// </summary>
    public void uodateRmbOk()
    {
        upLogic.cancelClickBackKey();
        logic.oldLevel = part.level;
        Logic.oldFraction = r.Fraction;
        Player.Instance.addRmb(-part.getUpdateRmb(), "ROBOT_PART_UP_COST");
        part.partUpdate(1, 0, 0);
        r.initData(2);
        upLogic.initMenu();
        clickItem();
        UpdateData u = new UpdateData();
        u.type = (short)logic.selectType;
        u.level = (short)part.level;
        u.money = Player.Instance.money;
        u.exp = Player.Instance.exp;
        PartsMessage.INSTANCE.SendUpdateRMb(u);
        UpUILogic.isNomalUp = false;
        logic.closeDhzd(1);
        upLogic.initPlayer();
    }

    /// <summary>
    /// Last part given to initBreach; null until then, which Update treats as nothing to dim.
    /// </summary>
    private Parts p;
    private int tMoney;
    private int tExp;
    /// <summary>
    /// Set only by rmbOk for the next breachLogic call, which clears it.
    /// </summary>
    private bool isRmb = false;
    private int useRmb;
    public void breachLogic()
    {
        if (Logic.isUnion == 1 && !Player.Instance.myunion.isAddWar(true)) {
            return;
        }
		if((Logic.isUnion==0 && !Player.Instance.moodGame.isUpdate(part)) ||(Logic.isUnion==1 && !Player.Instance.myunion.myUnion.unionMood.isUnionUpdate(part)) ){
            TipsLogic t = TipsLogic.getTipsLogic();
            if ( t != null) t.addTips(Localization.instance.Get("breach4"));
			return;
		}
        // Breach price from moodGame, multiplied by Constant.UBreakMoneyXi in union mode.
        int changeMoney = Player.Instance.moodGame.getLevelPrice(part);
        if (Logic.isUnion == 1)
        {
            changeMoney = Player.Instance.moodGame.getLevelPrice(part) * Constant.UBreakMoneyXi;
        }
        //检测主角等级
        if (Logic.isUnion == 0 && Player.Instance.levelHome <= part.level)
        {
            TipsLogic t = TipsLogic.getTipsLogic();
            if (t != null) t.addTips(Localization.instance.Get("maxHomeLevel").Replace("<a>", Player.Instance.levelHome.ToString()));
            return;
        }
        // Passes when the relevant balance covers the price, or when isRmb was set by rmbOk.
        if (Player.Instance.money >= changeMoney && Logic.isUnion==0 || (Logic.isUnion==1 && Player.Instance.myunion.myUnion.money>=changeMoney) || isRmb)
        {
            if (Logic.isUnion == 0)
            {
                if (isRmb)
                {
                    // The rmb charge comes on top of the money deduction just below.
                    Player.Instance.addRmb(-useRmb, "ROBOT_PART_UP_COST");
                    isRmb = false;
                }
                Player.Instance.addMoney(-changeMoney);
                part.addRarityAddNum();
            }
            else {
                if (isRmb)
                {
                    isRmb = false;
                }
                Player.Instance.myunion.myUnion.addMoney(-changeMoney);
                part.addRarityUnionAddNum();
            }
            logic.oldLevel = part.level;
            Logic.oldFraction = r.Fraction;
            part.partUpdate(1, 0, 0);
            r.initData(2);
            upLogic.initMenu();
            clickItem();
            if (Logic.isUnion == 0)
            {
                PartsMessage.INSTANCE.SendBreak((int)logic.selectType);
            }
            else
            {
                UnionMessage.INSTANCE.SendBreak((int)logic.selectType);
            }
            UpdateLevel.isBreach = true;
            logic.getMyTopMenu().SendMessage("initMoneyNum", 2);
            UpUILogic.isNomalUp = false;
            logic.closeDhzd(1);
            upLogic.initPlayer();
        }
        else
        {
            if (Logic.isUnion == 1)
            {
                UITool.noMoneyTishi();
            }
            else {
                // Shortfall turned into rmb with integer division and a floor of 1: price 1000,
                // money 400, rate 100 gives 600 / 100 = 6; a shortfall of 50 gives 0, raised to 1.
                useRmb = (changeMoney - (int)Player.Instance.money) / Player.Instance.pointManage.getMoneyToRmb();
                if (useRmb < 1)
                {
                    useRmb = 1;
                }
                upLogic.openTishi(changeMoney, useRmb, partType);
                clickItem();
            }
        }
    }

    public void rmbOk()
    {
        // Acts only for a part at its cap; with enough rmb it sets isRmb and re-enters
        // breachLogic, otherwise calls millClick.
        if (part.level >= part.maxLevel)
        {
            if (Player.Instance.rmb >= useRmb)
            {
                upLogic.cancelClickBackKey();
                isRmb = true;
                breachLogic();
            }
            else
            {
                logic.millClick();
            }
        }
    }

    public void evole()
    {
        // Selects this slot, then asks the top menu to run click4, which reports tab 4 to Logic.
        UpUILogic.isNomalUp = false;
        clickItem();
        logic.getMyTopMenu().SendMessage("click4");
    }

    public void clickItem()
    {
        // Both branches set upLogic.select and Logic.selectType; only a change of slot also
        // refreshes help and photo, and the array opens either way.
        if (upLogic.select != partType)
        {
            upLogic.select = partType;
            logic.selectType = (Constant.PartsTYPE)partType;
            upLogic.initHelpAndphoto();
        }
        else
        {
            upLogic.select = partType;
            logic.selectType = (Constant.PartsTYPE)partType;
        }
        upLogic.openArray();
    }

    public void contralArray(bool isOpen)
    {
        // Closing also resets the tween's alpha to 1 before stopping it.
        if (isOpen)
        {
            this.array.enabled = true;
            this.gameObject.GetComponent<TweenAlpha>().enabled = true;
        }
        else
        {
            this.array.enabled = false;
            this.gameObject.GetComponent<TweenAlpha>().alpha = 1f;
            this.gameObject.GetComponent<TweenAlpha>().enabled = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (p == null)
        {
            return;
        }
        // Half alpha while the part's level is at or above home level, the same condition that
        // blocks upgrading and breaching in normal mode.
        if (p.level >= Player.Instance.levelHome)
        {
            uS.color = u2;
            bS.color = b2;
            rS.color = u2;
        }
        else { 
            uS.color = u1;
            bS.color = b1;
            rS.color = u1;
        }
    }
}
