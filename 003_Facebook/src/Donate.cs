/*
 * Runs the union donation screen, which has five tabs: parts, colour, mood, coins and energy
 * blocks. A single selectUI value decides which panel is shown, which icon data is built and what
 * a give request carries. The parts and colour tabs build an IconDate and spawn an icon prefab
 * that receives it by SendMessage. The mood, coin and exp tabs leave amount entry to DonateMoodUI
 * or DonateAddMoney, which call back into sendMoneyOrMood. Each give goes out through
 * UnionMessage.SendGive. Update then waits on isStartDh, the static isSendMessage flag and
 * waitTime before sending a success or failure message to the panel that started it and refreshing
 * the contribution label.
 */
using UnityEngine;
using System.Collections.Generic;

public class Donate : MonoBehaviour
{
    /// <summary>
    /// Offset passed to every new Select instance through setOff, both in init and when clickParts
    /// recreates the widget.
    /// </summary>
    private Vector3 pv = new Vector3(-80f, -100f, 0f);
    /** 是否等待服务器返回  */
    public static bool isSendMessage;
    /** 捐赠是否成功  */
    public static bool isOk = true;
    /// <summary>
    /// Quantity for the pending give. dragLogic resets it to 1, and AddNumObjectOk and
    /// DonateMoodUI.giveClick overwrite it. sendMoneyOrMood copies it into GiveDate.partsnum for
    /// mood and exp gives, and DonateMoodUI's success handlers read it again to update local
    /// totals.
    /// </summary>
    public static int usenum = 1;
    /** 拖拽部位  */
    public GameObject dragObject;
    /** 拖拽金钱  */
    public GameObject addMoneyObject;
    public GameObject waitLabel;
    public UILabel myRecord;
    public GameObject colRect;
    public StartBj startBj;
    public UILabel moneyLabel;
    public GameObject helpObject;
    public UILabel helpWz;
    public GameObject donateObject;
    public UILabel tLabel;
    public UILabel unionLabel;
    public List<UISprite> titleList;
    public List<UISprite> iconSprite;
    /// <summary>
    /// Tint that selectUILogic applies to every tab sprite that is not selected.
    /// </summary>
    private Color c1 = new Color(0.18431373f, 0.2901961f, 0.47058824f);
    /* 部件 */
    private PartsDadaManage partsDadaManage;
    private PartsPlayer partsPlayer;
    /** 选中范围  */
    public Constant.PartsTYPE selectType = Constant.PartsTYPE.NO;
    /*UI*/
    private GameObject UI;
    /** 临时对象  */
    private GameObject temp;
    public GameObject addUI;

    private GameObject myIconCont;
    private IconCont iconCont;

    /** 道具对象  */
    public GameObject myMood;

    private GameObject mySelect;
    private GameObject myIcon;
    private IconDate iconDate;
    private Select selectLogic;

    /** 当前UI的选项 */
    private int selectUI = 1;

    void Start()
    {
        // The static flags outlive this instance, so they are reset here before any give can
        // start.
        isSendMessage = false;
        isOk = true;
        // DonateAddMoney.pressAdd and pressReduce compare against this value to choose the faster
        // hold-to-repeat rate used on this screen.
        TeacherData.screen = "Donate";
        partsPlayer = Player.Instance.partsPlayer;
        partsDadaManage = Player.Instance.partsDadaManage;
        // init must run before addHead, because addHead uses mySelect and selectLogic, and
        // loadIcon parents the icon under the UI object that init finds.
        init();
        // Resetting to NO makes sure addHead passes its guard and builds the head list.
        selectType = Constant.PartsTYPE.NO;
        addHead();
        myRecord.text = Localization.instance.Get("union30") + Player.Instance.myunion.getMyRecord();
        AudioManager.PlayMusic("Music1_chejian");
        tLabel.text = Localization.instance.Get("union37");
		// 联盟名字
        unionLabel.text = Player.Instance.myunion.myUnion.name;
        // 设置头像
        try
        {
            // The union icon is stored as '|'-separated sprite names, one per entry of iconSprite.
            // Any exception here, such as more names than sprites or a missing icon string, is
            // swallowed, and the sprites not yet set keep their current names.
            string[] s1 = Player.Instance.myunion.myUnion.unionIcon.Split('|');
            for (int i = 0; i < s1.Length; i++)
            {
                iconSprite[i].spriteName = s1[i];
            }
        }
        catch (System.Exception)
        {
        }
        // Highlights the first tab to match selectUI starting at 1; the tab index passed here is
        // always selectUI minus one.
        selectUILogic(0);
    }
    #region logic

