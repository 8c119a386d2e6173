/*
 * Drives the top bar of the robot screen: tab buttons (objectList) with caption sprites (wzList),
 * a currency icon and amount, a share button, a buy button and a return button. Awake and Start
 * hide or show tabs depending on teaching progress and on Logic.isUnion, which switches the shown
 * amounts from the player's balances to the union's pool. initSpriteList stores the chosen tab in
 * myselectUI, which Update then reads every frame to refresh the amount, and which FbShareColor
 * passes on. The clickN handlers report the tab number to the Logic object through
 * SendMessage("startFinish", n), and the static showClubButtonClickTime enforces a 300-second
 * cooldown on ShowToClub.
 */
using UnityEngine;
using System.Collections.Generic;

public class TopMenu : MonoBehaviour
{
    /// <summary>
    /// Found by name in Awake; every tab click and the return button reach it through SendMessage
    /// or its Logic component, cached in myLogic.
    /// </summary>
    private GameObject logic;

    private Logic myLogic;

    public GameObject handObject;
    public GameObject change;

    public UISprite money;
    public UILabel moneyNum;

	//按钮组
	public List<GameObject> objectList;
	//按钮上的文字
	public List<UISprite> wzList;

	//两侧按钮的偏移量
	public GameObject offset;
	//公会时显示的内容
	public GameObject unionObject;

	//显示器别 1 强化 2超色 3进化
	private int myselectUI;

	private Player player;

    public GameObject fbshareBtn;
    public GameObject buyButton;

    public UILabel samelabel;

    private TipsLogic tipsLogic;
    /// <summary>
    /// Being static, the cooldown survives when this menu is destroyed and recreated; starting at
    /// -1e6 makes Time.time minus this value exceed 300 from the very first frame.
    /// </summary>
    public static float showClubButtonClickTime = (float)-1e+006;	// 上次爆机按钮被点击的时间
    /// <summary>
    /// Recomputed by Update from the cooldown and home level; ShowToClub only sends a show when it
    /// is true.
    /// </summary>
    private bool showClubButtonClickAble;
	//名称
	public UILabel nameLabel;
	//文本
	public List<UISprite> iconList;
    /// <summary>
    /// During the tutorial, tabs whose feature TeacherData has not unlocked are hidden: index 1
    /// follows the color check, index 2 the update check and index 3 the evolve check.
    /// </summary>
    void Awake()
    {
        logic = GameObject.Find("Logic");
        myLogic = logic.GetComponent<Logic>();
        if(TeachManage.isTeachStart){
            if (!TeacherData.isColorOpen())
            {
                UITool.CloseUI(objectList[1]);
            }
            if (!TeacherData.isUpdateOpen())
            {
                UITool.CloseUI(objectList[2]);
            }
            if (!TeacherData.isEvolveOpen()) 
            {
                UITool.CloseUI(objectList[3]);
            }
        }
        tipsLogic = TipsLogic.getTipsLogic();
    }

    // Use this for initialization
    void Start()
    {
		player = Player.Instance;

		// In union mode index 4 replaces index 2, sharing is hidden, and the union header shows
		// the selected robot's id plus one.
		if (1 == Logic.isUnion)
		{
			UITool.CloseUI(objectList [2]);
			UITool.OpenUI(objectList [4]);
			UITool.CloseUI (fbshareBtn);
			UITool.OpenUI(unionObject);
			nameLabel.text = string.Format(Localization.instance.Get ("unionrobottitle"), (Player.Instance.robotPlayer.selectRobot.id + 1).ToString());
			try{
				// The union icon string is split on '|', one sprite name per iconList entry; an
				// exception, such as more entries than icons, ends the loop silently with the
				// earlier icons already set.
				string[] tempArr = Player.Instance.myunion.myUnion.unionIcon.Split ('|');
				for(int i=0;i<tempArr.Length;i++){
					iconList[i].spriteName = tempArr[i];
				}
			}catch(System.Exception){
			}
		}
		else {
			UITool.CloseUI (unionObject);
			UITool.CloseUI(objectList[4]);
			// Outside the tutorial index 2 is always shown; inside it only once TeacherData
			// unlocks it, matching the check in Awake.
			if (!TeachManage.isTeachStart || TeacherData.isUpdateOpen())
			{
				UITool.OpenUI(objectList[2]);
			}
			if (Player.Instance.robotPlayer.selectRobot.isEmptyInRobot())
			{
				UITool.CloseUI(fbshareBtn);
			}
			else
			{
				// myselectUI is still 0 here unless initSpriteList ran before Start, so the share
				// button only opens here if tab 1 was already chosen.
				if (Player.Instance.levelHome >= 11 && myselectUI==1)
				{
					UITool.OpenUI(fbshareBtn);
				}
			}
		}
    }

