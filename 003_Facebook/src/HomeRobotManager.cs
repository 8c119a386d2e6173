/*
 * Builds and drives the 3D robot lineup on the home scene, either for the local player's home
 * (TYPE_HOME) or for another player's robots. Start prepares platforms, hint objects and
 * empty-slot markers through initUI. Update then waits until the static robotList is set and
 * creates one actor per robot at the matching robotPosion slot. After that, each frame it pins
 * slot transforms, turns finished clips back into stand poses and plays any pending rise.
 * robotAnim, robotObjectList, taiList and the cue lists are all read by slot index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HomeRobotManager : MonoBehaviour
{
    /// <summary>
    /// Robots to display, one per slot; Update does nothing until another script assigns it, and
    /// its count decides which slots get actors and which are hidden.
    /// </summary>
    public static System.Collections.Generic.List<Robot> robotList;
    //玩家预制
    public GameObject camero;

    public GameObject drawCamero;

    private GameObject bj;

    public GameObject light;

    //机器人站位
    public Transform[] robotPosion;

    public GameObject playerPrefab;

    /// <summary>
    /// Read only in Start: a value of 2 dims the light to 0.25 intensity, any other value gives
    /// 0.4.
    /// </summary>
    public static byte screenTime = 0;

    /// <summary>
    /// Set by other scripts to request a wear refresh; once robots exist, Update runs initAllWear
    /// and clears the flag, so each request is handled once.
    /// </summary>
    public static bool updateWear = false;

    public GameObject[] ui;

    /// <summary>
    /// Slot objects indexed like robotPosion; tweens, teaching steps and collider toggles reach a
    /// slot through this list, and ChaneRobot swaps its entries.
    /// </summary>
    public List<GameObject> robotObjectList = new List<GameObject>();

    public GameObject[] handDhList;

    /// <summary>
    /// Parents for empty-slot markers; positions from the robot count up to this list's count get a
    /// marker and an opened lock overlay.
    /// </summary>
    public System.Collections.Generic.List<UnityEngine.GameObject> vacancyPosion;

    /// <summary>
    /// The two 3D hand pointers built in initUI; clickTeachStart shows one by index and
    /// clickTeachEnd hides both.
    /// </summary>
    private List<GameObject> handList = new List<GameObject>();

    /// <summary>
    /// Becomes true once actors are being created; from then on Update takes the per-frame branch
    /// and never creates actors again.
    /// </summary>
    private bool robotCreated = false;

    /// <summary>
    /// Uniform scale given to the hand pointers and to every fraction cue in initUI.
    /// </summary>
    private Vector3 v = new Vector3(0.003125f, 0.003125f, 0.003125f);

    public List<GameObject> taiList;

    public List<GameObject> fractionCueList;

    //显示和时间光环
    public List<GameObject> showDhList;

    private List<GameObject> timeCueList = new List<GameObject>();

    private List<GameObject> wearCueList = new List<GameObject>();

    private List<GameObject> vacancyList = new List<GameObject>();

    private List<AnimPlayer> robotAnim = new List<AnimPlayer>();

    private Vector3 vScale = new Vector3(1.2f, 1.2f, 1.2f);

    private Vector3 vp = new Vector3(0f, 0f, 0f);

    private Vector3 va = new Vector3(0f, 180f, 0f);

    /// <summary>
    /// Local rotation forced onto every slot object each frame, a half turn about Y.
    /// </summary>
    private Vector3 sv = new Vector3(0f, 180f, 0f);

    //锁住的仓位
    public List<GameObject> vTai = new List<GameObject>();

    //上升机器位置
    private GameObject myHome;

    /// <summary>
    /// Slot that rises on entry; initUpDH sets it from the selected robot's id and upRobotDH
    /// consumes it once.
    /// </summary>
    private int dhPosNum = 0;

    private RepairManager repairManager;

    /// <summary>
    /// Static switch between the player's own home and viewing another player, so it must be set
    /// before Start runs.
    /// </summary>
    static public int type = Constant.TYPE_HOME;

    //新机器人出现
    private GameObject myTemp;

    /// <summary>
    /// Makes sure the entry animation is started only once while the start screen is not yet ready.
    /// </summary>
    private bool isStart = false;

    /// <summary>
    /// True between UpRobotTeacherEvent and UpRobotTeacherEventEnd; while set, showAgoRobot leaves
    /// slots alone and the end call is accepted.
    /// </summary>
    private bool isEvent;

    /// <summary>
    /// Slot unlocked by the current teaching event, read again by UpRobotTeacherEventEnd.
    /// </summary>
    private int rNum;

    //拖动新机器提示
    public GameObject dragHand;

    //暗屏的时候
    private bool isClose;

    private void Start()
    {
        this.bj = GameObject.Find("3D_ZhuCheng");

        this.isEvent = false;

        // Only the own home has a repair manager and a myHome object, and many later methods send
        // messages to myHome, so they depend on these lookups.
        if (HomeRobotManager.type == Constant.TYPE_HOME)
        {
            this.repairManager = GameObject.Find("repairMan").GetComponent<RepairManager>();
            this.myHome = GameObject.Find("myHome");
        }

        // initUI has to run before the teaching selection below, because openTishi and
        // clickTeachEnd use the cue lists and hand pointers it builds.
        this.initUI();

        // When a rise is pending, this sinks the selected robot's slot so that upRobotDH can later
        // tween it up.
        this.initUpDH(Player.Instance.robotPlayer.selectRobot);
        if (HomeRobotManager.type == Constant.TYPE_HOME)
        {
            myHome.SendMessage("repairStart");
        }
        //进入开启教学不需要load资源 第一个机器已经选中
        if (TeacherData.isSelectOneRobot())
        {

            // Selects slot 0 directly, which opens its hints and ends any click-teaching step.
            selelctRobotHome3D(0);
        }

        if (HomeRobotManager.screenTime == 2)
        {
            this.light.GetComponent<Light>().intensity = 0.25f;
        }
        else
        {
            this.light.GetComponent<Light>().intensity = 0.4f;
        }
    }

    //====================TAI
    private void initTai()
    {
        //初始化界面
        for (int i = 0; i < robotPosion.Length; i++)
        {
            // In home mode each platform is initialised with its slot index; when viewing another
            // player, otherInit is used with no index.
            if (HomeRobotManager.type == Constant.TYPE_HOME)
            {
                taiList[i].GetComponent<TaiLogic>().myInit(i, HomeRobotManager.type);
            }
            else
            {
                taiList[i].GetComponent<TaiLogic>().otherInit();
            }
        }

        // All lock overlays start hidden, and only home mode reopens those for empty slots.
        for (int i = 0; i < vTai.Count; i++)
        {
            UITool.CloseUI(vTai[i]);
        }

        //查看哪个解锁

        if (HomeRobotManager.type == Constant.TYPE_HOME)
        {

            List<Robot> robotlist = Player.Instance.robotPlayer.robotlist;
            // Example: with 2 robots and 4 vacancy positions, overlays vTai[2] and vTai[3] are
            // opened; with more robots than positions nothing opens.
            if (robotlist.Count <= this.vacancyPosion.Count)
            {
                for (int i = robotlist.Count; i < this.vacancyPosion.Count; i++)
                {
                    UITool.OpenUI(vTai[i]);
                }
            }

        }
    }

    /// <summary>
    /// Asks the first three platforms to refresh their wear display, skipping positions under
    /// repair and inactive platforms; the count of three is fixed and does not follow robotList.
    /// </summary>
    public void initAllWear()
    {
        for (int i = 0; i < 3; i++)
        {
            if (!Player.Instance.warPostionPlayer.list[i].isRepair)
            {
                if (NGUITools.GetActive(taiList[i]))
                {
                    taiList[i].SendMessage("initWear");
                }
            }
        }
    }

    public void startMoneyDh(int i)
    {
    }

    //=================UI
    public void initUI()
    {
        // Platforms and lock overlays are set first, in both modes.
        initTai();


        if (HomeRobotManager.type == Constant.TYPE_HOME)
        {
            this.myTemp = Resources.Load("UI/prefab/teach/hand3D", typeof(GameObject)) as GameObject;
            // Two hand pointers are created, scaled by v and hidden until clickTeachStart shows
            // one.
            for (int i = 0; i < 2; i++)
            {
                GameObject go = NGUITools.AddChild(handDhList[i], this.myTemp);
                go.transform.localScale = new Vector3(0.003125f, 0.003125f, 0.003125f);
                this.handList.Add(go);

                UITool.CloseUI(go);
            }
            myTemp = null;
            //初始化 空仓位
            List<Robot> robotlist = Player.Instance.robotPlayer.robotlist;
            // Each empty slot gets a marker whose LockLogic receives that slot's index; when the
            // counts are equal, no marker prefab is loaded.
            if (robotlist.Count < this.vacancyPosion.Count)
            {
                myTemp = Resources.Load("UI/prefab/home/jiqirenzhanwei", typeof(GameObject)) as GameObject;
                for (int i = robotlist.Count; i < this.vacancyPosion.Count; i++)
                {
                    GameObject go = NGUITools.AddChild(this.vacancyPosion[i], myTemp);
                    go.GetComponent<LockLogic>().lockId = i;
                    this.vacancyList.Add(go);
                }
                this.myTemp = null;
            }
            myTemp = null;

            //时间开关
            this.timeCueList = myHome.GetComponent<Home>().timeCueList;
            //故障开关
            this.wearCueList = myHome.GetComponent<Home>().wearCueList;

            // The time and wear cue lists above come from the Home component rather than being
            // owned here; the fraction cues, counted by ui.Length, are shrunk and hidden until a
            // robot is selected.
            for (int i = 0; i < this.ui.Length; i++)
            {
                this.fractionCueList[i].transform.localScale = this.v;
                UITool.CloseUI(fractionCueList[i]);
            }
        }
        //别人的机器人适配
        else
        {
            //限制移动 灰色动效
            for (int i = 0; i < this.robotPosion.Length; i++)
            {
                // Another player's robots cannot be dragged: both the slot's drop surface and its
                // child drag item are disabled.
                DragDropSurface3D ddl = this.robotPosion[i].gameObject.GetComponent<DragDropSurface3D>();
                ddl.enabled = false;
                DragDropItem3D ddl2 = this.robotPosion[i].gameObject.GetComponentInChildren<DragDropItem3D>();
                ddl2.enabled = false;
            }

            //隐藏ui info（没有灰色动效）-------------------------
            for (int i = 0; i < this.ui.Length; i++)
            {
                this.fractionCueList[i].transform.localScale = this.v; //80%
                // Fraction cues are hidden only for TYPE_OTHER; any other non-home type leaves
                // them as they were.
                if (HomeRobotManager.type == Constant.TYPE_OTHER)
                {
                    UITool.CloseUI(fractionCueList[i]);//0就不关闭
                }
            }
            // Only the first three robots get a visible fraction cue filled with that robot's
            // data.
            for (int i = 0; i < robotList.Count; i++)
            {
                if (i < 3)
                {
                    UITool.OpenUI(fractionCueList[i]);
                    fractionCueList[i].SendMessage("initRobotFraction", robotList[i]);
                }
            }

        }
    }
    private void Update()
    {
        // Scale and rotation are reset every frame, so any other change to these on slot objects
        // is overwritten.
        for (int i = 0; i < robotObjectList.Count; i++)
        {
            robotObjectList[i].transform.localScale = Vector3.one;
            robotObjectList[i].transform.localEulerAngles = sv;
        }

        if (robotCreated)
        {
            // Until the start screen reports ready, only the entry animation (of Home or
            // OtherPlayer) is started, and only once; after that, finished clips are resolved and
            // any pending rise plays.
            if (!UITool.isScreenStartOk)
            {
                //外部播主场正在上升提示框
                if (HomeRobotManager.type == Constant.TYPE_HOME)
                {
                    if (!isStart)
                    {
                        myHome.GetComponent<Home>().startBj.startDH();
                        isStart = true;
                    }
                }
                else
                {
                    if (!isStart)
                    {
                        myHome = GameObject.Find("OtherPlayer");
                        myHome.GetComponent<OtherPlayer>().startBj.startDH();
                        isStart = true;
                    }
                }
            }
            else
            {
                robotAnimyRepairOver();
                upRobotDH();
            }

            if (HomeRobotManager.updateWear)
            {
                this.initAllWear();
                HomeRobotManager.updateWear = false;
            }

            // Returning here keeps the creation branch below from running again.
            return;
        }
        if (robotList == null) return;

        // With a pending rise, all actors are built in one frame with CreateActor; otherwise the
        // coroutine builds one per frame. creatRobot1 sets robotCreated before its first yield, so
        // only one coroutine is ever started.
        if (Home.isrobotUP)
        {
            creatRobot();
        }
        else
        {
            StartCoroutine(creatRobot1());
        }
    }
    //================主逻辑=================
    //创建机器人
    public void creatRobot()
    {
        // Each actor is parented under the child named gameObject plus its index, takes the slot's
        // rotation and plays its robot's stand clip; robotAnim is filled in robotList order, so
        // entry i belongs to slot i.
        for (int i = 0; i < robotList.Count; i++)
        {
            GameObject go = (GameObject)GameObject.Instantiate(playerPrefab);
            go.transform.parent = robotPosion[i].FindChild("gameObject" + i);
            go.name = "robot" + i;
            go.transform.localPosition = Vector3.zero;
            go.transform.rotation = robotPosion[i].rotation;
            go.transform.localScale = Vector3.one;
            go.SendMessage("CreateActor", robotList[i]);
            AnimPlayer animPlayer = go.GetComponent<AnimPlayer>();
            robotAnim.Add(animPlayer);
            string standName = UITool.getStandName(robotList[i]);
            animPlayer.PlayAnim(standName);
            this.showAgoRobot(i);
        }
        // Slots beyond the robot count are hidden; for example, 3 robots in 5 slots hides slots 3
        // and 4.
        for (int i = robotList.Count; i < robotPosion.Length; i++)
        {
            UITool.CloseUI(robotPosion[i].gameObject);
        }

        this.robotCreated = true;
    }
    /// <summary>
    /// Hides unused slots and applies teaching visibility before any actor exists, then creates
    /// actors through CreateActor1; another player's robots play their weapon stand clip instead of
    /// the normal one.
    /// </summary>
    public IEnumerator creatRobot1()
    {
        robotCreated = true;
        for (int i = robotList.Count; i < robotPosion.Length; i++)
        {
            UITool.CloseUI(robotPosion[i].gameObject);
        }
        for (int i = 0; i < robotList.Count; i++)
        {
            this.showAgoRobot(i);
        }
        for (int i = 0; i < robotList.Count; i++)
        {
            GameObject go = (GameObject)GameObject.Instantiate(playerPrefab);
            go.transform.parent = robotPosion[i].FindChild("gameObject" + i);
            go.name = "robot" + i;
            go.transform.localPosition = Vector3.zero;
            go.transform.rotation = robotPosion[i].rotation;
            go.transform.localScale = Vector3.one;
            go.SendMessage("CreateActor1", robotList[i]);
            AnimPlayer animPlayer = go.GetComponent<AnimPlayer>();
            robotAnim.Add(animPlayer);
            string standName;
            if (type == Constant.TYPE_OTHER)
            {
                standName = UITool.getWeaponStandName(robotList[i]);
            }
            else
            {
                standName = UITool.getStandName(robotList[i]);
            }
            animPlayer.PlayAnim(standName);
            // Waiting a frame after each actor spreads the creation cost over several frames.
            yield return null;
        }
    }
    //====新手引导
    public void showAgoRobot(int i)
    {
        // During teaching in home mode, each slot from index 1 that has not been revealed is sunk
        // to y -3.8 and its collider shrunk to zero so it cannot be clicked; the original size is
        // kept in boxsize. Slot 0 and open events are left alone.
        if (TeachManage.isTeachStart && i >= 1 && HomeRobotManager.type == Constant.TYPE_HOME && !this.isEvent)
        {
            if (!TeacherData.isShowRobot(i))
            {
                Vector3 v = robotPosion[i].transform.localPosition;
                BoxCollider bc = robotPosion[i].GetComponent<BoxCollider>();
                this.boxsize = bc.size;
                bc.size = Vector3.zero;
                robotObjectList[i].transform.localPosition = new Vector3(0, -3.8f, 0);
            }
        }
    }

    /// <summary>
    /// Collider size saved by showAgoRobot; a zero x means nothing was shrunk, so
    /// UpRobotTeacherEvent leaves the collider unchanged.
    /// </summary>
    Vector3 boxsize = Vector3.zero;
    //解锁机器人
    public void UpRobotTeacherEvent(int i)
    {
        // Restores the collider, raises slot i over 1.8 seconds, shows its highlight and marks the
        // event open; UpRobotTeacherEventEnd must follow to finish the reveal.
        if (this.boxsize.x != 0)
        {
            BoxCollider bc = robotPosion[i].GetComponent<BoxCollider>();
            bc.size = this.boxsize; //恢复
        }
        GameObject homeLogic = myHome.GetComponent<Home>().homeLogic;
        homeLogic.SendMessage("openDhzd");
        this.rNum = i;
        upDH(i, 1.8f);
        UITool.OpenUI(showDhList[i]);
        this.isEvent = true;
        AudioManager.PlaySoundOnce("Sound106_caoweikaiqiguang");//音效
    }
    //看完述说，解锁结束
    public void UpRobotTeacherEventEnd()//看完
    {
        // Ignored unless an event is open, so repeated calls act once; the newshow clip it plays
        // is turned back into a stand pose by robotAnimyRepairOver.
        if (this.isEvent)
        {
            this.isEvent = false;
            GameObject homeLogic = myHome.GetComponent<Home>().homeLogic;
            this.showDhList[this.rNum].SendMessage("openTx");
            robotAnim[this.rNum].PlayAnim("newshow");
            myHome.SendMessage("openNewRobotCont");  //告诉老大继续///-他看不到新出来的机器人---的隐藏，但是机器人staus要更新
            taiList[this.rNum].SendMessage("closP1");
        }
    }
    public void closeShowTx()//关闭框框
    {
        for (int i = 0; i < showDhList.Count; i++)
        {
            UITool.CloseUI(showDhList[i]);
        }
    }
    /// <summary>
    /// Shows hand pointer i; for i equal to 1 it also disables slot 0's collider and pauses camera
    /// movement until clickTeachEnd restores both.
    /// </summary>
    public void clickTeachStart(int i)//开始检测你的点击
    {
        UITool.OpenUI(handList[i]);
        if (i == 1)
        {
            BoxCollider bc = robotObjectList[0].GetComponent<BoxCollider>();
            bc.enabled = false;

            myHome.SendMessage("CloseUICamero"); //临时关闭移动视角
        }
        TeacherData.isTeachClick = true;
    }
    public void clickTeachEnd()//结束检测你的点击
    {
        // Runs only while a click step is active: it hides the pointers, re-enables slot 0's
        // collider, resumes the camera and tells the teaching manager the step is done.
        if (TeacherData.isTeachClick)
        {
            TeacherData.isTeachClick = false;
            for (int i = 0; i < this.handList.Count; i++)
            {
                UITool.CloseUI(this.handList[i]);
            }
            BoxCollider bc = robotObjectList[0].GetComponent<BoxCollider>();
            bc.enabled = true;

            myHome.SendMessage("openUICamero"); //恢复视角
            Player.Instance.teachManage.selet3DTeachEnd();
        }
    }
    //拖动start 和 end
    public void dragTeachStart()
    {
        // Blocks slot 0's collider and camera movement while the drag hint is shown; dragTeachEnd
        // lifts both.
        UITool.OpenUI(this.dragHand);
        BoxCollider bc = robotObjectList[0].GetComponent<BoxCollider>();
        bc.enabled = false;
        TeacherData.isTeachDrag = true;
        myHome.SendMessage("CloseUICamero"); //临时关闭移动视角
    }

    public void dragTeachEnd()
    {
        if (TeacherData.isTeachDrag)
        {
            UITool.CloseUI(this.dragHand);
            // ChaneRobot swaps robotObjectList entries, so when the drag moved slot 0's robot to
            // slot 1, the object disabled in dragTeachStart is now at index 1.
            BoxCollider bc = robotObjectList[1].GetComponent<BoxCollider>();
            bc.enabled = true;
            TeacherData.isTeachDrag = false;
            myHome.SendMessage("openUICamero"); //恢复视角
            Player.Instance.teachManage.dragTeachEnd();
        }
    }



    /// <summary>
    /// The robot comes from slot num, but its animator is looked up by the robot's id; a null click
    /// name means no reaction. Clips named like Spear_DianJi are returned to stand poses by
    /// robotAnimyRepairOver when they end.
    /// </summary>
    public void clickAnimation(int num)//点击动作
    {
        Robot r = robotList[num];
        string clickName = UITool.getClickName(r, robotAnim[r.id].getName());
        if (clickName != null)
        {
            robotAnim[r.id].PlayAnim(clickName);
        }
    }


    //这几个方法为占位主场景的方法
    public void close()
    {
        //暗场景特殊处理
        if (PartSkinLoader.instance.AllPartsLoaded)
        {
            // When all part skins are loaded, only this object and the scene root are hidden and
            // isClose records that; otherwise the cameras, scene and light are hidden one by one,
            // and open later undoes whichever form was used.
            this.isClose = true;
            UITool.CloseUI(this.gameObject);
            UITool.CloseUI(bj);
        }
        else
        {
            this.isClose = false;
            UITool.CloseUI(camero); //关闭相机预制
            UITool.CloseUI(drawCamero);
            UITool.CloseUI(bj); //关闭场景
            UITool.CloseUI(light);
        }
    }
    /// <summary>
    /// Same as the not-loaded branch of close; clearing isClose makes open reactivate the cameras,
    /// scene and light.
    /// </summary>
    public void closeCamero()
    {
        this.isClose = false;
        UITool.CloseUI(camero); //关闭相机预制
        UITool.CloseUI(drawCamero);
        UITool.CloseUI(bj); //关闭场景
        UITool.CloseUI(light);
    }
    public void myOpen()
    {
        for (int i = 0; i < robotAnim.Count; i++)
        {
            this.robotAnim[i].PlayerCurrentAnim();
        }
    }
    /// <summary>
    /// Reopens what the last close hid and resumes each actor's current clip in the isClose case,
    /// then resets the camera angle and refreshes wear displays.
    /// </summary>
    public void open()
    {
        if (this.isClose)
        {
            UITool.OpenUI(camero);
            UITool.OpenUI(bj);
            for (int i = 0; i < robotAnim.Count; i++)
            {
                this.robotAnim[i].PlayerCurrentAnim();
            }
        }
        else
        {
            UITool.OpenUI(camero);//打开相机预制
            UITool.OpenUI(this.drawCamero);
            UITool.OpenUI(bj);//打开场景
            UITool.OpenUI(light);

        }
        camero.transform.localEulerAngles = cameroV;
        this.initAllWear();
    }

    /// <summary>
    /// Camera local angles applied on every open; static, so it is shared by all instances.
    /// </summary>
    static public Vector3 cameroV = new Vector3(2.36f, 179.66f, 0);
    //===============场景的关联逻辑=======================
    //=======上升机器人
    public void upRobotDH()
    {
        // Clears the shared Home.isrobotUP flag first, so the 1.3-second rise of slot dhPosNum
        // plays once.
        if (Home.isrobotUP)
        {
            Home.isrobotUP = false;
            upDH(dhPosNum, 1.3f);
        }
    }
    /// <summary>
    /// The first TweenPosition on a slot object is used here for lowering and the second by upDH
    /// for raising, so the order of these components on the object matters.
    /// </summary>
    public void downDH(int num)//下降状态
    {
        taiList[num].SendMessage("openP1");
        TweenPosition[] tw = robotObjectList[num].GetComponents<TweenPosition>();
        TweenPosition.MyStart(tw[0], -1);
        AudioManager.PlaySoundOnce("Sound31_shengjiangtaidakai");
    }

    public void upDH(int num, float myTime)//上升状态
    {
        taiList[num].SendMessage("openP1");
        TweenPosition[] tw = robotObjectList[num].GetComponents<TweenPosition>();
        TweenPosition.MyStart(tw[1], myTime);
        AudioManager.PlaySoundOnce("Sound31_shengjiangtaidakai");
    }
    /// <summary>
    /// Records which slot rises and sinks it to y -3.8, the same hidden height showAgoRobot uses;
    /// the slot is chosen by the robot's id, which is used as a slot index.
    /// </summary>
    public void initUpDH(Robot r)
    {
        if (Home.isrobotUP)
        {
            this.dhPosNum = r.id;
            //初始化 坐标 在主场景
            robotObjectList[dhPosNum].transform.localPosition = new Vector3(0, -3.8f, 0);
        }
    }

    /// <summary>
    /// Looks up the animator by r.id, again using the id as a slot index.
    /// </summary>
    public void robotAnimy(Robot r)//机器人开心动作
    {
        string standName = UITool.getStandName(r);
        this.robotAnim[r.id].PlayAnim(standName);
    }
    public void robotAnimyDragDown(int num)//落地时候
    {
        string standName = UITool.getStandName(robotList[num]);
        this.robotAnim[num].PlayAnim(standName);
    }

    //repair完成后回归定义状态
    public void robotAnimyRepairOver()
    {
        List<WarPostion> list = Player.Instance.warPostionPlayer.list;
        for (int i = 0; i < robotAnim.Count; i++)
        {
            // Runs every frame after start-up. A Tired1 clip is replaced by the stand pose once
            // the robot's war position, found by robot id, is in a state other than NOWAR; a
            // finished Fixover also stops the shengji effect that fixOverDH started.
            if (robotAnim[i].isName("Tired1") && list[robotList[i].id].getRobotState() != Constant.RobotState.NOWAR)//动作没结束前且选中了
            {
                string standName = UITool.getStandName(robotList[i]);
                this.robotAnim[i].PlayAnim(standName);
            }
            else if (this.robotAnim[i].isNameAndOver("Fixover"))
            {
                robotAnimy(robotList[i]);
                robotAnim[i].StopEffect("shengji");
            }
            else if (this.robotAnim[i].isNameAndOver("Spear_DianJi"))
            {
                // Each weapon click clip, once over, goes through robotAnimy and then plays that
                // weapon's stand clip on slot i, so the weapon stand is the last clip started.
                robotAnimy(robotList[i]);
                this.robotAnim[i].PlayAnim("Spear_Stand");
            }
            else if (this.robotAnim[i].isNameAndOver("Shield_DianJi"))
            {
                robotAnimy(robotList[i]);
                this.robotAnim[i].PlayAnim("Shield_Stand");
            }
            else if (this.robotAnim[i].isNameAndOver("Heavy_DianJi"))
            {
                robotAnimy(robotList[i]);
                this.robotAnim[i].PlayAnim("Heavy_Stand");
            }
            else if (this.robotAnim[i].isNameAndOver("Double_DianJi"))
            {
                robotAnimy(robotList[i]);
                this.robotAnim[i].PlayAnim("Double_Stand");
            }
            else if (this.robotAnim[i].isNameAndOver("Gun_DianJi"))
            {
                robotAnimy(robotList[i]);
                this.robotAnim[i].PlayAnim("Gun_Stand");
            }
            else if (this.robotAnim[i].isNameAndOver("newshow"))
            {
                string standName = UITool.getStandName(robotList[i]);
                this.robotAnim[i].PlayAnim(standName);
            }
        }
    }

    //DH完成了
    public void fixOverDH(int i)
    {
        // Starts the Fixover clip together with the shengji effect; robotAnimyRepairOver ends both
        // when the clip finishes.
        string name = "Fixover";
        this.robotAnim[i].PlayAnim(name);
        robotAnim[i].PlayEffect("shengji");
    }
    //拖动响应事件
    public void robotAnimyDrag(int num)//拖动时候
    {
        robotList[num].isDragAnimy = true;
        string standName = UITool.getStandName(robotList[num]);
        this.robotAnim[num].PlayAnim(standName);
    }
    //交换
    public void ChaneRobot(int myfrom, int myTo)
    {
        //动画交换
        AnimPlayer animBack = this.robotAnim[myTo];
        // Only animator and slot-object entries change places; each stand clip below is chosen
        // from whichever robot robotList holds at that index when this runs.
        this.robotAnim[myTo] = this.robotAnim[myfrom];
        this.robotAnim[myfrom] = animBack;

        GameObject scale = this.robotObjectList[myTo];
        this.robotObjectList[myTo] = this.robotObjectList[myfrom];
        this.robotObjectList[myfrom] = scale;

        //先设置源动画
        string oldName = UITool.getStandName(robotList[myfrom]);
        this.robotAnim[myfrom].PlayAnim(oldName);
        //设置目标动画
        string playerName2 = UITool.getStandName(robotList[myTo]);
        this.robotAnim[myTo].PlayAnim(playerName2);

        // Home is told to show the drop icon for the destination slot.
        myHome.SendMessage("showDownIcon", myTo);
        //播放音效
        AudioManager.PlaySoundOnce("Sound15_luodi");
    }
    //============================

    public void selelctRobotHome3D(int num)
    {
        // Only the own home reacts: it shows the drop icon, opens slot num's hints and closes any
        // click-teaching step.
        if (HomeRobotManager.type == Constant.TYPE_HOME)
        {
            this.myHome.SendMessage("showDownIcon", num);
            openTishi(num);
            this.clickTeachEnd();
        }
        else if (HomeRobotManager.type == Constant.TYPE_OTHER)
        {
            //暂时不用
        }
    }
    public void hireMoneyClick(int num)
    {
        if (HomeRobotManager.type == Constant.TYPE_HOME)
        {
            this.myHome.SendMessage("hireMoneyClick", num);
        }
    }
    /// <summary>
    /// Hides the time and wear cues for indices below timeCueList's count, along with the platform
    /// wear labels, and hides every fraction cue.
    /// </summary>
    public void closeTishi()//锁补住
    {
        for (int i = 0; i < fractionCueList.Count; i++)
        {
            if (i < timeCueList.Count)
            {
                //关闭修复时间
                UITool.CloseUI(timeCueList[i]);
                //关闭故障提示
                UITool.CloseUI(wearCueList[i]);

                if (NGUITools.GetActive(taiList[i]))
                {
                    taiList[i].SendMessage("closeWearLabel");
                }
            }
            //关闭等级
            UITool.CloseUI(fractionCueList[i]);
        }
    }
    /// <summary>
    /// Used while the panel is shown, this switches platform num to its wear display; closeWear
    /// below switches it to the time display.
    /// </summary>
    public void closeTime(int num)//当是panlel的时候
    {
        this.taiList[num].SendMessage("openWear");
    }
    public void closeWear(int num)//当是time的时候
    {
        this.taiList[num].SendMessage("openTime");
    }

    /// <summary>
    /// Clears all hints first. For slots 0 to 2 it then shows the repair timer if the robot's war
    /// position is under repair, or else the warning cue if its state is not NOWAR. Finally it
    /// shows the fraction cue and moves this slot. For example, num 4 skips the timer and the
    /// warning.
    /// </summary>
    public void openTishi(int num)
    {
        Robot r = Player.Instance.robotPlayer.robotlist[num];
        List<WarPostion> wpList = Player.Instance.warPostionPlayer.list;
        for (int i = 0; i < fractionCueList.Count; i++)
        {
            if (i < timeCueList.Count)
            {
                //关闭修复时间
                UITool.CloseUI(timeCueList[i]);
                //关闭故障提示
                UITool.CloseUI(wearCueList[i]);

                if (NGUITools.GetActive(taiList[i]))
                {
                    taiList[i].SendMessage("closeWearLabel");
                }
            }
            //关闭等级
            UITool.CloseUI(fractionCueList[i]);
        }
        // The robot is read from Player's robotlist at num and its war position by its id, while
        // the fraction data below comes from the static robotList at num.
        if (num < 3)
        {
            if (wpList[r.id].isRepair)//损坏了
            {
                //打开修复时间框
                UITool.OpenUI(timeCueList[num]);
            }
            else if (wpList[r.id].getRobotState() != Constant.RobotState.NOWAR)
            {
                //打开警告框
                UITool.OpenUI(wearCueList[num]);
            }
        }

        UITool.OpenUI(fractionCueList[num]);//打开等级
        this.fractionCueList[num].SendMessage("initRobotFraction", robotList[num]);

        openShowBlack(num);
    }

    /// <summary>
    /// Starts the countdown only when openTishi has made that timer visible.
    /// </summary>
    public void openTimeDH(int num)
    {
        if (NGUITools.GetActive(timeCueList[num]))
        {
            timeCueList[num].SendMessage("start");//计时
        }
    }

    /// <summary>
    /// Same steps as openTishi, followed by ending any drag-teaching step, since it is called after
    /// a swap.
    /// </summary>
    public void openTishiChange(int num)//机器人交换
    {
        Robot r = Player.Instance.robotPlayer.robotlist[num];
        List<WarPostion> wpList = Player.Instance.warPostionPlayer.list;
        for (int i = 0; i < fractionCueList.Count; i++)
        {
            if (i < timeCueList.Count)
            {
                //关闭修复时间
                UITool.CloseUI(timeCueList[i]);
                //关闭故障提示
                UITool.CloseUI(wearCueList[i]);

                if (NGUITools.GetActive(taiList[i]))
                {
                    taiList[i].SendMessage("closeWearLabel");
                }
            }
            //关闭等级
            UITool.CloseUI(fractionCueList[i]);
        }
        if (num < 3)
        {
            if (wpList[r.id].isRepair)//损坏了
            {
                //打开修复时间框
                UITool.OpenUI(timeCueList[num]);
            }
            else if (wpList[r.id].getRobotState() != Constant.RobotState.NOWAR)
            {
                //打开警告框
                UITool.OpenUI(wearCueList[num]);
            }
        }

        UITool.OpenUI(fractionCueList[num]);//打开等级
        this.fractionCueList[num].SendMessage("initRobotFraction", robotList[num]);

        openShowBlack(num);

        dragTeachEnd();
    }

    /// <summary>
    /// Every other active slot above y 0 plays its second tween; slot num plays its first tween
    /// only when it sits exactly at y 0, so selecting a slot that has already moved does not replay
    /// it.
    /// </summary>
    void openShowBlack(int num)
    {
        for (int i = 0; i < robotPosion.Length; i++)
        {

            if (NGUITools.GetActive(robotPosion[i].gameObject) && i != num)
            {

                if (this.robotPosion[i].localPosition.y > 0)
                {
                    TweenPosition[] tw = robotPosion[i].gameObject.GetComponents<TweenPosition>();
                    TweenPosition.MyStart(tw[1], -1);
                }
            }

        }
        if (this.robotPosion[num].localPosition.y == 0)
        {
            TweenPosition[] tw = robotPosion[num].gameObject.GetComponents<TweenPosition>();
            TweenPosition.MyStart(tw[0], -1);
        }
    }

    public void tishi()
    {
        this.myHome.SendMessage("tishi");
    }

    /// <summary>
    /// Forwards the collect request to Home only when the robot has money waiting (hireGetMoney
    /// above 0).
    /// </summary>
    public void addhireMoney(int num)
    {
        if (Player.Instance.robotPlayer.robotlist[num].hireGetMoney > 0)
        {
            myHome.SendMessage("addhireMoney", num);
        }
    }

    /// <summary>
    /// Starts loading the assemble scene, then GameSetting.UILD picks which Home screen change to
    /// call.
    /// </summary>
    public void loadAssemble()
    {
        Load.init("assemble", false);
        //加载拼装场景
        if (!GameSetting.UILD)
        {
            myHome.GetComponent<Home>().changeScreen1();
        }
        else
        {
            myHome.GetComponent<Home>().changeScreen();
        }
    }

    /// <summary>
    /// Resets each actor to its stand pose, so robotAnim needs an entry for every robot in
    /// robotList.
    /// </summary>
    public void RecoverRobots()
    {
        for (int i = 0; i < robotList.Count; i++)
        {
            string standName = UITool.getStandName(robotList[i]);
            this.robotAnim[i].PlayAnim(standName);
        }
    }
}