    /// <summary>
    /// Gives the tab at num the larger "menu1" sprite at 169x75 in white. Every other tab is reset
    /// to "constant04" at 140x52 tinted c1. num must be a valid index into titleList.
    /// </summary>
    private void selectUILogic(int num)
    {
        titleList[num].spriteName = "menu1";
        titleList[num].color = Color.white;
        titleList[num].width = 169;
        titleList[num].height = 75;
        for (int i = 0; i < titleList.Count; i++)
        {
            if (i != num)
            {
                titleList[i].spriteName = "constant04";
                titleList[i].width = 140;
                titleList[i].height = 52;
                titleList[i].color = c1;
            }
        }
    }

    /// <summary>
    /// Creates the two helper panels once under the scene object named "UI": the part detail panel,
    /// hidden until aconContLogic opens it, and the Select widget. temp only holds the loaded
    /// prefab between Load and AddChild.
    /// </summary>
    private void init()
    {
        moneyLabel.text = Player.Instance.myunion.myUnion.money.ToString();
        UI = GameObject.Find("UI");

        temp = Resources.Load("UI/prefab/assemble/IconCont", typeof(GameObject)) as GameObject;
        myIconCont = NGUITools.AddChild(UI, temp);
        iconCont = myIconCont.GetComponent<IconCont>();
        UITool.CloseUI(myIconCont);
        temp = null;

        temp = Resources.Load("UI/prefab/assemble/Select", typeof(GameObject)) as GameObject;
        mySelect = NGUITools.AddChild(UI, temp);
        selectLogic = mySelect.GetComponent<Select>();
        selectLogic.setOff(pv);
        temp = null;
    }

    private bool isLoad;
    private float waitTime;
    private bool isStartDh;

    /// <summary>
    /// Starts the background animation once on the first frame, then polls each frame for the end
    /// of a pending give.
    /// </summary>
    void Update()
    {
        if (!isLoad)
        {
            isLoad = true;
            startBj.startDH();
        }
        // 发送信息
        if (isStartDh && !isSendMessage && Time.time >= waitTime)
        {
            isStartDh = false;
            UITool.CloseUI(colRect);
            tLabel.text = Localization.instance.Get("union37");
            // Tabs 1 and 2 started the donateObject tween in dragLogic or AddNumObjectOk, so it is
            // stopped here and the scale is put back to one.
            if (selectUI <= 2)
            {
                TweenScale t = donateObject.GetComponent<TweenScale>();
                t.enabled = false;
                donateObject.transform.localScale = Vector3.one;
                if (selectUI == 1)
                {
                    if (isOk)
                    {
                        myIcon.SendMessage("donateOk");
                        myRecord.text = Localization.instance.Get("union30") + Player.Instance.myunion.getMyRecord();
                    }
                    else
                    {
                        // A failed part give tells the icon to undo what its donateLogic did
                        // before the request was sent.
                        myIcon.SendMessage("useBackDonate");
                    }
                }
                else if (selectUI == 2)
                {
                    if (isOk)
                    {
                        myIcon.SendMessage("donateOkColor");
                        myRecord.text = Localization.instance.Get("union30") + Player.Instance.myunion.getMyRecord();
                    }
                }
            }
            else if (selectUI == 3)
            {
                if (isOk)
                {
                    myMood.SendMessage("moodGiveOk");
                    myRecord.text = Localization.instance.Get("union30") + Player.Instance.myunion.getMyRecord();
                }
                // The wait label opened by sendMoneyOrMood is closed whether the give succeeded or
                // not.
                UITool.CloseUI(waitLabel);
            }
            else if (selectUI == 4)
            {
                if (isOk)
                {
                    addMoneyObject.SendMessage("giveOk");
                    myRecord.text = Localization.instance.Get("union30") + Player.Instance.myunion.getMyRecord();
                    // A coin give also changes the union's funds, so the union money label is
                    // refreshed as well as the record.
                    moneyLabel.text = Player.Instance.myunion.myUnion.money.ToString();
                }
                UITool.CloseUI(waitLabel);
            }
            else if (selectUI == 5)
            {
                if (isOk)
                {
                    myMood.SendMessage("expGiveOk");
                    myRecord.text = Localization.instance.Get("union30") + Player.Instance.myunion.getMyRecord();
                }
                UITool.CloseUI(waitLabel);
            }
        }
    }