    // Update is called once per frame
    void Update()
    {
		// Tab 2 shows rmb (or union money), tabs 3 and 4 show money (or union money); tabs 1 and 5
		// keep whatever initSpriteList last wrote.
		if (myselectUI == 2)
		{
			if (Logic.isUnion == 0)
			{
				moneyNum.text = UITool.getLongToString(player.rmb);
			}
			else
			{
				moneyNum.text = UITool.getLongToString(player.myunion.myUnion.money);
			}
		}
		else if (myselectUI == 4 || myselectUI == 3)
		{
			if (Logic.isUnion == 0)
			{
				moneyNum.text = UITool.getLongToString(player.money);
			}
			else
			{
				moneyNum.text = UITool.getLongToString(player.myunion.myUnion.money);
			}
		}

        // Shows the pointing hand while teaching event 65 is done and event 6 is not.
        if (!Player.Instance.teachManage.isEventOk(6) && Player.Instance.teachManage.isEventOk(65)) {
            UITool.OpenUI(handObject);
        }

        // Example: last click at 100 s keeps the button greyed until Time.time passes 400 s; after
        // that it is re-enabled only at home level 11 or above.
        if (Time.time - showClubButtonClickTime > 300)
        {
            if (Player.Instance.levelHome >= 11)
            {
                showClubButtonClickAble = true;
                this.fbshareBtn.GetComponent<UIButton>().UpdateColor(true, true);
            }
        }
        else
        {
            showClubButtonClickAble = false;
            this.fbshareBtn.GetComponent<UIButton>().UpdateColor(false, true);
        }

        // Logic.isReColor acts as a one-shot flag: clearing it here rebuilds the same-color count
        // label once per time it is set.
        if (Logic.isReColor)
        {
            Logic.isReColor = false;
            samelabel.text = Localization.instance.Get("havednum")+Player.Instance.colorDataManage.sameColorNum;
        }
    }	

    //重写关闭更改ui
    public void closeBox()
    {
        // Disabling the amount label's collider stops it taking clicks; openBox re-enables the
        // same collider.
        BoxCollider bC = moneyNum.gameObject.GetComponent<BoxCollider>();
        bC.enabled = false;
    }

    //重写开启更改ui
    public void openBox()
    {
        BoxCollider bC = moneyNum.gameObject.GetComponent<BoxCollider>();
        bC.enabled = true;
    }

    public void click1()
    {
        // Outside union mode the share button is hidden when isEmptyInRobot is true and otherwise
        // shown from home level 11; in union mode it is always hidden. Logic is then told tab 1
        // was chosen and reloads the robot.
        if (Logic.isUnion == 0)
        {
            if (Player.Instance.robotPlayer.selectRobot.isEmptyInRobot())
            {
                UITool.CloseUI(fbshareBtn);
            }
            else if (Player.Instance.levelHome >= 11)
            {
                UITool.OpenUI(fbshareBtn);
            }
        }
        else
        {
            UITool.CloseUI(fbshareBtn);
        }
        logic.SendMessage("startFinish", 1);
        logic.SendMessage("reloadRobot");
        UITool.CloseUI(buyButton);
    }

    public void click2()
    {
        // For the WEAPON type the whole robot is checked with isEmptyInRobot, for any other type
        // only that slot with isEmptyParts; either empty case shows the noParts tip and returns
        // before Logic is notified.
        if (myLogic.selectType == Constant.PartsTYPE.WEAPON)
        {
            if (Player.Instance.robotPlayer.selectRobot.isEmptyInRobot())
            {
                TipsLogic.getTipsLogic().addTips(Localization.instance.Get("noParts"));
                return;
            }
        }
        else if (Player.Instance.robotPlayer.selectRobot.isEmptyParts(myLogic.selectType))
        {
            TipsLogic.getTipsLogic().addTips(Localization.instance.Get("noParts"));
            return;
        }
        logic.SendMessage("startFinish", 2);
        UITool.CloseUI(fbshareBtn);
        logic.SendMessage("reloadRobot");
        UITool.CloseUI(buyButton);
        // Runs last so the buy button hidden just above reappears for tab 2, together with the
        // same-color count.
        openBuyColor();
    }

    public void click3()
    {
        // Same empty-slot guard as click2 but without the WEAPON special case.
        if (Player.Instance.robotPlayer.selectRobot.isEmptyParts(myLogic.selectType))
        {
            TipsLogic.getTipsLogic().addTips(Localization.instance.Get("noParts"));
            return;
        }
        logic.SendMessage("startFinish", 3);
        UITool.CloseUI(fbshareBtn);
        UITool.CloseUI(buyButton);
    }

