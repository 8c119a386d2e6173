/*
 * Drives the screen that shows the selected robot's berg slots. On Start it spawns the display
 * actor, fills the stat labels, creates hidden berg-package and shop panels under UI, and marks
 * each slot as locked or open. BergPakage and Bergbutton call back into it to refresh stats and to
 * open the package or the shop. The static type flag tells item buttons whether the package was
 * opened for upgrading (clickCheck sets 1) or for equipping into a slot (0). nextRobotLogic
 * switches to the next robot by rebuilding the actor from a hidden clone kept since Start.
 */
using UnityEngine;
using System.Collections.Generic;
public class BergUI : MonoBehaviour
{
    private GameObject defaultObject;
	public UILabel fraLabel;
	public UILabel atkLabel;
	public UILabel defLabel;
	public UILabel hpLabel;
    public UILabel critLable;

    public GameObject UI;
    public GameObject changeRobot;
    private GameObject bergPakage;
    private GameObject shop;
    public List<GameObject> BergButtonList;
	//更换机器人
    private Robot robot;
    //贺喜图片
    public GameObject c1;
    public GameObject c2;

    //下一个机器人
    public GameObject bjNext;
	public UILabel moneyNum;
    public GameObject defaultP;
    private GameObject defaultClone;

    public StartBj bj;
    /// <summary>
    /// Shared with pakageCont and Bergbutton: 1 lets items show their upgrade menu, 0 makes clicks
    /// equip into a slot.
    /// </summary>
    public static byte type = 0;

    void Start()
    {
        TeacherData.screen = "berg";
        defaultObject = GameObject.Find("defalut");

        // The clone is taken before CreateActor is sent to the original and stays closed;
        // nextRobotLogic copies it to build a fresh actor for another robot.
        defaultClone = Instantiate(defaultObject) as GameObject;
        UITool.CloseUI(defaultClone);

        defaultObject.SendMessage("CreateActor");
		
        robot = Player.Instance.robotPlayer.selectRobot;

        initRobotLabel();

        GameObject o = Resources.Load("UI/prefab/berg/bergPakage", typeof(GameObject)) as GameObject;
		bergPakage = NGUITools.AddChild(UI, o);
		// Created once and kept closed; Bergbutton reaches it through getPakage to open it for a
		// slot.
		UITool.CloseUI(bergPakage);
        o = null;

       
        o = Resources.Load("UI/prefab/home/Mill", typeof(GameObject)) as GameObject;
		shop = NGUITools.AddChild(UI, o);
        UITool.CloseUI(shop);
        o = null;
        c1.GetComponent<UISprite>().alpha = 0;
        c2.GetComponent<UISprite>().alpha = 0;
        bj.startDH();
        // Logic.isHome also picks the scene backClick loads: 0 shows this control and returns to
        // "home", any other value hides it and returns to "storage".
        if (Logic.isHome == 0)
        {
            UITool.OpenUI(changeRobot);
        }
        else
        {
            UITool.CloseUI(changeRobot);
        }
    }

    public void initRobotLabel()
    {
        fraLabel.text = robot.Fraction.ToString();
        atkLabel.text = robot.Atk.ToString();
        defLabel.text = robot.Def.ToString();
        hpLabel.text = robot.Hp.ToString();
        // Crit is stored in tenths of a percent, so 155 displays as "15.5%".
        float crit = robot.Crit / 10f;
        critLable.text = crit + "%";
        // Slots with an index below this value are unlocked. For example, a value of 3 opens slots
        // 0, 1 and 2 and shows the lock on the rest.
        int bergOpenIndex = robot.getOpenBergIndex();
        for (int i = 0; i < BergButtonList.Count; i++)
        {
            if (i < bergOpenIndex)
            {
                BergButtonList[i].SendMessage("initBanObj", false);
            }
            else
            {
                BergButtonList[i].SendMessage("initBanObj", true);
            }
        }
    }
	public void initRobotLabelDh(int startCrit){
		fraLabel.text = robot.Fraction.ToString();
		// The start value is parsed back from the label text with spaces removed, so each label
		// must hold integer text for LabelNumAdd to count from it to the new stat.
		defLabel.GetComponent<LabelNumAdd>().init(int.Parse(defLabel.text.Replace(" ","")),robot.Def);
		hpLabel.GetComponent<LabelNumAdd>().init(int.Parse(hpLabel.text.Replace(" ","")),robot.Hp);
		atkLabel.GetComponent<LabelNumAdd>().init(int.Parse(atkLabel.text.Replace(" ","")),robot.Atk);
        float crit = robot.Crit / 10f;
        // Crit is animated only when it changed; otherwise it is set directly.
        if (startCrit != robot.Crit)
        {
            float startCritfloat = startCrit / 10f;
            critLable.GetComponent<LabelNumAdd>().initfloat(startCritfloat, crit);
        }
        else
        {
            critLable.text = crit + "%";
        }

	}
    public GameObject getPakage()
    {
        return bergPakage;
    }