    /// <summary>
    /// 添加头
    /// </summary>
    public void addHead()
    {
        // Rebuilding is skipped when the head list is already the current one.
        if (selectType != Constant.PartsTYPE.HEAD)
        {
            // mySelect is null after the colour, mood, coin or exp tab destroys it, so the Select
            // widget is only updated when it exists. The second argument of initIcon is the slot:
            // 0 head, 1 body, 2 arm, 3 leg, 4 weapon.
            if (mySelect != null)
            {
                selectLogic.initIcon(selectUI, 0);
            }
            // initIconList must run before loadIcon, which hands the new iconDate and selectType
            // to the icon.
            initIconList(Constant.PartsTYPE.HEAD);
            loadIcon();
        }
    }

    /// <summary>
    /// 添加脚
    /// </summary>
    public void addLeg()
    {
        if (selectType != Constant.PartsTYPE.LEG)
        {
            selectLogic.initIcon(selectUI, 3);
            initIconList(Constant.PartsTYPE.LEG);
            loadIcon();
        }
    }

    /// <summary>
    /// 添加手
    /// </summary>
    public void addArm()
    {
        if (selectType != Constant.PartsTYPE.ARM)
        {
            selectLogic.initIcon(selectUI, 2);
            initIconList(Constant.PartsTYPE.ARM);
            loadIcon();
        }
    }

    /// <summary>
    /// 添加身体
    /// </summary>
    public void addBody()
    {
        if (selectType != Constant.PartsTYPE.BODY)
        {
            selectLogic.initIcon(selectUI, 1);
            initIconList(Constant.PartsTYPE.BODY);
            loadIcon();
        }
    }
    /// <summary>
    /// 添加武器
    /// </summary>
    public void addWeapon()
    {
        if (selectType != Constant.PartsTYPE.WEAPON)
        {
            selectLogic.initIcon(selectUI, 4);
            initIconList(Constant.PartsTYPE.WEAPON);
            loadIcon();
        }
    }

    /// <summary>
    /// 加载icon
    /// </summary>
    public void loadIcon()
    {
        // Only one icon list exists at a time, so the previous instance is destroyed before the
        // new one is built.
        if (null != myIcon)
        {
            Destroy(myIcon);
        }
        myIcon = null;
        GameTool.GC();
        // The colour tab uses the "Icon" prefab and every other tab uses "Icon1"; the matching
        // SendMessage below follows the same split.
        if (selectUI != 2)
        {
            myIcon = Resources.Load("UI/prefab/assemble/Icon1", typeof(GameObject)) as GameObject;
        }
        else
        {
            myIcon = Resources.Load("UI/prefab/assemble/Icon", typeof(GameObject)) as GameObject;
        }
        // selectType is written on the loaded prefab before instantiation, so the clone made by
        // AddChild starts with the same value.
        myIcon.GetComponent<AssembleIcon>().selectType = selectType;
        GameObject obj = NGUITools.AddChild(UI, myIcon);
        myIcon = null;
        // myIcon briefly held the prefab; from here on it refers to the live instance that later
        // SendMessage calls target.
        myIcon = obj;
        if (selectUI != 2)
        {
            myIcon.SendMessage("addIcon", iconDate);
        }
        else
        {
            myIcon.SendMessage("addIconColor", iconDate);
        }
    }