    public void click4()
    {
        if (Player.Instance.robotPlayer.selectRobot.isEmptyParts(myLogic.selectType))
        {
            TipsLogic.getTipsLogic().addTips(Localization.instance.Get("noParts"));
            return;
        }
        logic.SendMessage("startFinish", 4);
        UITool.CloseUI(fbshareBtn);
        UITool.CloseUI(buyButton);
    }

    public void click5()
    {
        // Tab 5 is sent to Logic with no part check.
        logic.SendMessage("startFinish", 5);
        UITool.CloseUI(fbshareBtn);
        UITool.CloseUI(buyButton);
    }

    //返回
    public void returnClick()
    {
            // Scene choice: gameguild in union mode, otherwise home when Logic.isHome is 0 and
            // storage for any other value.
            if (Logic.isUnion == 0)
			{
                if (Logic.isHome == 0)
                {
                    Load.init("home", false);
                }
                else
                {
                    Load.init("storage", false);
                }
            }
            else
            {
                Load.init("gameguild", false);
            }
            // The StartBj object is reopened and its endDH runs when GameSetting.UILD is set or
            // coming from union mode, endDH1 otherwise; both branches reset Logic.isUnion to 0
            // first.
            StartBj startLogic = logic.GetComponent<Logic>().startBj;
            UITool.OpenUI(startLogic.gameObject);
        if (GameSetting.UILD || Logic.isUnion != 0)
        {
            Logic.isUnion = 0;
            startLogic.endDH();
        }
        else
        {
            Logic.isUnion = 0;
            startLogic.endDH1();
        }
    }

    //初始化按钮的box
    public void initButtonBox(int select)
    {
		// Re-enables the colliders of all active buttons, then disables the chosen tab's so it
		// cannot be clicked again; select is one-based, so select 3 disables objectList[2].
		for (int i = 0; i < objectList.Count; i++)
        {

			if (NGUITools.GetActive(objectList[i]))
            {
				objectList[i].GetComponent<BoxCollider>().enabled = true;
            }
            
        }
		objectList[select - 1].GetComponent<BoxCollider>().enabled = false;
    }

    //初始化按钮图片
    public void initSpriteList(int selectUI)
    {
        Robot r = Player.Instance.robotPlayer.selectRobot;
		myselectUI = selectUI;
		// Every caption is reset to its plain sprite first, then only the chosen one is swapped to
		// its active variant below.
		wzList[0].spriteName = "fix";
		wzList[1].spriteName = "9";
		wzList[2].spriteName = "11";
		wzList[3].spriteName = "41";
		wzList[4].spriteName = "Energy";
        UITool.CloseUI(buyButton);
        // Each tab sets the currency icon, its size and starting amount: tab 1 uses exp, tab 2 rmb
        // (or union money sized by SpritWH), tabs 3 and 5 money; the final else handles any other
        // value, such as tab 4.
        if (selectUI == 1)
        {
			money.spriteName = "expcube";
			money.width = 41;
			money.height = 40;
			if (Logic.isUnion == 0)
			{
				moneyNum.text = UITool.getLongToString(Player.Instance.exp);
			}
			else
			{
				moneyNum.text = UITool.getLongToString(Player.Instance.myunion.myUnion.exp);
			}
			wzList[selectUI-1].spriteName = "activefix";
        }
        else if (selectUI == 2)
        {
			if (Logic.isUnion == 0)
			{
				money.spriteName = "rmb";
				money.width = 34;
				money.height = 31;
				moneyNum.text = UITool.getLongToString(Player.Instance.rmb);
			}
			else
			{
				money.spriteName = "money";
				money.SpritWH();
				moneyNum.text = UITool.getLongToString(Player.Instance.myunion.myUnion.money);
			}
			wzList[selectUI-1].spriteName = "active9";
            openBuyColor();

        }
        else if (selectUI == 3)
        {
			money.spriteName = "money";
			money.width = 31;
			money.height = 32;
			if (Logic.isUnion == 0)
			{
				moneyNum.text = UITool.getLongToString(Player.Instance.money);
			}
			else
			{
				moneyNum.text = UITool.getLongToString(Player.Instance.myunion.myUnion.money);
			}
			wzList[selectUI-1].spriteName = "active11";
		}
		else if(selectUI == 5)
		{
			money.spriteName = "money";
			money.width = 31;
			money.height = 32;
			if (Logic.isUnion == 0)
			{
				moneyNum.text = UITool.getLongToString(Player.Instance.money);
			}
			else
			{
				moneyNum.text = UITool.getLongToString(Player.Instance.myunion.myUnion.money);
			}
			wzList[selectUI-1].spriteName = "activeEnergy";
        }
		else
		{
			money.spriteName = "money";
			money.width = 31;
			money.height = 32;
			if (Logic.isUnion == 0)
			{
				moneyNum.text = UITool.getLongToString(Player.Instance.money);
			}
			else
			{
				moneyNum.text = UITool.getLongToString(Player.Instance.myunion.myUnion.money);
			}
			wzList[selectUI-1].spriteName = "active41";
		}

		initButtonBox (selectUI);
		// Sharing is hidden from tab 2 up; for tab 1 it follows the level-11 rule, but in union
		// mode or with an empty robot its current state is left unchanged.
		if (myselectUI >= 2)
		{
			UITool.CloseUI(fbshareBtn);
		}
		else
		{
			if (Logic.isUnion == 0 && !Player.Instance.robotPlayer.selectRobot.isEmptyInRobot())
			{
				if (Player.Instance.levelHome >= 11)
				{
					UITool.OpenUI(fbshareBtn);
				}
				else
				{
					UITool.CloseUI(fbshareBtn);
				}
			}
		}
    }