    public void clickCheck()
    {
        type = 1;
        UITool.OpenUI(bergPakage);

        int startIndex = 0;

        // The upgrade view is opened with slot 0 passed as its index.
        bergPakage.SendMessage("open", startIndex);
    }

    //背包返回
    public void clickBergToRobot()
    {
        type = 0;
        UITool.CloseUI(bergPakage);
    }

    public void openShop()
    {
        UITool.OpenUI(shop);
        shop.SendMessage("init");
    }
    //碎片装备动画
    public void toRoborDh()
    {
        TweenAlpha[] alphas = c1.GetComponents<TweenAlpha>();
        TweenAlpha[] alphas2 = c2.GetComponents<TweenAlpha>();
        // Plays the second TweenAlpha on each picture, which needs at least two per object;
        // Bergbutton.init plays the first.
        TweenAlpha.MyStart(alphas[1],-1);
        TweenAlpha.MyStart(alphas2[1],-1);
    }
	void Update(){
		moneyNum.text = UITool.getLongToString(Player.Instance.money);
	}
    public void backClick()
    {
        if (Logic.isHome == 0)
        {
            Load.init("home",false);

        }
        else
        {
            Load.init("storage", false);
        }
        UITool.OpenUI(bj.gameObject);
        // GameSetting.UILD chooses between the two closing animations of bj.
        if (GameSetting.UILD)
        {
            bj.endDH();
        }
        else
        {
            bj.endDH1();
        }
    }

    //下一个机器人
    public void nextRobot()
    {
        UITool.OpenUI(bjNext);
        bjNext.SendMessage("endDH");
    }

    /// <summary>
    /// 下个机器人逻辑运算
    /// </summary>
    public void nextRobotLogic()
    {
        // The selection is advanced first, then selectRobot is read again so every later step uses
        // the new robot.
        Player.Instance.robotPlayer.selectRobotNext();
        robot = Player.Instance.robotPlayer.selectRobot;
        Destroy(defaultObject);
        UITool.OpenUI(defaultClone);
        // The clone is opened only while it is copied and is closed again afterwards. The copy
        // takes the same "defalut" name the original had.
        defaultObject = NGUITools.AddChild(defaultP, defaultClone);
        defaultObject.name = "defalut";
        defaultObject.SendMessage("CreateActor");
        UITool.CloseUI(defaultClone);
        for (int i = 0; i < BergButtonList.Count; i++)
        {
            BergButtonList[i].SendMessage("init");
        }
        initRobotLabel();

        // Sent only after the slot buttons and labels reflect the new robot.
        defaultObject.SendMessage("loadNextOk");
    }

    public void BergPackagesClick()
    {
        if(IsHaveBergPackage())
        {
            // MillIndex is set before openShop sends init, and SetPackageShop follows it.
            Mill.MillIndex = 1;
            openShop();   
            shop.SendMessage("SetPackageShop");
        }
        else
        {
            if (TipsLogic.getTipsLogic() != null)
                TipsLogic.getTipsLogic().addTips(Localization.instance.Get("nohavebergpackage"));
        }
        
    }

    ///<summary>
    ///判断进入是否有碎片礼包
    ///</summary>
    private bool IsHaveBergPackage()
    {
        // Returns true at the first goods entry of type BERG or BLUE_BERG, and false for an empty
        // list.
        foreach (GoodsData go in Player.Instance.goodsList.Values)
        {
            if (go.type == (int)Constant.GoodsType.BERG || go.type == (int)Constant.GoodsType.BLUE_BERG)
            {
                return true;
            }
        }
        return false;
    }
}