    /// <summary>
    /// 加载iconDate
    /// </summary>
    /// <param name="type"></param>
    private void initIconList(Constant.PartsTYPE type)
    {
        // Setting selectType here is what makes the add methods' guards skip a second rebuild of
        // the same type.
        selectType = type;
        iconDate = null;
        iconDate = new IconDate();
        // 颜色
        if (selectUI == 2)
        {
            // Colour tab: one entry per ColorRobot, named by its type as an integer and paired
            // with its count. A null colour list yields an empty IconDate.
            List<ColorRobot> list = Player.Instance.colorList;
            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    iconDate.iconNameList.Add(list[i].getTypeToInt().ToString());
                    iconDate.numList.Add(list[i].num.ToString ());
                }
            }
        }
        // 道具配件
        else if (selectUI == 1)
        {
            // Parts tab: every part of the given type is added with its level, and "-1" is added
            // to numList so the lists stay the same length. Other tabs leave the IconDate empty.
            iconDate.isIconCont = true;
            List<Parts> list = partsPlayer.getAllList(type);
            for (int i = 0; i < list.Count; i++)
            {
                iconDate.PartsList.Add(list[i]);
                iconDate.levelList.Add(list[i].level.ToString());
                iconDate.numList.Add("-1");    
            }
        }
    }



    #endregion

    #region opening


    /// <summary>
    /// 点击部位
    /// </summary>
    public void clickParts()
    {
        // Select is recreated here because every other tab destroys it. selectType is reset to NO
        // before addHead so the head list is rebuilt even if heads were last shown.
        if (selectUI != 1)
        {
            selectUI = 1;
            selectType = Constant.PartsTYPE.NO;
            if (mySelect != null)
            {
                Destroy(mySelect);
                mySelect = null;
            }
            temp = Resources.Load("UI/prefab/assemble/Select", typeof(GameObject)) as GameObject;
            mySelect = NGUITools.AddChild(UI, temp);
            selectLogic = mySelect.GetComponent<Select>();
            selectLogic.setOff(pv);
            temp = null;
            addHead();
            UITool.OpenUI(helpObject);
            UITool.OpenUI(dragObject);
            UITool.CloseUI(addMoneyObject);
            UITool.CloseUI(myMood);
            selectUILogic(0);
        }
    }

    /// <summary>
    /// 点击颜色
    /// </summary>
    public void clickColor()
    {
        if (selectUI != 2)
        {
            selectUI = 2;
            selectType = Constant.PartsTYPE.NO;
            if (mySelect != null)
            {
                Destroy(mySelect);
                mySelect = null;
            }
            // mySelect is already destroyed, so addHead skips the Select update and only rebuilds
            // the icon list in colour mode.
            addHead();
            UITool.CloseUI(helpObject);
            UITool.OpenUI(dragObject);
            UITool.CloseUI(addMoneyObject);
            UITool.CloseUI(myMood);
            selectUILogic(1);
        }
    }

    /// <summary>
    /// 点击感情
    /// </summary>
    public void clickMood()
    {
        // The mood, coin and exp tabs hide the drag area and destroy the icon list. The amount
        // panel they open calls back into sendMoneyOrMood.
        if (selectUI != 3)
        {
            selectUI = 3;
            selectType = Constant.PartsTYPE.NO;
            if (mySelect != null)
            {
                Destroy(mySelect);
                mySelect = null;
            }
            UITool.CloseUI(helpObject);
            if (null != myIcon)
            {
                Destroy(myIcon);
                myIcon = null;
            }
            UITool.OpenUI(myMood);
            // myMood is shared by the mood and exp tabs; the init argument, "mood" or "exp", picks
            // the mode in DonateMoodUI.
            myMood.SendMessage("init", "mood");
            selectUILogic(2);
            UITool.CloseUI(dragObject);
            UITool.CloseUI(addMoneyObject);
        }
    }

    /// <summary>
    /// 点击星币
    /// </summary>
    public void clickMoney()
    {
        if (selectUI != 4)
        {
            selectUI = 4;
            selectType = Constant.PartsTYPE.NO;
            if (mySelect != null)
            {
                Destroy(mySelect);
                mySelect = null;
            }
            UITool.CloseUI(helpObject);
            if (null != myIcon)
            {
                Destroy(myIcon);
                myIcon = null;
            }
            selectUILogic(3);
            UITool.CloseUI(dragObject);
            UITool.OpenUI(addMoneyObject);
            UITool.CloseUI(myMood);
            // Resets DonateAddMoney's pending amount to zero each time the coin tab is entered.
            addMoneyObject.SendMessage("init");
        }
    }

    /// <summary>
    /// 点击能量块
    /// </summary>
    public void clicjExp()
    {
        if (selectUI != 5)
        {
            selectUI = 5;
            selectType = Constant.PartsTYPE.NO;
            if (mySelect != null)
            {
                Destroy(mySelect);
                mySelect = null;
            }
            UITool.CloseUI(helpObject);
            if (null != myIcon)
            {
                Destroy(myIcon);
                myIcon = null;
            }
            selectUILogic(4);
            UITool.CloseUI(dragObject);
            UITool.CloseUI(addMoneyObject);
            UITool.OpenUI(myMood);
            myMood.SendMessage("init", "exp");

        }
    }

    public void backHome()
    {
        // Returns to the guild screen by way of the loading screen.
        Load.init("gameguild", false);
        UITool.loadScreen("load");
    }
    #endregion

    #region di trigger

    /// <summary>
    /// 点击时显示可得贡献
    /// </summary>
    public void clickLogic()
    {
        // The colour tab always previews a fixed +10. The parts tab asks the icon to compute
        // clicknum first and shows that value.
        if (selectUI == 2)
        {
            myRecord.text = Localization.instance.Get("union30") + Player.Instance.myunion.getMyRecord() + "(+10)";
        }
        else if (selectUI == 1)
        {
            myIcon.GetComponent<AssembleIcon>().initClicknum();
            myRecord.text = Localization.instance.Get("union30") + Player.Instance.myunion.getMyRecord() + "+" + myIcon.GetComponent<AssembleIcon>().clicknum;
        }
    }

    /// <summary>
    /// 清除可得贡献的显示
    /// </summary>
    public void clearClickLogic()
    {
        myRecord.text = Localization.instance.Get("union30") + Player.Instance.myunion.getMyRecord();
    }

    /// <summary>
    /// 捐赠
    /// </summary>
    public void dragLogic()
    {
        // Every drag starts as a single-item give; only the quantity picker path raises usenum.
        usenum = 1;
        // 类型部件
        if (selectUI == 1)
        {
            // 不是经验
            if (!myIcon.GetComponent<AssembleIcon>().isExp())
            {
                Parts parts = myIcon.GetComponent<AssembleIcon>().getParts();
                // Parts whose person name is "spider" are refused with a tip.
                if (parts.getPersonName().Equals("spider"))
                {
                    TipsLogic.getTipsLogic().addTips1(Localization.instance.Get("noLoss"));
                    return;
                }
                // 还有要求就是右侧队伍不能满
                if (Player.Instance.myunion.myUnion.unionParts.getPartsList(selectType).Count >= 10)
                {
                    // At 10 or more union parts of the selected type, tip 20 is shown and nothing
                    // is sent.
                    UITool.addTishiUnion(20);
                    return;
                }
                // 身份也得是留守队员
                if (Player.Instance.levelHome < 20)
                {
                    // A home level below 20 also blocks the give.
                    TipsLogic.getTipsLogic().addTips1(Localization.instance.Get("Guildj"));
                    return;
                }
            }
            else
            {
                // A stack of more than one opens the quantity picker instead of sending. Its
                // confirm calls AddNumObjectOk, which does the send with the chosen count. EXP
                // items pass id+1 as the picker's second value, and other items pass their
                // fraction.
                Parts parts = myIcon.GetComponent<AssembleIcon>().getParts();
                if (parts.tempPartsNum > 1)
                {
                    UITool.OpenUI(addUI);
                    if (parts.type == Constant.PartsTYPE.EXP)
                    {
                        addUI.GetComponent<AddNumLogic>().init(parts.tempPartsNum, (parts.id + 1), null);
                    }
                    else
                    {
                        addUI.GetComponent<AddNumLogic>().init(parts.tempPartsNum, parts.fraction, null);
                    }
                    return;
                }
            }
        }
        else if (selectUI == 2)
        {
            // A colour give needs the icon to report a colour; otherwise tip 12 is shown.
            if (!myIcon.GetComponent<AssembleIcon>().isColor())
            {
                UITool.addTishiUnion (12);
                return;
            }
        }

        // 联系服务器
        UITool.OpenUI(colRect);
        // isOk starts true for every give. Because it is public and static, it can be cleared
        // outside this class before Update reads it.
        isOk = true;
        TweenScale t = donateObject.GetComponent<TweenScale>();
        t.enabled = true;
        tLabel.text = Localization.instance.Get("waitLoad");
        isStartDh = true;
        // Enforces at least two seconds of waiting animation. When offline, isSendMessage stays
        // false and only this timer gates Update.
        waitTime = Time.time + 2f;
        if (BeelzebubRpcClient.getIsNet())
        {
            isSendMessage = true;
        }
        GiveDate giveDate = new GiveDate();
        if (selectUI == 1)
        {
            // For parts, the icon runs donateLogic before filling GiveDate with mode 1; on failure
            // Update sends useBackDonate. Every other tab fills mode 2.
            myIcon.SendMessage("donateLogic");
            myIcon.GetComponent<AssembleIcon>().initGiveDate(1, giveDate);
        }
        else
        {
            myIcon.GetComponent<AssembleIcon>().initGiveDate(2, giveDate);
        }
        UnionMessage.INSTANCE.SendGive(selectUI, giveDate);
    }


    /// <summary>
    /// 添加选择数量
    /// </summary>
    /// <param name="num"></param>
    public void AddNumObjectOk(int num)
    {
        // Callback from the quantity picker once the player confirms a count.
        usenum = num;
        // On the mood tab the picker was opened through openMoodAdd, so moodName holds the item
        // name. The send goes through sendMoneyOrMood, which reads usenum.
        if (selectUI == 3)
        {
            // 点击
            sendMoneyOrMood(moodName, 0);
        }
        else
        {
            UITool.OpenUI(colRect);
            isOk = true;
            TweenScale t = donateObject.GetComponent<TweenScale>();
            t.enabled = true;
            tLabel.text = Localization.instance.Get("waitLoad");
            isStartDh = true;
            waitTime = Time.time + 2f;
            if (BeelzebubRpcClient.getIsNet())
            {
                isSendMessage = true;
            }
            GiveDate giveDate = new GiveDate();
            // Same send sequence as the end of dragLogic, except that partsnum carries the chosen
            // count.
            giveDate.partsnum = num;
            if (selectUI == 1)
            {
                myIcon.SendMessage("donateLogic");
                myIcon.GetComponent<AssembleIcon>().initGiveDate(1, giveDate);
            }
            else
            {
                myIcon.GetComponent<AssembleIcon>().initGiveDate(2, giveDate);
            }
            UnionMessage.INSTANCE.SendGive(selectUI, giveDate);
        }
    }

    private string moodName;
    /// <summary>
    /// 打开选择数量
    /// </summary>
    /// <param name="maxNum"></param>
    public void openMoodAdd(int maxNum, int xi, string name)
    {
        // The name is kept for AddNumObjectOk, which only runs after the picker is confirmed.
        moodName = name;
        UITool.OpenUI(addUI);
        addUI.GetComponent<AddNumLogic>().init(maxNum, xi, null);
    }
    /// <summary>
    /// 提交星币和感情
    /// </summary>
    public void sendMoneyOrMood(string name, long money)
    {
        // Unlike dragLogic, no donateObject tween starts here. waitTime is set to now, so only a
        // pending reply, when online, delays Update.
        UITool.OpenUI(colRect);
        isOk = true;
        isStartDh = true;
        waitTime = Time.time;
        if (BeelzebubRpcClient.getIsNet())
        {
            isSendMessage = true;
        }
        GiveDate giveDate = new GiveDate();
        // GiveDate fields by tab: tab 3 sends the item name and usenum, tab 4 the coin amount, and
        // tab 5 usenum as the exp quantity.
        if (selectUI == 3)
        {
            moodname = name;
            giveDate.moodName = name;
            giveDate.partsnum = usenum;
        }
        else if (selectUI == 4)
        {
            giveDate.money = money;
        }
        else if (selectUI == 5)
        {
            giveDate.partsnum = usenum;
        }
        UnionMessage.INSTANCE.SendGive(selectUI, giveDate);
        // This label is closed again in Update's branches for tabs 3, 4 and 5.
        UITool.OpenUI(waitLabel);
    }
    private string moodname;

    #endregion

    public void aconContLogic(AssembleIcon assembleIcon)
    {
        // Opens the detail panel for the part the icon has selected. The index from getMySelect
        // must be valid in partsPlayer's list for the current selectType.
        int num = assembleIcon.getMySelect();
        UITool.OpenUI(myIconCont);
        Parts parts = partsPlayer.getAllList(selectType)[num];
        // EXP and SAMEPART items use the exp layout. Other parts first clear the same-part label
        // and then show the part details.
        if (parts.type != Constant.PartsTYPE.EXP && parts.type != Constant.PartsTYPE.SAMEPART)
        {
            iconCont.initSameLabelNull();
            iconCont.initPartsCont(parts);
        }
        else
        {
            iconCont.initExpCont(parts);
        }
        iconCont.startDh();
    }

}