    //初始化货币数量
    public void initMoneyNum(int type)
    {
		// type is not the tab number: 1 means rmb, 3 means exp, anything else money; in union mode
		// both 1 and the default show union money. UpRobotCont sends 2 here after spending.
		if (Logic.isUnion == 0)
		{
			if (type == 1)
			{
				moneyNum.text = UITool.getLongToString(Player.Instance.rmb);
			}
			else if (type == 3)
			{
				moneyNum.text = UITool.getLongToString(Player.Instance.exp);
			}
			else
			{
				moneyNum.text = UITool.getLongToString(Player.Instance.money);
			}
		}
		else
		{
			if(type == 1){
				moneyNum.text = UITool.getLongToString(Player.Instance.myunion.myUnion.money);
			}else if(type == 3){
				moneyNum.text = UITool.getLongToString(Player.Instance.myunion.myUnion.exp);
			}else{
				moneyNum.text = UITool.getLongToString(Player.Instance.myunion.myUnion.money);
			}
		}
    }

	public void FbShareColor()
	{
        // netTotalLogic is looked up by name on every call; tabs 1 and 2 pass their number to the
        // share tip's init, other tabs open the share panel without calling init.
        GameObject b = GameObject.Find("netTotalLogic");
        b.GetComponent<TotalLogicUI>().openFbShare();
        switch (myselectUI)
        {
            case 1:
                b.GetComponent<TotalLogicUI>().FBShareTip.SendMessage("init", 1);
                break;
            case 2:
                b.GetComponent<TotalLogicUI>().FBShareTip.SendMessage("init", 2);
                break;
            default:
                break;
        }
       
    }

    public void HelpClick()
    {
        Player.Instance.openHelp(Localization.instance.Get("systemHelpCont"));
    }

    public void ShowToClub()
    {
        // Without a union only a tip appears and the cooldown is not started; on success the show
        // is sent, the static click time restarts the cooldown, and job and task counters are
        // advanced.
        if (showClubButtonClickAble)
        {
            if (Player.Instance.myunion.myUnion == null)
            {
                if (tipsLogic != null) tipsLogic.addTips(Localization.instance.Get("showRobot_NoClub"));
            }
            else
            {
                UnionMessage.INSTANCE.sendShow(Player.Instance.robotPlayer.selectRobot.id);
                showClubButtonClickTime = Time.time;
                if (tipsLogic != null) tipsLogic.addTips1(Localization.instance.Get("showRobot_Success"));
                Player.Instance.jobManage.addShowRobot();
                Player.Instance.taskManage.currentAddLogic(18,0,null);
            }
        }
        else
        {
            // Remaining wait: last click at 100 s and Time.time at 250 s gives 300 - 250 + 100 =
            // 150 seconds.
            tipsLogic.addTips(string.Format(Localization.instance.Get("showRobot_Often"), UITool.TimeToString((int)(300 - Time.time + showClubButtonClickTime))));
        }
    }

    public void SetUnionRobotNum()
    {
        if (1 == Logic.isUnion)
        {
			// Robot ids start at 0, so id 0 is shown as 1; outside union mode the label is left
			// alone.
			nameLabel.text = string.Format(Localization.instance.Get ("unionrobottitle"), (Player.Instance.robotPlayer.selectRobot.id + 1).ToString());
        }
    }

    public void openBuyColor()
    {
        // Only normal mode shows the buy button here, together with the current same-color count.
        if (Logic.isUnion == 0)
        {
            UITool.OpenUI(buyButton);
            samelabel.text =Localization.instance.Get("havednum")+Player.Instance.colorDataManage.sameColorNum;
        }
    }
}
