/*
 * Runs the robot assembly screen. Update waits two frames, then builds the NGUI panels from
 * Resources prefabs, copies and builds the 3D actor, and loads the panels for the mode held in
 * selectUI: 1 is the part list with a stat panel, 2 paints, 4 is the evolve panel, 5 is EnergyUI,
 * and any other value loads UpdateUI. The add* methods choose a slot. initIconList fills an
 * IconDate from player or union data, and loadIcon rebuilds the icon strip from it. Clicks preview
 * a choice through clickLogic, and drops commit it through PartsToRobot or colorToRobot. Each
 * commit changes the shared robot, updates the actor by SendMessage, and sends the change through
 * PartsMessage or UnionMessage according to the static isUnion. A mode switch runs startFinish and
 * then changeUI, which destroys the old panels and reloads.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class Logic : MonoBehaviour
{
    //选择添加的部件类型
    public static  byte isHome;
    /// <summary>
    /// Read on every data access. In Start and most branches 0 means the player's own parts,
    /// colours, money and messages, and any other value means the union's. dragLogic and
    /// clickRobotCont test for exactly 1.
    /// </summary>
    public static  byte isUnion;
    //代表的UI类型,来源于up跳转具体UI
    public static int UiType = 1;
    /// <summary>
    /// The current mode. The add*, initIconList, loadIcon and click or drag handlers all branch on
    /// it.
    /// </summary>
    private int selectUI = 1;
    /// <summary>
    /// The mode to switch to. startFinish saves it and changeUI applies it, so it must stay
    /// unchanged between those two calls.
    /// </summary>
    private int tempSelectUI = 1;

    public GameObject camero3D;
    public GameObject cameroBj;

    public GameObject teachDH;
    public GameObject dragDH;
    public GameObject dragUpDH;
    public GameObject myBox;

    /// <summary>
    /// Gives colorPrice, which startColorBuy multiplies by the number of uses needed to show a
    /// paint price.
    /// </summary>
    private GamePrice gamePrice;
    /// <summary>
    /// The scene object named "UI". Every panel built by AddChild is parented under it, so init
    /// looks it up before anything else.
    /// </summary>
    private GameObject UI;
    private GameObject myMill;

    private GameObject mySelect = null;//选择UI
    public GameObject myIcon = null;
    private GameObject myRobot = null;//机器人属性条
    private GameObject myIconCont = null;//icon信息展示
    private GameObject tIconCont = null;//icon信息展示（无选择按钮）

    private GameObject myDefault;//当前UI人物
    private GameObject myTopMenu = null;//顶部菜单

    private GameObject myColorBuy;
    private GameObject myUseSelectIcon = null;//更新UI界面

    private GameObject myEnergy = null;

    public GameObject myEvolve = null;

    /// <summary>
    /// The UpUILogic of the UpdateUI panel. loadUI sets it in the update mode, and nextRobotLogic
    /// uses it for the robot count when there is no Select panel.
    /// </summary>
    private UpUILogic useSelectIcon;
    private GameObject defaultObject;//选择UI人物
    private GameObject hand;
    public TipsLogic tipsLogic;

    /// <summary>
    /// The Select component of mySelect. loadUI sets it in modes 1, 2 and 4, and mode 5 leaves the
    /// earlier reference in place.
    /// </summary>
    private Select selectLogic;
    private RoBotCont robotCont;
    private IconCont iconCont;
    private IconDate iconDate;
    /// <summary>
    /// The drag surface on the actor. Its isRun flag is true only in modes 1 and 2, and loadUI and
    /// nextRobotLogic set it.
    /// </summary>
    private MyDragDropSurface surface;

    /// <summary>
    /// The parts list the screen reads and changes. Start takes it from Player or from the union
    /// according to isUnion.
    /// </summary>
    public PartsPlayer partsPlayer;
    public Robot robot;
    private PartsDadaManage partsDadaManage;

    /// <summary>
    /// The slot on show. It is set to NO after init and during a mode switch so that the next add*
    /// call passes its "not already this slot" guard. In paint mode, ALL means every non-weapon
    /// part at once.
    /// </summary>
    public Constant.PartsTYPE selectType;
    /// <summary>
    /// The slot saved by startFinish, so that changeUI can reopen it after the new mode's panels
    /// are built.
    /// </summary>
    public Constant.PartsTYPE tempSelectType;
    /// <summary>
    /// Index of the icon last opened by aconContLogic. lossPartsLogic and lossRemoveTev read it
    /// again, so they act on that same entry.
    /// </summary>
    private int selectPartNum;
    private string qualityString;
    private Int16 partlevel;
    /// <summary>
    /// addNumLogic uses this for a positive stat change, such as "+15", and uses Color.red for a
    /// negative one.
    /// </summary>
    public Color mygreen = new Color(18f / 255, 244 / 255f, 66 / 255f);//绿色
    //点击确认按钮，改变metarial，统一改
    //回退则不改变

    private GameObject mySameNameShow;

    /// <summary>
    /// openUpdateLevel sets it, and reloadRobot rebuilds the actor only while it is true and then
    /// clears it.
    /// </summary>
    public bool isTevolve = false;//判断当前UI机器人是否替换，替换则重新加载robotCreat
    public GameObject bjObject;
    private GameObject updateBj;
    private GameObject changeBj;
    private GameObject colorBj;

    /// <summary>
    /// Update starts its animation once init has run.
    /// </summary>
    public StartBj startBj;
    /// <summary>
    /// Frame counter for delayed set-up. The first Update makes it 1, the second makes it 2 and
    /// runs init, the third makes it 3, and after that it stays at 3. So init runs only once.
    /// </summary>
    private int isLoad = 0;
    /// <summary>
    /// Polled by Update. When it is true, the next frame clears it, sets selectType to NO and runs
    /// changeUI.
    /// </summary>
    public static bool isReLoad = false;
    public static bool isReMoodUI;
    public static bool isReColor;
    /// <summary>
    /// Scratch reference to the prefab being instantiated. It is set to null after every AddChild.
    /// </summary>
    private GameObject temp;
    private GameObject dhzd;
    private GameObject updateTishi;
    public GameObject defaultP;
    /// <summary>
    /// A hidden copy of the "defalut" object, made before CreateActor runs on the original.
    /// reloadRobot and nextRobotLogic rebuild the actor by instantiating this copy under defaultP.
    /// </summary>
    private GameObject defaultClone;
    public GameObject bjNext;
    /// <summary>
    /// Set when a teaching step starts. Update then waits until UITool.isScreenStartOk and the
    /// icon's isUpOk are both true, clears it, and calls OpenTeach once.
    /// </summary>
    private bool isClickStar = false;
    public GameObject anchor;
    public int oldAddQuality;
    public int oldLevel = 1;
    public int oldId = 1;
    /// <summary>
    /// The robot Fraction taken just before dragLogic swaps a part. It is public static, so it can
    /// still be read after the swap changes the robot.
    /// </summary>
    public static int oldFraction = 0;
    private int xi;
    /// <summary>
    /// Sale price of the part just sold. lossPartsLogic credits it to the player or union.
    /// </summary>
    private int lossMony;
    private Parts lossPart;
    /// <summary>
    /// True while clickLogic is showing a preview. changeCleanClick uses it to undo the preview
    /// before another slot or mode is loaded.
    /// </summary>
    private bool isRe = false;
    /// <summary>
    /// 安装前是否拥有相同名称部件或者相同品质部件
    /// </summary>
    private bool oldsameName;
    private bool oldsameQuality;
    private int sameType;//1：相同品质 0：相同名称 2：相同品质、相同名称
    public static bool isNoSame;

    /// <summary>
    /// buyLogic reads this after the buy dialog closes, to know which colour entry to apply.
    /// </summary>
    private int tempSelect = 0;//临时保存颜色选择
    /// <summary>
    /// The count label that buyLogic rewrites once a purchase changes the colour count.
    /// </summary>
    private UILabel tempLabel;

    private static Dictionary<string, int> hy;

	public GameObject getMyIconCont()
	{
        // Builds the IconCont panel the first time it is needed. init builds it ahead of time only
        // when GameSetting.UILD is set.
        if(myIconCont == null){
            temp = Resources.Load("UI/prefab/assemble/IconCont", typeof(GameObject)) as GameObject;
            myIconCont = (GameObject)NGUITools.AddChild(UI, temp);
            iconCont = myIconCont.GetComponent<IconCont>();
            temp = null;
        }
        return myIconCont;
	}

    public GameObject getMyTopMenu()
    {
        return myTopMenu;
    }

    public IconCont getIconCont()
    {
        // Same lazy creation as getMyIconCont, but returns the component. aconContLogic calls it
        // after OpenMyIconCont, so by then the panel exists.
        if (myIconCont == null)
        {
            temp = Resources.Load("UI/prefab/assemble/IconCont", typeof(GameObject)) as GameObject;
            myIconCont = (GameObject)NGUITools.AddChild(UI, temp);
            iconCont = myIconCont.GetComponent<IconCont>();
            temp = null;
        }
        return iconCont;
    }

    public UpUILogic getUpUILogic()
    {
        return useSelectIcon;
    }

	void Start () 
	{
        TeacherData.screen = "assemble";
        // Both the parts list and the robot are chosen here. nextRobotLogic later moves through
        // the player's or the union's robot list by the same flag.
        if (Logic.isUnion == 0)
        {
            partsPlayer = Player.Instance.partsPlayer;
        }
        else
        {
            partsPlayer = Player.Instance.myunion.myUnion.unionParts;
        }
        gamePrice = Player.Instance.gamePrice;
        robot = Player.Instance.robotPlayer.selectRobot;
        partsDadaManage = Player.Instance.partsDadaManage;

        // Start only caches data and resets the static flags. The panels and actor are built in
        // Update, through init, two frames later.
        Player.Instance.tipsState.isNewColor = false;

        isReLoad = false;
        isReMoodUI = false;
        isReColor = false;
        Resources.UnloadUnusedAssets();
        Player.Instance.partsPlayer.initPartTips();
        AudioManager.PlayMusic("Music1_chejian");
	}
	
	void Update () 
	{
        if (isLoad < 3)
        {
            isLoad++;
        }
        // The first slot is chosen right after init builds the panels. selectType is NO at that
        // point, so the add* guard cannot skip it.
        if (isLoad == 2)
        {
            init();
            selectType = Constant.PartsTYPE.NO;
            Player.Instance.tipsState.isNewColor = false;
            if (!TeacherData.isUpdageTeach)
            {
                // The upgrade (3) and energy (5) screens pick HEAD without building the part list;
                // the other screens open on the head slot.
                if (selectUI != 3 && selectUI != 5)
                {
                    addHead();
                }
                else
                {
                    selectType = Constant.PartsTYPE.HEAD;
                }
            }
            // Mill is created visible inside init when GameSetting.UILD is set, so it is hidden
            // again here.
            if(myMill != null)
            {
                UITool.CloseUI(myMill);
            }
            // The update-teach flag is used only for this first load. Clearing it makes later
            // loads open the head slot as usual.
            if (TeacherData.isUpdageTeach)
            {
                TeacherData.isUpdageTeach = false;
            }

            tipsLogic = TipsLogic.getTipsLogic();   
            startBj.startDH();
        }
        if (isClickStar)
        {
            // Opens the tutorial overlay only when the screen and the icon strip report ready, so
            // it never covers a panel that is still animating in.
            if (UITool.isScreenStartOk && myIcon.GetComponent<AssembleIcon>().isUpOk())
            {
                isClickStar = false;
                OpenTeach();
            }
        }

        if (isReLoad)
        {
            isReLoad = false;
            selectType = Constant.PartsTYPE.NO;
            changeUI();
        }
	}

    private void init()
    {
        // init must run in this order. UI is found first because every panel is parented to it.
        // TopMenu must exist before setSelectUI sends it initSpriteList. surface must be set
        // before loadUI sets surface.isRun.
        ColorBuy.type = 0;
        ////逻辑层对象查找
        UI = GameObject.Find("UI");

        temp = Resources.Load("UI/prefab/assemble/TopMenu", typeof(GameObject)) as GameObject;
        myTopMenu = (GameObject)NGUITools.AddChild(UI, temp);
        temp = null;

        temp = Resources.Load("UI/prefab/assemble/Drag", typeof(GameObject)) as GameObject;
        NGUITools.AddChild(UI, temp);
        temp = null;


        // With GameSetting.UILD these panels are built up front and hidden. Otherwise openDhzd,
        // startColorBuy, OpenMill, getIconCont and OpenTIconCont build each one the first time it
        // is used.
        if (GameSetting.UILD)
        {
           
            temp = Resources.Load("UI/prefab/dhzd", typeof(GameObject)) as GameObject;
            dhzd = (GameObject)NGUITools.AddChild(UI, temp);
            dhzd.name = "dhzd";
            UITool.CloseUI(dhzd);
            temp = null;

            temp = Resources.Load("UI/prefab/assemble/BuyColor", typeof(GameObject)) as GameObject;
            myColorBuy = (GameObject)NGUITools.AddChild(UI, temp);
            UITool.CloseUI(myColorBuy);
            temp = null;

            temp = Resources.Load("UI/prefab/home/Mill", typeof(GameObject)) as GameObject;
            myMill = (GameObject)NGUITools.AddChild(UI, temp);
            temp = null;

           

            temp = Resources.Load("UI/prefab/assemble/IconCont", typeof(GameObject)) as GameObject;
            myIconCont = (GameObject)NGUITools.AddChild(UI, temp);
            iconCont = myIconCont.GetComponent<IconCont>();
            UITool.CloseUI(myIconCont);
            temp = null;


            temp = Resources.Load("UI/prefab/eggWar/tIconCont", typeof(GameObject)) as GameObject;
            tIconCont = (GameObject)NGUITools.AddChild(UI, temp);
            UITool.CloseUI(tIconCont);
            temp = null;
        }

        temp = Resources.Load("UI/prefab/teach/hand", typeof(GameObject)) as GameObject;
        hand = (GameObject)NGUITools.AddChild(teachDH, temp);
        UITool.CloseUI(hand);
        UITool.CloseUI(teachDH);
        temp = null;
        UITool.CloseUI(teachDH);

        // The object is looked up by the name "defalut". It is copied before CreateActor so that
        // defaultClone keeps the state from before the actor was created, and later rebuilds start
        // from that state.
        defaultObject = GameObject.Find("defalut");
        defaultClone = (GameObject)Instantiate(defaultObject);
        UITool.CloseUI(defaultClone);
        defaultObject.SendMessage("CreateActor");
        myDefault = defaultObject.GetComponent<GameAvatarActor>().gameObject;
        surface = defaultObject.GetComponent<MyDragDropSurface>();

        setSelectUI(UiType);

        // The level-up and same-name panels are also built ahead of time only under UILD.
        // Otherwise openMyUpdateLevel and OpenSameNameShow create them on first use.
        if(GameSetting.UILD)
        {
            temp = Resources.Load("UI/prefab/assemble/updateLevel", typeof(GameObject)) as GameObject;
            updateTishi = (GameObject)NGUITools.AddChild(UI, temp);
            updateTishi.SendMessage("init");
            UITool.CloseUI(updateTishi);
            temp = null;

            temp = Resources.Load("UI/prefab/assemble/SameName", typeof(GameObject)) as GameObject;
            mySameNameShow = (GameObject)NGUITools.AddChild(UI, temp);
            UITool.CloseUI(mySameNameShow);
            temp = null;
        }
    }

    public void reloadRobot()
    {
        // Rebuilds the actor only after openUpdateLevel has set isTevolve. The hidden copy is
        // opened so the new instance starts active, and it is renamed "defalut" to keep the name
        // init looks up. The drag surface is fetched again because the old one was destroyed.
        if (isTevolve)
        {
            isTevolve = false;
            Destroy(defaultObject);
            UITool.OpenUI(defaultClone);
            defaultObject = (GameObject)NGUITools.AddChild(defaultP, defaultClone);
            defaultObject.name = "defalut";

            defaultObject.SendMessage("CreateActor");
            myDefault = defaultObject.GetComponent<GameAvatarActor>().gameObject;
            surface = defaultObject.GetComponent<MyDragDropSurface>();
            UITool.CloseUI(defaultClone);
        }
    }

    public void OpenMill()
    {
        // The shop panel may already exist from init. When it does not, it is created here before
        // initshopTishi is sent.
        if (myMill == null)
        {
            temp = Resources.Load("UI/prefab/home/Mill", typeof(GameObject)) as GameObject;
            myMill = (GameObject)NGUITools.AddChild(UI, temp);
            temp = null;
        }
        UITool.OpenUI(myMill);
        myMill.SendMessage("initshopTishi");
    }

	public void OpenMyIconCont()
	{
        if (myIconCont == null)
        {
            temp = Resources.Load("UI/prefab/assemble/IconCont", typeof(GameObject)) as GameObject;
            myIconCont = (GameObject)NGUITools.AddChild(UI, temp);
            iconCont = myIconCont.GetComponent<IconCont>();
            temp = null;
        }
		UITool.OpenUI (myIconCont);
    }

    public void OpenTIconCont()
    {
        if (tIconCont == null)
        {
            temp = Resources.Load("UI/prefab/eggWar/tIconCont", typeof(GameObject)) as GameObject;
            tIconCont = (GameObject)NGUITools.AddChild(UI, temp);
            temp = null;
        }
        UITool.OpenUI(tIconCont);
    }

	public void OpenTeach()
	{
        UITool.OpenUI(teachDH);
        // The hand is recreated under teachDH if it has been destroyed since init.
        if (hand == null)
        {
            temp = Resources.Load("UI/prefab/teach/hand", typeof(GameObject)) as GameObject;
            hand = (GameObject)NGUITools.AddChild(teachDH, temp);
            temp = null;
        }
	}

    public void openMyUpdateLevel()
    {
        if (updateTishi == null)
        {
            temp = Resources.Load("UI/prefab/assemble/updateLevel", typeof(GameObject)) as GameObject;
            updateTishi = (GameObject)NGUITools.AddChild(UI, temp);
            temp = null;
        }
        UITool.OpenUI(updateTishi);
    }

    public void next()
    {
        // The switch animation is shown only when there is more than one robot to move to.
        if (Player.Instance.robotPlayer.robotlist.Count > 1)
        {
            UITool.OpenUI(bjNext);
            bjNext.SendMessage("endDH");
        }
    }

    public void nextRobotLogic()
    {
        // Moves to the next robot in the player's or the union's list. The actor is then rebuilt
        // from defaultClone, in the same steps as reloadRobot, so it matches the new robot.
        if (Logic.isUnion == 0)
        {
            Player.Instance.robotPlayer.selectRobotNext();
        }
        else
        {
            Player.Instance.robotPlayer.selectRobotUnionNext();         
        }
        robot = Player.Instance.robotPlayer.selectRobot;
            Destroy(defaultObject);
            UITool.OpenUI(defaultClone);
            defaultObject = (GameObject)NGUITools.AddChild(defaultP, defaultClone);
            defaultObject.name = "defalut";
            defaultObject.SendMessage("CreateActor");
             myDefault = defaultObject.GetComponent<GameAvatarActor>().gameObject;
             surface = defaultObject.GetComponent<MyDragDropSurface>();
             // The actor can be dragged only in part and paint modes, mirroring loadUI.
             // setDragTarger is called again because the surface belongs to the new actor.
             if (selectUI > 2)
             {
                 surface.isRun = false;
             }
             else
             {
                 surface.isRun = true;
             }
             setDragTarger();

            UITool.CloseUI(defaultClone);


            // Refreshes whatever the current mode shows. Mode 1 refreshes the stat panel. Mode 4
            // rebuilds both the evolve panel and its icon list, because that list is filtered by
            // the new robot's equipped part.
            if (selectUI == 1)
            {
                initRobotCont();
            }
            else if (selectUI == 4)
            {
                myEvolve.GetComponent<TevolveUI>().initUI();
                initIconList(selectType);
                loadIcon();
            }
            else if (selectUI > 2)
            {
                if (selectUI == 3)
                {
                    useSelectIcon = myUseSelectIcon.GetComponent<UpUILogic>();
                    useSelectIcon.init();
                }
                else
                {
                    myEnergy.GetComponent<EnergyUI>().init();
                }
            }
            defaultObject.SendMessage("loadNextOk");
            // Modes 3 and 5 have no Select panel, so the robot count goes through useSelectIcon
            // instead. That step runs only when useSelectIcon is set.
            if (selectUI != 3 && selectUI != 5)
            {
                selectLogic.SetRobotNum();
            }
            else if (useSelectIcon != null)
            {
                useSelectIcon.SetRobotNum();
            }
            myTopMenu.SendMessage("SetUnionRobotNum");

    }

    public void handClickTeachStart()
    {
        // Starts the click tutorial. isClickStar makes Update open teachDH once the screen is
        // ready. The hand is moved to a fixed spot at (130, 10). The icon strip's box is closed
        // while the top menu and select panel get openBox.
        TeacherData.isTeachClick = true;
        isClickStar = true;
        UITool.OpenUI(myBox);
        UITool.CloseUI(dragDH);
        UITool.CloseUI(dragUpDH);
        hand.transform.localPosition = new Vector3(130, 10, -2000);
        myIcon.SendMessage("closeBox");
        myTopMenu.SendMessage("openBox");
        mySelect.SendMessage("openBox");
    }

    public void handClickTeachEnd()
    {
        // Acts only while a click tutorial is running, so clickLogic can call it on every click.
        if (TeacherData.isTeachClick)
        {
            TeacherData.isTeachClick = false;
            isClickStar = false;
            UITool.CloseUI(teachDH);
            myIcon.SendMessage("openBox");
            myTopMenu.SendMessage("closeBox");
            mySelect.SendMessage("closeBox");
            Player.Instance.teachManage.selet3DTeachEnd();
        }
    }

    public void dragChangeTeachStart()
    {
        // Starts the drag-to-swap tutorial. The tween end x is measured from the anchor. For
        // example, an anchor at x = 200 gives -200 + 60 = -140, at height 340.
        isClickStar = true;
        TeacherData.isTeachDrag = true;
        if (hand != null)
        {
            UITool.CloseUI(hand);
        }
        UITool.CloseUI(dragUpDH);
        UITool.OpenUI(dragDH);
        UITool.OpenUI(myBox);
        TweenPosition icon = dragDH.GetComponent<TweenPosition>();
        float dropx = -anchor.transform.localPosition.x + 60;
        icon.to = new Vector3(dropx, 340, -2000);
        myIcon.SendMessage("closeBox");
        myTopMenu.SendMessage("openBox");
        mySelect.SendMessage("openBox");
    }

    public void dragChangeTeachEnd()
    {
        // Acts only while isTeachDrag is set, so dragLogic can call it after every swap.
        // dragUpTeachStart sets the same flag, so this call also ends that tutorial.
        if (TeacherData.isTeachDrag)
        {
            isClickStar = false;
            TeacherData.isTeachDrag = false;
            UITool.CloseUI(teachDH);
            myIcon.SendMessage("openBox");
            myIcon.SendMessage("dragEnd");
            myTopMenu.SendMessage("closeBox");
            mySelect.SendMessage("closeBox");
            Player.Instance.teachManage.dragTeachEnd();
            myIcon.SendMessage("openContBox");
        }
    }
    public void dragUpTeachStart()
    {
        // Same set-up as dragChangeTeachStart, but with the upward drag animation. Its x is offset
        // by -380 instead of +60, so an anchor at x = 200 gives -580, at height 280.
        isClickStar = true;
        TeacherData.isTeachDrag = true;
        if (hand != null)
        {
            UITool.CloseUI(hand);
        }
        UITool.OpenUI(dragUpDH);
        UITool.CloseUI(dragDH);
        UITool.OpenUI(myBox);
        TweenPosition icon = dragUpDH.GetComponent<TweenPosition>();
        float dropx = -anchor.transform.localPosition.x - 380;
        icon.to = new Vector3(dropx, 280, -2000);
        myIcon.SendMessage("closeBox");
        myTopMenu.SendMessage("openBox");
        mySelect.SendMessage("openBox");
    }

    /// <summary>
    /// 打开道行装置
    /// </summary>
    public void openDhzd()
    {
        // Created lazily when init did not build it. It keeps the name "dhzd".
        if (dhzd == null)
        {
            temp = Resources.Load("UI/prefab/dhzd", typeof(GameObject)) as GameObject;
            dhzd = (GameObject)NGUITools.AddChild(UI, temp);
            dhzd.name = "dhzd";
            temp = null;
        }
        UITool.OpenUI(dhzd);
    }

    //1:道行装置结束动画，跳转到升级动画
    public void closeDhzd(int type)
    {
        // Any type closes the panel. Only type 1 goes on to the level-up panel, with
        // UpdateLevel.isUp set to true.
        if (dhzd != null)
        {
            UITool.CloseUI(dhzd);
        }

        if (type == 1)
        {
            UITool.CloseUI(myIcon);
            openMyUpdateLevel();
            // isUp being true tells showIcon to reopen myUseSelectIcon as well as the icon strip.
            // openUpdateLevel sets it false, so only the strip comes back.
            UpdateLevel.isUp = true;
            updateTishi.SendMessage("init");
            updateTishi.SendMessage("initCloseManager");
        }
    }

    public void openUpdateLevel()
    { 
        // Marks the actor for rebuilding, so a later reloadRobot call replaces it.
        isTevolve = true;
        UITool.CloseUI(myIcon);
        openMyUpdateLevel();
        UpdateLevel.isUp = false;
        updateTishi.SendMessage("init");
        updateTishi.SendMessage("initCloseManager");
    }

    public void showIcon()
    {
        if (UpdateLevel.isUp)
        {
            UITool.OpenUI(myIcon);
            UITool.OpenUI(myUseSelectIcon);
        }
        else
        {
            UITool.OpenUI(myIcon);
        }
    }

    public void setSelectUI(int num)
    {
        
        // Needs myTopMenu and surface to be set already, since loadUI writes surface.isRun and the
        // top menu receives the new mode.
        selectUI = num;
        loadUI();
        myTopMenu.SendMessage("initSpriteList", selectUI);
    }
    //对应三个UI，传值SelectUI觉得哪个UI
    void loadUI()
    {
        // Builds the panels for the mode. camero3D is on in every mode except 4. cameroBj is on in
        // every mode except 1 and 2. Modes 1 and 4 share the Select prefab, mode 1 also adds
        // RobotCont, and mode 2 uses SelectColor. Mode 5 only builds EnergyUI, and any other mode
        // builds UpdateUI.
        if (selectUI == 1)
        {
            surface.isRun = true;
            UITool.OpenUI(camero3D);
            UITool.CloseUI(cameroBj);
            temp = Resources.Load("UI/prefab/assemble/Select", typeof(GameObject)) as GameObject;
            mySelect = (GameObject)NGUITools.AddChild(UI, temp);
            selectLogic = mySelect.GetComponent<Select>();
            temp = null;

            temp = Resources.Load("UI/prefab/assemble/RobotCont", typeof(GameObject)) as GameObject;
            myRobot = (GameObject)NGUITools.AddChild(UI, temp);
            temp = null;
            robotCont = myRobot.GetComponent<RoBotCont>();
            initRobotCont();
        }
        else if (selectUI == 2)
        {
            surface.isRun = true;
            UITool.OpenUI(camero3D);
            UITool.CloseUI(cameroBj);
            temp = Resources.Load("UI/prefab/assemble/SelectColor", typeof(GameObject)) as GameObject;
            mySelect = (GameObject)NGUITools.AddChild(UI, temp);
            temp = null;
            selectLogic = mySelect.GetComponent<Select>();
        }
        else if (selectUI == 4)
        {
            surface.isRun = false;
            UITool.CloseUI(camero3D);
            UITool.OpenUI(cameroBj);

            temp = Resources.Load("UI/prefab/assemble/evolveUI", typeof(GameObject)) as GameObject;
            myEvolve = (GameObject)NGUITools.AddChild(UI, temp);
            temp = null;


            temp = Resources.Load("UI/prefab/assemble/Select", typeof(GameObject)) as GameObject;
            mySelect = (GameObject)NGUITools.AddChild(UI, temp);
            temp = null;
            selectLogic = mySelect.GetComponent<Select>();
        }
        else if(selectUI == 5)
        {
            //load能量升级界面
            surface.isRun = false;
            UITool.OpenUI(camero3D);
            UITool.OpenUI(cameroBj);
            temp = Resources.Load("UI/prefab/EnergyUI", typeof(GameObject)) as GameObject;
            myEnergy = (GameObject)NGUITools.AddChild(UI, temp);
            temp = null;
            myEnergy.SendMessage("init");
        }
        else
        {
            surface.isRun = false;
            UITool.OpenUI(camero3D);
            UITool.OpenUI(cameroBj);
            temp = Resources.Load("UI/prefab/assemble/UpdateUI", typeof(GameObject)) as GameObject;
            myUseSelectIcon = (GameObject)NGUITools.AddChild(UI, temp);
            temp = null;
           
            useSelectIcon = myUseSelectIcon.GetComponent<UpUILogic>();
        }
    }

    private void setDragTarger()
    {
        // Points the actor's drag surface at the current icon strip. It must run again whenever
        // loadIcon or nextRobotLogic replaces myIcon or the actor.
        MyDragDropSurface mySur = myDefault.GetComponent<MyDragDropSurface>();
        mySur.target = myIcon;
    }

    public GameObject getIcon()
    {
        return  myIcon;
    }

    public GameObject getUseSelectIcon()
    {
        return myUseSelectIcon;
    }

    //添加头部实体
    public void addHead()
    {
        // Any preview is undone first, so the actor and stat panel show the robot's real parts
        // before the slot changes. Choosing the slot already shown does nothing.
        changeCleanClick();
        if (selectType != Constant.PartsTYPE.HEAD)
        {
            // Outside mode 1, a robot with no head part gets the "noParts" tip and nothing loads.
            if (selectUI != 1)
            {
                if (robot.isEmptyParts(Constant.PartsTYPE.HEAD))
                {
                    TipsLogic.getTipsLogic().addTips(Localization.instance.Get("noParts"));
                    return;
                }
            }
            // Slot indices are head 0, body 1, arm 2, leg 3 and weapon 4. The same index goes to
            // initIcon, SelectPartBtn and tipsState.setPart, while lookedTips gets index + 1.
            selectLogic.initIcon(selectUI, 0);
            if (selectUI == 1)
            {
                initIconList(Constant.PartsTYPE.HEAD);
                loadIcon();
                initRobotCont();

               int i= 0;
                robotCont.gameObject.SendMessage("SelectPartBtn", i);

                //4.20添加部件tips状态
                Player.Instance.tipsState.setPart(0, false);
                mySelect.SendMessage("lookedTips", 1);
            }
            else if(selectUI == 2)
            {
                initIconList(Constant.PartsTYPE.HEAD);
                loadIcon();
                myIcon.SendMessage("startFinish2");
            }
            else if (selectUI == 4)
            {
                initIconList(Constant.PartsTYPE.HEAD);
                loadIcon();
                myEvolve.GetComponent<TevolveUI>().initUI();
            }
            else
            {
                // In the update mode only the IconDate is filled and no icon strip is loaded here.
                initIconList(Constant.PartsTYPE.HEAD);
            }
           
        }
    }

    //添加脚实体
    public void addLeg()
    {
        // Same flow as addHead, for slot index 3.
        changeCleanClick();
        if (selectType != Constant.PartsTYPE.LEG)
        {
            if (selectUI != 1)
            {
                if (robot.isEmptyParts(Constant.PartsTYPE.LEG))
                {
                    TipsLogic.getTipsLogic().addTips(Localization.instance.Get("noParts"));
                    return;
                }
            }
            selectLogic.initIcon(selectUI, 3);
            if (selectUI == 1)
            {
                initIconList(Constant.PartsTYPE.LEG);
                loadIcon();
                initRobotCont();
                int i = 3;
                robotCont.gameObject.SendMessage("SelectPartBtn", i);

                //4.20添加部件tips状态
                Player.Instance.tipsState.setPart(3, false);
                mySelect.SendMessage("lookedTips", 4);
            }
            else if (selectUI == 2)
            {
                initIconList(Constant.PartsTYPE.LEG);
                loadIcon();
            }
            else if (selectUI == 4)
            {
                initIconList(Constant.PartsTYPE.LEG);
                loadIcon();
                myEvolve.GetComponent<TevolveUI>().initUI();
            }
            else
            {
                initIconList(Constant.PartsTYPE.LEG);
            }
        }
    }
    //添加手实体
    public void addArm()
    {
        // Same flow as addHead, for slot index 2.
        changeCleanClick();
        if (selectType != Constant.PartsTYPE.ARM)
        {
            if (selectUI != 1)
            {
                if (robot.isEmptyParts(Constant.PartsTYPE.ARM))
                {
                    TipsLogic.getTipsLogic().addTips(Localization.instance.Get("noParts"));
                    return;
                }
            }
            selectLogic.initIcon(selectUI, 2);
            if (selectUI == 1)
            {
                initIconList(Constant.PartsTYPE.ARM);
                loadIcon();
                initRobotCont();
                int i = 2;
                robotCont.gameObject.SendMessage("SelectPartBtn", i);

                //4.20添加部件tips状态
                Player.Instance.tipsState.setPart(2, false);
                mySelect.SendMessage("lookedTips", 3);
            }
            else if (selectUI == 2)
            {
                initIconList(Constant.PartsTYPE.ARM);
                loadIcon();
            }
            else if (selectUI == 4)
            {
                initIconList(Constant.PartsTYPE.ARM);
                loadIcon();
                myEvolve.GetComponent<TevolveUI>().initUI();
            }
            else
            {
                initIconList(Constant.PartsTYPE.ARM);
            }

        }
    }
    //添加身体实体
    public void addBody()
    {
        // Same flow as addHead, for slot index 1.
        changeCleanClick();
        if (selectType != Constant.PartsTYPE.BODY)
        {
            if (selectUI != 1)
            {
                if (robot.isEmptyParts(Constant.PartsTYPE.BODY))
                {
                    TipsLogic.getTipsLogic().addTips(Localization.instance.Get("noParts"));
                    return;
                }
            }
            selectLogic.initIcon(selectUI, 1);
            if (selectUI == 1)
            {
                initIconList(Constant.PartsTYPE.BODY);
                loadIcon();
                initRobotCont();

                int i = 1;
                robotCont.gameObject.SendMessage("SelectPartBtn", i);
                //4.20添加部件tips状态
                Player.Instance.tipsState.setPart(1, false);
                mySelect.SendMessage("lookedTips", 2);
            }
            else if (selectUI == 2)
            {
                initIconList(Constant.PartsTYPE.BODY);
                loadIcon();
            }
            else if (selectUI == 4)
            {
                initIconList(Constant.PartsTYPE.BODY);
                loadIcon();
                myEvolve.GetComponent<TevolveUI>().initUI();
            }
            else
            {
                initIconList(Constant.PartsTYPE.BODY);
            }
        }
    }
    //添加武器实体
    public void addWeapon()
    {
        // Same flow as addHead, for slot index 4, except in paint mode. There the check is
        // robot.isSameEmpty, and the list is built for ALL, so one colour is applied to every
        // non-weapon part.
        changeCleanClick();
        if (selectType != Constant.PartsTYPE.WEAPON)
        {
            if (selectUI != 1)
            {
                if (selectUI == 2)
                {
                    if (robot.isSameEmpty())
                    {
                        TipsLogic.getTipsLogic().addTips(Localization.instance.Get("noParts"));
                        return;
                    }
                }
                else
                {
                    if (robot.isEmptyParts(Constant.PartsTYPE.WEAPON))
                    {
                        TipsLogic.getTipsLogic().addTips(Localization.instance.Get("noParts"));
                        return;
                    }
                }
                
            }
            selectLogic.initIcon(selectUI, 4);
            if (selectUI == 1)
            {
                initIconList(Constant.PartsTYPE.WEAPON);
                loadIcon();
                initRobotCont();

                int i = 4;
                robotCont.gameObject.SendMessage("SelectPartBtn", i);
                //4.20添加部件tips状态
                Player.Instance.tipsState.setPart(4, false);
                mySelect.SendMessage("lookedTips", 5);
            }
            else if (selectUI == 2)
            {
                initIconList(Constant.PartsTYPE.ALL);
                loadIcon();
            }
            else if (selectUI == 4)
            {
                initIconList(Constant.PartsTYPE.WEAPON);
                loadIcon();
                myEvolve.GetComponent<TevolveUI>().initUI();
            }
            else
            {
                initIconList(Constant.PartsTYPE.WEAPON);
            }
        }
    }

    public void loadIcon()//器件框逻辑
    {
        // The old strip is destroyed before the new one is built. myIcon briefly holds the loaded
        // prefab, and then the instance AddChild creates. Mode 2 uses the Icon prefab and every
        // other mode uses Icon1. iconDate must already be filled by initIconList.
        if (null != myIcon)
        {
            Destroy(myIcon);
        }
        myIcon = null;
        GameTool.GC();
        if (selectUI != 2)
        {
            myIcon = Resources.Load("UI/prefab/assemble/Icon1", typeof(GameObject)) as GameObject;
        }
        else
        {
            myIcon = Resources.Load("UI/prefab/assemble/Icon", typeof(GameObject)) as GameObject;
        }

		GameObject icon = NGUITools.AddChild (UI, myIcon);
		myIcon = null;
		myIcon = icon;
		
		setDragTarger();
		if(selectUI!=2)
		{
			myIcon.SendMessage ("addIcon", iconDate);
		}
		else
		{
			myIcon.SendMessage ("addIconColor", iconDate);
		}
    }

    //器件图标逻辑
    private void initIconList(Constant.PartsTYPE type)
    {
        // Resets the actor's rotation and records the slot. Then it builds a fresh IconDate from
        // the source for the mode. Part entries get a count of "-1", since -1 + "" gives "-1".
        // Paint entries get each colour's type as an int and its remaining count. Any other mode
        // leaves the IconDate empty.
        myDefault.transform.localRotation = Quaternion.identity;
        selectType = type;
        iconDate = null;
        iconDate = new IconDate();
        if (selectUI == 1)
        {
            iconDate.isIconCont = true;
            List<Parts> myParts = partsPlayer.getPartsList(type);
            for (int i = 0; i < myParts.Count; i++)
            {
                iconDate.PartsList.Add(myParts[i]);
                iconDate.levelList.Add(myParts[i].level.ToString());

                iconDate.numList.Add(-1 + "");
            }
        }
        else if (selectUI == 2)
        {
            List<ColorRobot> colorList;
            if (Logic.isUnion == 0)
            {
                colorList = Player.Instance.colorList;
            }
            else
            {
                colorList = Player.Instance.myunion.myUnion.colorList;
            }
            if (colorList != null)
            {
                for (int i = 0; i < colorList.Count; i++)
                {
                    iconDate.iconNameList.Add(colorList[i].getTypeToInt() + "");

                    iconDate.numList.Add(colorList[i].num + "");
                }
            }
        }
        else if (selectUI == 3)
        {
            iconDate.isIconCont = true;
            List<Parts> myParts = partsPlayer.getUseExpList(type);
            for (int i = 0; i < myParts.Count; i++)
            {
                iconDate.PartsList.Add(myParts[i]);
                iconDate.levelList.Add(myParts[i].level.ToString());

                iconDate.numList.Add(-1 + "");
            }
        }
        else if (selectUI == 4)
        {
            iconDate.isIconCont = true;
            // The evolve list is filtered by getPersonName of the part the robot has in this slot.
            // aconContLogic and lossRemoveTev must filter the same way so their indices match.
            List<Parts> myTevolveParts = partsPlayer.getRevolvePartsList(type, robot.getParts(type).getPersonName());
            for (int i = 0; i < myTevolveParts.Count; i++)
            {
                iconDate.PartsList.Add(myTevolveParts[i]);
                iconDate.levelList.Add(myTevolveParts[i].level.ToString());

                iconDate.numList.Add(-1 + "");
            }
        }
    }

    private void initRobotCont()
    {
        // robotCont is created only by loadUI in mode 1, so this is only valid there.
        robotCont.initRobotCont(robot);
    }

    private void clickRobotCont(Parts parts)
    {
        // Previews a swap without changing the robot. It builds a throwaway Robot holding every
        // current part except this slot, plus the candidate, along with the same bergMap and
        // unionEnergy. initData(0) computes its stats, and each stat is compared with the live
        // robot. In union mode the copy gets playerId -1000.
        Robot tempRobot = new Robot();
        tempRobot.unionEnergy = robot.unionEnergy;

        if (Logic.isUnion == 1)
        {
            tempRobot.playerId = -1000;
        }
        Dictionary<Constant.PartsTYPE, Parts> partsMap = robot.getPartsMap();
        foreach (Parts temp in partsMap.Values)
        {
            if (temp.type != parts.type)
            {
                tempRobot.addParts(temp.type, temp);
            }
        }
        tempRobot.addParts(parts.type, parts);
        //把能量块设置上
        Dictionary<int, Berg> bergMap = robot.bergMap;

        foreach (int p in bergMap.Keys)
        {

            tempRobot.bergMap.Add(p, bergMap[p]);
        }
        tempRobot.initData(0);
        int addFraction = tempRobot.Fraction - robot.Fraction;
        int addAtk = tempRobot.Atk - robot.Atk;
        int addDef = tempRobot.Def - robot.Def;
        int addHp = tempRobot.Hp - robot.Hp;
        int addCrit = tempRobot.Crit - robot.Crit;
        // Crit is held in tenths of a percent. A diff of 3 becomes 0.3, and a Crit of 55 is shown
        // as "5.5%".
        float addCrit2 = (tempRobot.Crit - robot.Crit) / 10f;

        addNumLogic(addFraction, 0);
        addNumLogic(addAtk, 1);
        addNumLogic(addDef, 2);
        addNumLogic(addHp, 3);
        addNumLogic(addCrit2, 4);

        // Each label shows the live value plus the difference, which is the throwaway robot's
        // value. For example, Atk 120 with a candidate giving 135 shows 135, with "+15" in green
        // beside it.
        UITool.setLabelText(robotCont.contList[0], (robot.Fraction + addFraction) + "");
        UITool.setLabelText(robotCont.contList[1], (robot.Atk + addAtk) + "");
        UITool.setLabelText(robotCont.contList[2], (robot.Def + addDef) + "");
        UITool.setLabelText(robotCont.contList[3], (robot.Hp + addHp) + "");
        float curCurtValue = (robot.Crit + addCrit) / 10f;
        UITool.setLabelText(robotCont.contList[4], curCurtValue + "%");

        // For a body part, the same-name button appears when the candidate would complete a
        // same-name set, using the buffer found by its actor name. The same-quality button then
        // takes the equipped weapon's quality.
        if (parts.type != Constant.PartsTYPE.WEAPON)
        {
            if (!robot.isSameNameTest(parts))
            {
                robotCont.HindleSameNameBuffBtn();
            }
            else
            {
                string tempActorName = parts.getActorName();
                Buffer buf = Player.Instance.bufferDataManage.getSameNameBuffer(tempActorName);
                int tempBufferId = buf.id;
               
                robotCont.OpenSameNameBuffBtn(tempBufferId, parts.getActorName());
            }
            if (!robot.isSameQualityTest(parts))
            {
                robotCont.HindleSameQualityBuffBtn();
            }
            else
            {
                robotCont.OpenSameQualityBuffBtn(true, robot.getParts(Constant.PartsTYPE.WEAPON).getActorQuality());
            }
            robotCont.OpenTwoBuffBtn(tempRobot);
        }
        else
        {
            // For a weapon, a failed quality test still opens the quality button, in its false
            // state, when the robot already has a same-name set. The weapon's own buffers and
            // level are then shown.
            if (!robot.isSameQualityTest(parts))
            {
                if (robot.isSameName())
                {
                    robotCont.OpenSameQualityBuffBtn(false, parts.getActorQuality());
                }
                else
                {
                    robotCont.HindleSameQualityBuffBtn();
                }
                
            }
            else
            {
                robotCont.OpenSameQualityBuffBtn(true, parts.getActorQuality());
            }
            UITool.OpenUI(robotCont.weaponObject);
            Int16[] bufffer = parts.bufferId;
            Int16 level = parts.level;
            robotCont.ChangeWeaponBuff(bufffer, parts, level);
        }
        robotCont.ChangeQualityAndRarity(parts, parts.getTypeToInt());
        tempRobot = null;
    }

    private void addNumLogic(float addAtk, int i)
    {
        // A zero difference hides the label. A non-zero one is shown with an explicit sign, so -5
        // becomes "-" + 5, which is "-5", in red. The int stats reach the float parameter by
        // implicit conversion.
        if (addAtk != 0)
        {

            UITool.OpenUI (robotCont.addList[i].gameObject);
            if (addAtk > 0)
            {
                UITool.setLabelText(robotCont.addList[i], "+" + addAtk);
                robotCont.addList[i].color = mygreen;
            }
            else
            {
                UITool.setLabelText(robotCont.addList[i], "-" + Mathf.Abs(addAtk));
                robotCont.addList[i].color = Color.red;
            }
        }
        else
        {
            UITool.CloseUI(robotCont.addList[i].gameObject);
        }
    }

    public void aconContLogic(AssembleIcon assembleIcon)
    {
        // The index is saved in selectPartNum, and the part is looked up again from the same list
        // initIconList used for this mode. Without that, the detail panel, lossRemoveTev and
        // lossPartsLogic would not line up. EXP and SAMEPART parts use the exp layout.
        selectPartNum = assembleIcon.getMySelect();
        OpenMyIconCont();
        Parts parts;
        if (selectUI == 4)
        {
            parts = partsPlayer.getRevolvePartsList(selectType, robot.getParts(selectType).getPersonName())[selectPartNum];
        }
        else if (selectUI != 3)
        {
            parts = partsPlayer.getPartsList(selectType)[selectPartNum];
        }
        else
        {
            parts = partsPlayer.getUseExpList(selectType)[selectPartNum];
        }
        if (parts.type != Constant.PartsTYPE.EXP && parts.type != Constant.PartsTYPE.SAMEPART)
        {
            getIconCont().initPartsCont(parts);
        }
        else
        {
            getIconCont().initExpCont(parts);
        }
        getIconCont().startDh();
    }

    //进化部件逻辑
    public void lossRemoveTev()
    {
        // Only in evolve mode. It removes the selected part from the player's list, but pays
        // nothing and sends nothing. lossPart keeps the part, so lossPartsLogic can finish the
        // sale.
        if (selectUI == 4)
        {
            lossPart = null;
            List<Parts> tempList = partsPlayer.getRevolvePartsList(selectType, robot.getParts(selectType).getPersonName());
            lossPart = tempList[selectPartNum];
            partsPlayer.removeParts(selectType, lossPart);
        }
    }

    //部件回收逻辑
    public void lossPartsLogic()
    {
        List<Parts> myParts = partsPlayer.getPartsList(selectType);
        List<Parts> explist = partsPlayer.getPartsList(Constant.PartsTYPE.EXP);
        // In mode 4 nothing is removed here. lossPart must already hold the part from
        // lossRemoveTev, so that call has to come first.
        if (selectUI == 4)
        {

        }
        else if (selectUI != 1)
        {
            // In modes other than 1 and 4, the index covers the EXP parts first and then the
            // slot's parts. With 3 EXP parts, index 1 sells explist[1], and index 4 sells
            // myParts[4 - 3], which is myParts[1].
            if (selectPartNum < explist.Count)
            {
                lossPart = explist[selectPartNum];
                partsPlayer.removeParts(Constant.PartsTYPE.EXP, lossPart);
            }
            else
            {
                lossPart = myParts[selectPartNum - explist.Count];
                partsPlayer.removeParts(selectType, lossPart);
            }
        }
        else
        {
            lossPart = null;
            lossPart = myParts[selectPartNum];
            partsPlayer.removeParts(selectType, lossPart);
        }
        lossMony = lossPart.getSellPrice();
        if (Logic.isUnion == 0)
        {
            Player.Instance.addMoney(lossMony);
        }
        else
        {
            Player.Instance.myunion.myUnion.addMoney(lossMony);
        }

        // The evolve list is rebuilt because the removal shifted its indices. Other modes just
        // drop the one icon at selectPartNum.
        if (selectUI == 4)
        {
            initIconList(selectType);
            loadIcon();
        }
        else
        {
            List<int> list0 = new List<int>();
            list0.Add(selectPartNum);

                myIcon.SendMessage("removeIcon", list0);
        }

        showMaxCount();//减少回收按钮显示

        initRobotCont();
        
        if (Logic.isUnion == 0)
        {
            // The sale is sent with the part's gameId, through the player or union channel.
            PartsMessage.INSTANCE.SendCastOff(lossPart.gameId);
        }
        else
        {
            UnionMessage.INSTANCE.SendCastOff(lossPart.gameId);
        }
        // The Icon1 instance is found by its scene name, so this only reaches a strip built
        // outside paint mode.
        if (GameObject.Find("Icon1(Clone)") != null)
        {
            GameObject.Find("Icon1(Clone)").SendMessage("LossPart");
        }
        myTopMenu.SendMessage("initMoneyNum", 3);
    }

    //部件列表单击逻辑
    public void clickLogic(int mySelect)
    {
        // Previews a choice without committing it. isRe makes the next slot or mode change undo
        // the preview.
        isRe = true;
        if (selectUI == 1)
        {
            clickRobotCont(partsPlayer.getPartsList(selectType)[mySelect]);

            Parts part = partsPlayer.getPartsList(selectType)[mySelect];
            myDefault.SendMessage("ChangeElementAlpha", part);
        }
        else if (selectUI == 2)
        {
            if (selectType != Constant.PartsTYPE.ALL)
            {
                // In paint mode a fresh copy of the robot's part is built with the chosen colour,
                // so the robot's own part keeps its colour until colorToRobot or buyLogic applies
                // it. With ALL, every non-weapon part is previewed.
                Parts robotPart = robot.getParts(selectType);
                Parts newPart = partsDadaManage.addPartsGame1((int)robotPart.type, robotPart.id, robotPart.level, robotPart.addQuality, null);
                newPart.colorType = Player.Instance.colorList[mySelect].type;
                myDefault.SendMessage("ChangeElement", newPart);
            }
            else
            {
                Dictionary<Constant.PartsTYPE, Parts> mymap = robot.getPartsMap();
                foreach (Parts temp in mymap.Values)
                {
                    if (temp.type != Constant.PartsTYPE.WEAPON)
                    {
                        Parts newPart = partsDadaManage.addPartsGame1((int)temp.type, temp.id, temp.level, temp.addQuality, null);
                        newPart.colorType = Player.Instance.colorList[mySelect].type;
                        myDefault.SendMessage("ChangeElement", newPart);
                    }
                }
            }
           
        }else if(selectUI == 4){
            // In evolve mode the parameter is replaced by the strip's current selection before it
            // is sent to the evolve panel.
            mySelect = myIcon.GetComponent<AssembleIcon>().getMySelect();
            myEvolve.SendMessage("showTevolve",mySelect);
        }
        handClickTeachEnd();
    }

    public void clearClickLogic()
    {
        // Undoes clickLogic. Mode 1 restores the stat panel and the equipped part on the actor.
        // Mode 2 restores the colour of the slot, or of every non-weapon part for ALL. Mode 4
        // clears the evolve panel.
        isRe = false;
        if (selectUI == 1)
        {
            initRobotCont();
            Parts part = robot.getParts(selectType);
            myDefault.GetComponent<GameAvatarActor>().ChangeElementRealseLogic(part);
        }
        else if (selectUI == 2)
        {
            if (selectType != Constant.PartsTYPE.ALL)
            {
                Parts part = robot.getParts(selectType);
                myDefault.SendMessage("ChangeElementRealseLogic", part);
            }
            else
            {
                Dictionary<Constant.PartsTYPE, Parts> mymap = robot.getPartsMap();
                foreach (Parts temp in mymap.Values)
                {
                    if (temp.type != Constant.PartsTYPE.WEAPON)
                    {
                        myDefault.SendMessage("ChangeElementRealseLogic", temp);
                    }
                }
            }
        }
        else if (selectUI == 4)//进化UI返回逻辑
        {
            myEvolve.SendMessage("clearEvolve");
        }
    }

    //拖动逻辑
    public void dragLogic(AssembleIcon assembleIcon)
    {
        //联盟错误处理
        if (isUnion == 1)
        {
            // In union mode, nothing happens unless isAddWar(true) allows it.
            if (!Player.Instance.myunion.isAddWar(true))
            {
                return;
            }
        }

        if (selectUI == 1)
        {
            // The same-name and same-quality states are recorded before the swap, so that
            // CheckSame fires only when a set bonus becomes newly active. For example, if both
            // states go from false to true, sameType is 2. If only the name state does, it is 0.
            // For a weapon, a new quality match gives 1.
            oldsameName = false;
            oldsameQuality = false;
            if (robot.isSameName())
            {
                oldsameName = true;
            }
            if (robot.isSameQuality())
            {
                oldsameQuality = true;
            }

            oldFraction = robot.Fraction;

            List<GameObject> aconList = assembleIcon.getAconList();
            int mySelect = assembleIcon.getMySelect();
            Parts parts = PartsToRobot(selectType, mySelect);
            // The dropped slot's icon is redrawn with the part PartsToRobot read from the list at
            // that index.
            assembleIcon.setIcon(aconList[mySelect], parts, parts.level.ToString(), mySelect, "-1",true);
            dragChangeTeachEnd();
            //成就驱动
            Player.Instance.achieveGame.achieveNum.addSameQutityNum();
            AudioManager.PlaySoundOnce("Sound39_huanzhuang");

            if (parts.type != Constant.PartsTYPE.WEAPON)
            {
                if (robot.isSameName() && !oldsameName)
                {
                    if (robot.isSameQuality() && !oldsameQuality)
                    {
                        sameType = 2;
                    }
                    else
                    {
                        sameType = 0;
                    }
                    robotCont.SendMessage("CheckSame", sameType);
                }
            }
            else
            {
                if (robot.isSameQuality() && !oldsameQuality)
                {
                    sameType = 1;
                    robotCont.SendMessage("CheckSame", sameType);
                }
            }
        }
        else if (selectUI == 2)
        {
            List<GameObject> aconList = assembleIcon.getAconList();
            int mySelect = assembleIcon.getMySelect();
            UILabel label;
            // The count label is the last UILabel under entry 0, and the first UILabel under any
            // other entry.
            if (mySelect == 0)
            {
                UILabel[] allLabel = aconList[mySelect].GetComponentsInChildren<UILabel>();
                label = allLabel[allLabel.Length - 1];
            }
            else
            {
                label = aconList[mySelect].GetComponentInChildren<UILabel>();
            }
            colorToRobot(label, selectType, mySelect);
        }
    }

    //把新部件同步到数据库，且改变当前robot数据
    private Parts PartsToRobot(Constant.PartsTYPE type, int num)
    {
        // parts is read before anything changes, so it is the dropped part. Parts.setParts gets
        // the list, the index and the part being replaced, and its result is returned. The stats
        // are sent only after initSelectRobot has recomputed them, so the server gets the values
        // after the swap.
        Parts parts = partsPlayer.getPartsList(type)[num];
        myDefault.SendMessage("ChangeElement", parts);

        Parts oldPart = robot.getParts(type);

        robot.addParts(type, parts);
       Parts newPart = Parts.setParts(partsPlayer.getPartsList(type), num, oldPart);

        robot.initSelectRobot();
        initRobotCont();
        PartsChangeData myData = new PartsChangeData();
        myData.gameId = parts.gameId;
        myData.id = parts.id;
        myData.type = (short)parts.type;
        myData.fraction = robot.Fraction;
        myData.atk = robot.Atk;
        myData.def = robot.Def;
        myData.hp = robot.Hp;
        myData.crit = robot.Crit;
        if (Logic.isUnion == 0)
        {
            PartsMessage.INSTANCE.SendChange(myData);
        }
        else
        {

            UnionMessage.INSTANCE.SendChange(myData);
        }
        if (GameObject.Find("Icon1(Clone)") != null)
        {
            GameObject.Find("Icon1(Clone)").SendMessage("LossPart");
        }

        Player.Instance.taskManage.accumAddLogic(0, 0, type.ToString());//拥有某类型部件0,1
        Player.Instance.taskManage.accumAddLogic(1, 0, null);//心愿单
        Player.Instance.taskManage.currentAddLogic(2, 0, parts.getQualityType().ToString());//安装某种品质类型部件2
        return newPart;
    }

    //修改探索机颜色到数据库，且改变robot数据内容。
    //这个type如果是自定义的，则临时给上。这个type为部件的类型，不是颜色的类型
    private void colorToRobot(UILabel label, Constant.PartsTYPE type, int num)
    {
        // tempSelect is saved so buyLogic can finish the job if a purchase dialog opens. One slot
        // uses 1 of the colour's count, and ALL uses 4, one per non-weapon part.
        tempSelect = num;
        List<ColorRobot> colorList;
        if (Logic.isUnion == 0)
        {
            colorList = Player.Instance.colorList;
        }
        else
        {
            colorList = Player.Instance.myunion.myUnion.colorList;
        }
        if (type != Constant.PartsTYPE.ALL)
        {
            if (colorList[num].num > 0)
            {
                changeColor(colorList, type, num);
                colorList[num].addNum(-1);
                label.text = colorList[num].num.ToString();
                if (Logic.isUnion == 0)
                {
                    PartsMessage.INSTANCE.SendColor((int)type, colorList[num].type);
                }
                else
                {
                    UnionMessage.INSTANCE.SendColor((int)type, colorList[num].type);
                }
                AudioManager.PlaySoundOnce("Sound40_tuzhuang");
            }
            else
            {
                // When the colour has run out, own-data mode picks a dialog type. Type 1 is used
                // when sameColorNum is above zero, and type 0 otherwise. Union mode only shows tip
                // 12.
                if (isUnion == 0)
                {
                    //2013-05-16  补色包 1，补 
                    if (Player.Instance.colorDataManage.sameColorNum > 0)
                    {
                        ColorBuy.type = 1;
                        startColorBuy(type, 1);
                        tempLabel = label;
                        return;
                    }
                    else
                    {
                        ColorBuy.type = 0;
                    }
                    startColorBuy(type, 1);
                }
                else 
                {
                    UITool.addTishiUnion(12);
                }
            }
        }
        else
        {
            if (colorList[num].num >= 4)
            {
                changeColor(colorList, type, num);
                colorList[num].addNum(-4);
                label.text = colorList[num].num.ToString();
                if (Logic.isUnion == 0)
                {
                    PartsMessage.INSTANCE.SendColor((int)type, colorList[num].type);
                }
                else
                {
                    UnionMessage.INSTANCE.SendColor((int)type, colorList[num].type);
                }

                AudioManager.PlaySoundOnce("Sound40_tuzhuang");
            }
            else
            {
                // For ALL, the shortfall is 4 minus the count. For example, a count of 1 with
                // sameColorNum 3 gives 3 + 1 >= 4, so a type 1 dialog asks for 3. With
                // sameColorNum 2 it gives a type 0 dialog priced at 3 * colorPrice.
                if (isUnion == 0)
                {
                    //2013-05-16  补色包 4，补 
                    if (Player.Instance.colorDataManage.sameColorNum + colorList[num].num >= 4)
                    {
                        ColorBuy.type = 1;
                        startColorBuy(type, 4 - colorList[num].num);
                        tempLabel = label;
                        return;
                    }
                    else
                    {
                        ColorBuy.type = 0;
                        startColorBuy(type, 4 - colorList[num].num);
                        tempLabel = label;
                    }
                }
                else
                {
                    UITool.addTishiUnion(12);
                }
            }
        }
    }

    private void changeColor(List<ColorRobot> list, Constant.PartsTYPE type, int num)
    {
        // Writes the colour onto the robot's own Parts objects, so it is kept, unlike the copies
        // clickLogic uses. Each painted part adds to the paint achievement by its quality. The
        // task counter goes up once per call, even for ALL.
        if (type != Constant.PartsTYPE.ALL)
        {
            Parts myPart = robot.getParts(type);
            myPart.colorType = list[num].type;
            myDefault.SendMessage("ChangeElementColor", myPart);

            Player.Instance.achieveGame.achieveNum.addpartsColorNum(myPart.getActorQualityToInt(), 1);//涂装成就
            Player.Instance.taskManage.currentAddLogic(5, 0, null);
        }
        else
        {
            Dictionary<Constant.PartsTYPE, Parts> mymap = robot.getPartsMap();
            foreach (Parts temp in mymap.Values)
            {
                // With ALL, every non-weapon part gets its colour first, and only then is the
                // actor updated part by part.
                if (temp.type != Constant.PartsTYPE.WEAPON)
                {
                    temp.colorType = list[num].type;
                }
            }
            foreach (Parts temp in mymap.Values)
            {
                if (temp.type != Constant.PartsTYPE.WEAPON)
                {
                    myDefault.SendMessage("ChangeElementColor", temp);

                    Player.Instance.achieveGame.achieveNum.addpartsColorNum(temp.getActorQualityToInt(), 1);//涂装成就
                }
            }
            Player.Instance.taskManage.currentAddLogic(5, 0, null);
        }
    }

    public void buyLogic(int urmb)
    {
        List<ColorRobot> colorList;
        if (Logic.isUnion == 0)
        {
            colorList = Player.Instance.colorList;
        }
        else
        {
            colorList = Player.Instance.myunion.myUnion.colorList;
        }
        //2013-05-16 如果是补差价，则不扣钱,直接设置颜色剩余次数为0
        if (ColorBuy.type == 1)
        {
            changeColor(colorList, selectType, tempSelect);
            colorList[tempSelect].num = 0;
            Player.Instance.colorDataManage.sameColorNum -= urmb;
            tempLabel.text = colorList[tempSelect].num.ToString();
            //变色
            PartsMessage.INSTANCE.SendColor((int)selectType, colorList[tempSelect].type);
            myTopMenu.SendMessage("openBuyColor");
            return;
        }

        // A paid purchase happens only when rmb covers urmb, and only own-data mode deducts it.
        // For ALL the count drops by 4, as in the free path, before the colour is applied and the
        // purchase is sent.
        if (Player.Instance.rmb >= urmb)
        {
            if (isUnion == 0)
            {
                Player.Instance.addRmb(-urmb, "PAINT_COST");
            }
            if (selectType == Constant.PartsTYPE.ALL)
            {
                 colorList[tempSelect].addNum(-4);
                    tempLabel.text = colorList[tempSelect].num.ToString();
            }
            changeColor(colorList, selectType, tempSelect);
            myTopMenu.SendMessage("initMoneyNum", 1);
            PartsMessage.INSTANCE.SendColorBuy((int)selectType, colorList[tempSelect].type,urmb);
        }
    }

    public void millClick()
    {
        // Opens the shop, creating it if needed, and sends init.
        OpenMill();
        myMill.SendMessage("init");
    }

    private void startColorBuy(Constant.PartsTYPE type, int num)
    {
        // Created lazily when init did not build it. A type 1 dialog shows the number of uses
        // still missing. Otherwise it shows the price, uses times colorPrice, so 3 missing uses
        // cost 3 * colorPrice. Both slot cases are priced the same way.
        if (myColorBuy == null)
        {
            temp = Resources.Load("UI/prefab/assemble/BuyColor", typeof(GameObject)) as GameObject;
            myColorBuy = (GameObject)NGUITools.AddChild(UI, temp);
            temp = null;
        }
        UITool.OpenUI(myColorBuy);
        myColorBuy.SendMessage("StartDH");
        if (ColorBuy.type == 1)
        {
            myColorBuy.SendMessage("setLabel", num);
            return;
        }
        else
        {

            if (type != Constant.PartsTYPE.ALL)
            {
                myColorBuy.SendMessage("setLabel", num * gamePrice.colorPrice);
            }
            else
            {
                myColorBuy.SendMessage("setLabel", num * gamePrice.colorPrice);
            }
        }
    }

    private void changeCleanClick()
    {
        // Undoes a pending clickLogic preview, if there is one, and clears the flag.
        if (isRe)
        {
            clearClickLogic();
            isRe = false;
        }
    }

    //回退改为播放动画，不直接返回，此方法在动画结束前不调用，动画结束后调用
    public void startFinish(int num)
    {
        // Choosing the current mode does nothing. Otherwise the target mode and slot are saved for
        // changeUI, and selectType is set to NO so the later add* call passes its guard. The open
        // panels are told to play their closing step.
        if (num != selectUI)
        {
            tempSelectUI = num;
            changeCleanClick();

            tempSelectType = selectType;
            selectType = Constant.PartsTYPE.NO;
            if (mySelect != null)
            {
                mySelect.SendMessage("startFinish");
            }
            if (myRobot != null)
            {
                myRobot.SendMessage("startFinish");
            }
            if (myIcon != null)
            {
                myIcon.SendMessage("startFinish");
            }
            // When the UpdateUI panel exists, the method stops right after asking it to close. In
            // that case the evolve and energy panels and dhzd are left untouched.
            if (myUseSelectIcon != null)
            {
                myUseSelectIcon.SendMessage("closeUI");
                return;
            }
            if (myEvolve != null)
            {
                UITool.CloseUI(myEvolve);
            }
            if (myEnergy != null)
            {
                UITool.CloseUI(myEnergy);
            }
            openDhzd();
            // Leaving mode 5 switches at once. Other modes wait with dhzd open until changeUI is
            // called, for example through Update when isReLoad is set.
            if (selectUI == 5)
            {
                changeUI();
            }
        }
    }

    //isReLoad
    public void changeUI()
    {

        // Each mode panel is destroyed and its reference set to null. Without that, the null
        // checks in startFinish and loadIcon would see stale objects. Memory is then freed, by
        // GameTool.GC under GameSetting.LD and by Resources.UnloadUnusedAssets otherwise, before
        // the new mode loads.
        if (dhzd != null)
        {
            UITool.CloseUI(dhzd);
        }
        if (mySelect != null)
        {
            Destroy(mySelect);
            mySelect = null;
        }
        if (myRobot != null)
        {
            Destroy(myRobot);
            myRobot = null;
        }
        if (myIcon != null)
        {
            Destroy(myIcon);
            myIcon = null;
            GameTool.GC();
        }
        if (myUseSelectIcon != null)
        {
            Destroy(myUseSelectIcon);
            myUseSelectIcon = null;
            
        }
        if (myEvolve != null)
        {
            Destroy(myEvolve);
            myEvolve = null;
        }
        if (myEnergy != null)
        {
            Destroy(myEnergy);
            myEnergy = null;
           
        }
        if (GameSetting.LD)
        {
            GameTool.GC();
        }
        else
        {
            Resources.UnloadUnusedAssets();
        }
        setSelectUI(tempSelectUI);
        // The saved slot is reopened. Any value other than HEAD, BODY, ARM or LEG, including
        // WEAPON, ALL and NO, goes to addWeapon. Modes 3 and 5 have no icon strip here, so they
        // only restore rotation and selectType.
        if (selectUI != 3 && selectUI != 5)
        {
            if (tempSelectType == Constant.PartsTYPE.HEAD)
            {
                addHead();
            }
            else if (tempSelectType == Constant.PartsTYPE.BODY)
            {
                addBody();
            }
            else if (tempSelectType == Constant.PartsTYPE.ARM)
            {
                addArm();
            }
            else if (tempSelectType == Constant.PartsTYPE.LEG)
            {
                addLeg();
            }
            else
            {
                addWeapon();
            }
        }
        else
        {
            myDefault.transform.localRotation = Quaternion.identity;
            selectType = tempSelectType;
        }
    }

    public void showMaxCount()
    {
        // Needs the Select panel, so it only works in modes that build one.
        mySelect.SendMessage("initLabel");
    }

    public int getSelectUI()
    {
        return selectUI;
    }

    public void ShowQualityCont(string name)
    {
        // Maps the name to a slot. It returns without opening anything when the slot is null or
        // its id is -1.
        Parts parts = new Parts();
        switch (name)
        {
            case "head":
                parts = robot.getParts(Constant.PartsTYPE.HEAD);
                break;
            case "body":
                parts = robot.getParts(Constant.PartsTYPE.BODY);
                break;
	    case "arm":
                parts = robot.getParts(Constant.PartsTYPE.ARM);
                break;
            case "leg":
                parts = robot.getParts(Constant.PartsTYPE.LEG);
                break;
            case "weapon":
                parts = robot.getParts(Constant.PartsTYPE.WEAPON);
                break;
            default:
                break;
        }
        if (parts==null|| parts.id == -1)
        {
            return;
        }

        OpenTIconCont();
        tIconCont.GetComponent<IconCont>().initPartsCont(parts);
        tIconCont.GetComponent<IconCont>().startDh();
    }
    //展示我的部件信息
    public void ShowMyPart(Parts part)
    {
        // Opens the same detail panel as ShowQualityCont, for any given part, with no empty check.
        OpenTIconCont();
        tIconCont.GetComponent<IconCont>().initPartsCont(part);
        tIconCont.GetComponent<IconCont>().startDh();
    }

    public void OpenSameNameShow()
    {
        // Created lazily when init did not build it, and sent init every time it opens.
        if (mySameNameShow == null)
        {
            temp = Resources.Load("UI/prefab/assemble/SameName", typeof(GameObject)) as GameObject;
            mySameNameShow = (GameObject)NGUITools.AddChild(UI, temp);
            temp = null;
        }
        UITool.OpenUI(mySameNameShow);
        mySameNameShow.SendMessage("init");
    }

    public void openMoodUI()
    {

    }

    public void closeMoodUI()
    {

    }

    public void closeMoodUIClick()
    {

        CloseManager.DoTuchClose();
        closeMoodUI();
    }

    public void OpenBuyColor()
    {
        //判断是否拥有彩色包的限时商品，没有则提示
        if(IsHaveColorPackage())
        {
            //用调色盘的水壶标签页打开mall
            Mill.MillIndex = 1;
            OpenMill();
            myMill.SendMessage("init");
            myMill.SendMessage("SetPackageShop");
        }else 
        {
            if(TipsLogic.getTipsLogic() != null)
            {
                TipsLogic.getTipsLogic().addTips(Localization.instance.Get("nohavecolorpackage"));
                return;
            }
        }
    }

    /// <summary>
    /// True as soon as any entry in goodsList has type 15. It is false when none does or the list
    /// is empty.
    /// </summary>
    private bool IsHaveColorPackage()
    {
        foreach(GoodsData goods in Player.Instance.goodsList.Values)
        {
            if(goods.type == 15)
            {
                return true;
            }
        }
        return false;
    }

    public void ShowBuyEvolveShop()
    {
        // Opens myMill without creating it, so the shop must already exist, either from init under
        // UILD or from an earlier OpenMill.
        Mill.MillIndex = 3;//搜藏超市默认列表界面
        UITool.OpenUI(myMill);
        myMill.SendMessage("SetGoldShop");
    }

    public void ShowBuyMoodShop()
    {
        Mill.MillIndex = 3;//搜藏超市默认列表界面
        UITool.OpenUI(myMill);
        myMill.SendMessage("SetGoldShop");
    }

    //快速打开升级动画
    public void quickOpenMyUpdateLevel()
    {
        // Any existing level-up panel is destroyed and rebuilt, so init and initCloseManager run
        // on a fresh instance. isUp is set to true so showIcon also restores myUseSelectIcon.
        if (updateTishi != null)
        {
            Destroy(updateTishi);
            updateTishi = null;
        }
        openMyUpdateLevel();
        UpdateLevel.isUp = true;
        updateTishi.SendMessage("init");
        updateTishi.SendMessage("initCloseManager");
    }

    public void showLossUI()
    {
        // Forwarded to the Select panel, so it needs a mode that built one.
        mySelect.SendMessage("showLoss");
    }

    public void closeLossUI()
    {
        mySelect.SendMessage("closeLoss");
    }
}
