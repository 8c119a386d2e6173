/*
 * Drives the home screen's 2D overlay. Awake caches the Player singleton, its robot list and its
 * war positions, fills the currency, level and guild labels, and sets the badges, red dots and
 * button visibility from the player's state. Start then builds the career-task panel and arms the
 * timers. While NetError.netError is 0, Update runs the level-bar animation, the repair and hire
 * countdowns and the union badge check each frame, and it refreshes labels when the static isUpRmb
 * or isRenameSuccess flags are raised. Click handlers either forward to homeLogic or Home3D
 * through SendMessage, or load another scene with Load.init and then play the startBj transition.
 */
using System.Collections.Generic; 
using System; 
using System.Text; 
using UnityEngine;
using com.pellator.data;

public class Home : MonoBehaviour
{ 
	public static bool isrobotUP = false;
    public GameObject homeLogic; 
    public UICamera uiCamero; 
    private GameObject home3D;
    private GameObject myBuyWorker; 
    public GameObject UI;
    /// <summary>
    /// Countdown markers, one per list entry; Awake hides all of them.
    /// </summary>
    public List<GameObject> timeCueList = new List<GameObject>();//倒计时提醒
    /// <summary>
    /// Damage markers, one per list entry; Awake hides all of them.
    /// </summary>
    public List<GameObject> wearCueList = new List<GameObject>();//损坏提示
    /// <summary>
    /// Guild emblem sprites, filled in order by InitIcons from the '|'-separated unionIcon string,
    /// so that string needs at least three parts.
    /// </summary>
    public UISprite[] icons = new UISprite[3];

    public GetMoneyDh getMoneyDh;  
    public UILabel homeLevel; 
    public UILabel cupNum;
    public UILabel moneyNum; 
    public UILabel rmbNum; 
    public UILabel expNum;
    public UILabel requair; 
    public UILabel projectTime;
    public UISprite homeExpSprite; 
    public GameObject light;
    /// <summary>
    /// Only entry 2 is written in this class: requairRmb puts the current repair cost in it.
    /// </summary>
    public List<UILabel> changeLabelList; 
    private Player player;
    private List<Robot> robotList;
    /// <summary>
    /// currentTime is refreshed from Time.realtimeSinceStartup by computeRepairTime each frame and
    /// also read by RepairDh to space out its camera switches.
    /// </summary>
    private int time;
    private float currentTime;
    /// <summary>
    /// First robot index that isHaveHireRobot scans; robots below it are skipped.
    /// </summary>
    private int start = 3;
    private int minRmbRobotNum;
    public GameObject trainPveButton;

    public GameObject down; 
    public GameObject bergButton; 
    public GameObject evolveButton;
    public GameObject poxButton;
    public GameObject colorButton;
    public GameObject updateButton; 
    public GameObject changeButton;
    public GameObject indentButton; 
    public GameObject logButton;
    public GameObject buyButton;
    public GameObject letButton;
    public GameObject achiveButton;
    public GameObject pveButton; 
    public GameObject pvpButton;
    public GameObject copyButton;
    public GameObject noticeButton;
    GameObject temp;
    GameObject warRecord;
    private RepairManager repairManager;

    /// <summary>
    /// Per-button "new" badges, indexed by casting the index to Constant.ButtonName, so the list
    /// order must match that enum's order.
    /// </summary>
    public List<GameObject> newList; 
    public List<GameObject> newTxList; 
    public GameObject achievementTip;
    public GameObject colorTip; 
    public GameObject changeTip; 
    public GameObject missionTip;
    public GameObject logTip;
    public GameObject hireTip;
    public GameObject rewardTip;
    public GameObject notiyTip;
    public GameObject missionObject;
    private List<Job> jobMap;
    public StartBj startBj;
    public UISprite updateLevel; 
    public GameObject updateLevelTishi;
    public UILabel updateLevelLabel;
    public GameObject newRobotCont;
    public GameObject newRobotContLabel;

    /// <summary>
    /// War positions shared with Player.Instance.warPostionPlayer; the repair code edits its
    /// entries in place.
    /// </summary>
    List<WarPostion> warlist;

    public GameObject levelHomeTishi;
    public UILabel levelHomeTishiLabel;
    public UILabel updateLevelPartsLabel;
    public UILabel homeNameLabel;

    public GameObject pveMoneyTishi;
    PointManage pointManage;

    public UISprite updateRedTip;
    public UISprite pokedexRedTip;
    public GameObject activityTip;

    public GameObject secretMillButton;
    public GameObject secretMillTX;
    /// <summary>
    /// Time.time in whole seconds at which initUnionTip may next call UnionMessage.sendTips; it
    /// moves 20 seconds ahead after each send.
    /// </summary>
    int messageTime;
    /// <summary>
    /// Static, so it outlives this component: it stays true until showInitSecretMillBtn first shows
    /// the secret mill effect.
    /// </summary>
    public static bool isInitSecretMill = true;

    public GameObject promotionTip;
    public GameObject adRewardTip;
    public GameObject rankBtnObj;
    public GameObject worldGuildBtnObj;
    public GameObject myGuildBtnObj;
    public GameObject unionTip;
    public GameObject unionTip1;
    /// <summary>
    /// Set by other code to force the union badge on; Awake clears it when the player has no union.
    /// </summary>
    public static bool isUnionTip = false;
    bool isTips;
    public GameObject myGuildObj;
    public UILabel myGuildName;

    public GameObject bergTip;
    public UISprite myCupIcon;

    public GameObject packageBtn;

    public GameObject commentBtn;

    public GameObject task;
    public GameObject taskTishi;
    public List<UILabel> taskLabelList;
    public List<UISprite> taskBgList;
    public UISprite rewardSprite1;
    public UISprite rewardSprite2;
    public UILabel rewardNum;
    public GameObject myHand;

    public UISprite activityS;
    public UISprite pvpS; 
    public UISprite worldS; 
    public UISprite bersS; 
    public UILabel bersL;

    public GameObject rentTip;

    public GameObject rankShow;

    /// <summary>
    /// Tint pairs for the career-task panel: the green set marks a task in state 2 and the yellow
    /// set marks every other state (see initTaskMenu).
    /// </summary>
    Color myGreenColor1 = new Color(0, 1, 0.4f), myGreenColor2 = new Color(0x2A / 255f, 0x36 / 255f, 0x2E / 255f);
    Color myYellowColor1 = new Color(0x36 / 255f, 0x35 / 255f, 0x2A / 255f), myYellowColor2 = new Color(0xCE / 255F, 0xB2 / 255F, 0x18 / 255F);
    Color myYellowColor3 = new Color(0xFF / 255f, 0xE1 / 255f, 0x36 / 255f), myGreenColor3 = new Color(0xA9 / 255f, 0xCD / 255f, 1);

    float mytime;
    TweenScale taskTween;
    /// <summary>
    /// Uniform local scales: k is the task panel's shown size, v the enlarged level label and v2
    /// the level label's normal size.
    /// </summary>
    Vector3 k = new Vector3(1.2f, 1.2f, 1.2f);
    Vector3 v = new Vector3(1.5f, 1.5f, 1.5f);
    Vector3 v2 = new Vector3(1f, 1f, 1f);
    /// <summary>
    /// taskTween is the TweenScale on taskTishi, found and enabled only for a task in state 2.
    /// </summary>
    float endTaskTishiTime;

    /// <summary>
    /// Robot index last passed to showDownIcon; -1 makes the first call count as a change of robot.
    /// </summary>
    private int myNum = -1;

    /// <summary>
    /// Both transitions open the startBj overlay. They differ only in the end call (endDH or
    /// endDH1), and the scene handlers choose between them with GameSetting.UILD after calling
    /// Load.init.
    /// </summary>
    public void changeScreen()
    {
        UITool.OpenUI(startBj.gameObject);
        startBj.endDH();
    }
    
    public void changeScreen1()
    {
        UITool.OpenUI(startBj.gameObject);
        startBj.endDH1();
    }
     
    /// <summary>
    /// Order matters here: the war and robot lists and the player must be cached before initUIData,
    /// buttonShow and initTips read them. HomeRobotManager receives the same robot list reference,
    /// not a copy, along with type 1.
    /// </summary>
    void Awake()
    {
        TeacherData.screen = "home"; 
        Logic.isHome = 0;
        warlist = Player.Instance.warPostionPlayer.list;   
        home3D = GameObject.Find("Home3D");
        repairManager = GameObject.Find("repairMan").GetComponent<RepairManager>(); 
        Camera uiCamer = UICamera.mainCamera;
        Vector3 add = updateButton.transform.position;
        player = Player.Instance;
        robotList = player.robotPlayer.robotlist; 
        ColorBuy.type = 1; 

        HomeRobotManager.robotList = robotList;
        HomeRobotManager.type = 1;
         
        initUIData(); 

        initBj(); 
        // testLevel holds the home level last shown; initLevel enlarges the level label while the
        // two differ.
        testLevel = player.showHomeLevel; 

        buttonShow();  
        Player.Instance.partsPlayer.parttips(); 
        initTips(); 
        initNew(); 

        // When the player gained home levels that are not shown yet, levelDH opens the level-up
        // banner on its next run.
        if (player.showHomeLevel < player.levelHome)
        {
             isUpdateLevelDH = true; 
        } 
         
        if (TeacherData.isTrainEnd() || TeachManage.isTeachStart == false)
        {
            UITool.CloseUI(trainPveButton);
        } 
         
        for (int i = 0; i < timeCueList.Count; i++)
        {
            UITool.CloseUI(timeCueList[i]);
        }
         
        for (int i = 0; i < wearCueList.Count; i++)
        {
            UITool.CloseUI(wearCueList[i]);
        }

        // Below home level 11 the name gets the localized "usernamefront" prefix.
        if (Player.Instance.levelHome < 11)
        {
            homeNameLabel.text = Localization.instance.Get("usernamefront") + " " + Player.Instance.name;
        }
        else
        {
            homeNameLabel.text = Player.Instance.name;
        }
        if (Player.Instance.myunion.myUnion == null)
        {
            isUnionTip = false;
            UITool.CloseUI(unionTip);
        }

        if (Player.Instance.LGiftGame.end())
        {
            UITool.CloseUI(task);
        }
        else
        {
            UITool.OpenUI(task);
        }
        // Stores in PlayerPrefs "warEndUI" a day of the year as text, or "-1" for none. Outside
        // the rest state it is reset to "-1". During the rest state a stored day is cleared once
        // more than 3 days have passed. The check wraps across the year end with a 365-day year:
        // stored 363 and today 2 gives 2 + (365 - 363) = 4 > 3, so it resets. Stored 100 and today
        // 102 gives 2, so it is kept.
        if (!GameUnionWarManager.instance.IsRestState)
        {
            PlayerPrefs.SetString("warEndUI", "-1");
        }
        else
        {
            String temp=PlayerPrefs.GetString("warEndUI", "-1");
            if (!temp.Equals("-1"))
            {
                int nowday=System.DateTime.Now.DayOfYear;
                int today=int.Parse(temp);
                if ((nowday>=today&&(nowday-today>3))||(nowday<today&&(nowday+(365-today))>3))
                {
                    PlayerPrefs.SetString("warEndUI", "-1");
                }
            }
        }
        if (Player.Instance.levelHome >= GameResources.fightDataBase.homePackageButtonOpenLevel)
        {
            packageBtn.SetActive(true);
        }
        else
        {
            packageBtn.SetActive(false);
        }
    }

    /// <summary>
    /// Start runs after every Awake, so the timers start from the moment the scene begins: union
    /// messages after 20 seconds, the hire refresh after 600 seconds, and the task panel animator
    /// after 0.7 seconds (see LateUpdate).
    /// </summary>
    void Start()
    {  
        messageTime = (int)Time.time + 20;
        sendTime = Time.realtimeSinceStartup + 600;
        initTaskMenu();
        mytime = Time.realtimeSinceStartup + 0.7f;

        if (Player.Instance.levelHome <= 8)
        {
            UITool.CloseUI(noticeButton);
        }
        initShow();
        AudioManager.PlayMusic("Music0_baolei-03");
    }

    /// <summary>
    /// The league ranking panel shows only while the league is open and in state 1; its own init is
    /// called by message after it opens.
    /// </summary>
    public void initShow()
    {
        if (Player.Instance.gameLeague.isOpenLeague() && Player.Instance.gameLeague.state == 1)
        {
            UITool.OpenUI(rankShow);
            rankShow.SendMessage("init");
        }
        else
        {
            UITool.CloseUI(rankShow);
        }
    }

    /// <summary>
    /// Starts with the panel hidden and at zero scale. It shows only after point 1 has been passed
    /// at least once, the task chain has not ended, and a current task exists. A task in state 2
    /// gets the green look, scale k and a running scale tween. It also sets myOnce, so LateUpdate
    /// will not enable the animator afterwards. Every other state gets the yellow look and stays at
    /// zero scale until the animator or OpenAn enlarges it.
    /// </summary>
    public void initTaskMenu()
    {
        UITool.CloseUI(taskTishi);
        UITool.CloseUI(myHand);

        taskTishi.transform.localScale = Vector3.zero;
        if (Player.Instance.pointManage.getPointData(1).passLevel >= 1 && !Player.Instance.taskManage.isEnd)
        {
            CareerTask temp = Player.Instance.taskManage.getCurrentMap();
            if (temp != null)
            {
                UITool.OpenUI(taskTishi);
                taskTween = taskTishi.GetComponent<TweenScale>();
                taskTween.enabled = false;

                // The header is the localized prefix plus indexShow, and the title key is built
                // from the task id; state 2 replaces both with fixed localized texts.
                taskLabelList[0].text = Localization.instance.Get("careerTask0") + temp.indexShow;
                taskLabelList[1].text = Localization.instance.Get("careerTask_title" + temp.id);
                if (temp.state == 2)
                {
                    taskTishi.transform.localScale = k;
                    taskLabelList[1].text = Localization.instance.Get("careerTask2");
                    taskLabelList[1].color = myGreenColor1;
                    taskLabelList[0].text = Localization.instance.Get("careerTask1");
                    taskLabelList[0].color = Color.white;

                    taskBgList[0].color = myGreenColor2;
                    taskBgList[1].color = myGreenColor1;
                    taskBgList[2].color = myGreenColor1;
                    taskTween.enabled = true;
                    myOnce = true;
                }
                else
                {
                    taskLabelList[0].color = myYellowColor3;
                    taskLabelList[1].color = myGreenColor3;

                    taskBgList[0].color = myYellowColor1;
                    taskBgList[1].color = myYellowColor2;
                    taskBgList[2].color = myYellowColor2;
                }
                initTaskReward();
            }

        }
    }

    /// <summary>
    /// Restarts the panel's Animator from its first state, if one is attached.
    /// </summary>
    public void PlayerAn()
    {
        Animator anim = taskTishi.GetComponent<Animator>();
        if (anim != null)
        {
            anim.enabled = true;
            anim.Play(0);
        }
    }

    public void OpenAn()
    {
        taskTishi.transform.localScale = k;
    }

    bool myOnce;
    byte handOnce;

    public void openTaskMenu()
    {
    }

    /// <summary>
    /// Called every frame from Update. With a union, the badge shows for a forced tip or unread
    /// invitations. Otherwise the badge is hidden and, at most every 20 seconds, sendTips is sent
    /// with the current talk index. Without a union, the second badge shows only for unread
    /// invitations at home level 13 or above. The GetActive checks avoid reopening or reclosing a
    /// badge on each frame.
    /// </summary>
    public void initUnionTip()
    {
        if (Player.Instance.myunion.myUnion != null)
        {
            if (isUnionTip || Player.Instance.myunion.isNoReadInv())
            {
                if (!NGUITools.GetActive(unionTip))
                {
                    UITool.OpenUI(unionTip);
                }
            }
            else
            {
                if (NGUITools.GetActive(unionTip))
                {
                    UITool.CloseUI(unionTip);
                }
                if (Time.time >= messageTime)
                {
                    UnionMessage.INSTANCE.sendTips(Player.Instance.myunion.talkindex);
                    messageTime = (int)Time.time + 20;
                }
            }
        }
        else
        {
            if (Player.Instance.myunion.isNoReadInv() && Player.Instance.levelHome >= 13)
            {
                if (!NGUITools.GetActive(unionTip1))
                {
                    UITool.OpenUI(unionTip1);
                }
            }
            else
            {
                if (NGUITools.GetActive(unionTip1))
                {
                    UITool.CloseUI(unionTip1);
                }
            }
        }
    } 

    /// <summary>
    /// Does nothing unless the player owns at least 3 robots. It then checks the first three war
    /// positions. Any position whose state is not 0 gets a repair time if it has none running, the
    /// server is told, and Home3D swaps its damage marker for the countdown marker.
    /// </summary>
    public void repairStart()
    {
        int count = Player.Instance.robotPlayer.robotlist.Count;
        if (count >= 3)
        {
            for (int i = 0; i < 3; i++)
            {
                if ((int)warlist[i].getRobotState() != 0)
                { 
                    if (!warlist[i].isRepair)
                    {
                        warlist[i].computeRepairTime();
                    }
                    HomeMessage.INSTANCE.SendRepairStart(i, warlist[i].wear, warlist[i].repairTime);
                    initChange();
                    home3D.SendMessage("closeWear", i);
                    home3D.SendMessage("openTimeDH", i);
                    isTips = true;
                }
            }
        } 
    }
    
    /// <summary>
    /// Hides the "new" badge of each button whose inButtonMap entry is 1, meaning already seen;
    /// entries of 0 keep their badge.
    /// </summary>
    private void initNew()
    {
        for (int i = 0; i < newList.Count; i++)
        {           
            if (TeacherData.inButtonMap[(Constant.ButtonName)i] == 1)
            {
                UITool.CloseUI(newList[i]);
            }
            
        }
    }

    private void closeNew()
    {
        for (int i = 0; i < newTxList.Count;i++)
        {
            UITool.CloseUI(newTxList[i]);
        }
    }

    /// <summary>
    /// Only the first click on a still-new button does anything. It hides the badge, marks the
    /// button as seen, and sends the whole map to the server as values joined by '|' in enum order
    /// over newList.Count entries. For example, three entries 1, 0, 1 are sent as "1|0|1".
    /// </summary>
    private void closeNew(Constant.ButtonName buttonName)
    {
        if (TeacherData.inButtonMap[buttonName] == 0)
        {
            UITool.CloseUI(newList[(int)buttonName]);
            TeacherData.inButtonMap[buttonName] = 1;
            StringBuilder temp = new StringBuilder();
            for (int i = 0; i < newList.Count; i++)
            {
                temp.Append(TeacherData.inButtonMap[(Constant.ButtonName)i]);
                if (i != newList.Count - 1)
                {
                    temp.Append("|");
                }
            }
            FriendMessage.INSTANCE.SendTeachMenu(temp.ToString());
        } 
    }

    /// <summary>
    /// Recomputes each home badge from player state. Most badges also require that the player has
    /// already seen the button they sit on. It also runs by itself each time the overlay reopens
    /// through open3DUI.
    /// </summary>
    private void initTips()
    {
        if (Player.Instance.noticeManage.isNotifyTishi())
        {
            UITool.OpenUI(notiyTip);
        }
        else
        {
            UITool.CloseUI(notiyTip);
        }

        if (Player.Instance.achieveGame.isHaveAchievementComplete() && TeacherData.inButtonMap[Constant.ButtonName.CJ] == 1)
        {
            UITool.OpenUI(achievementTip);
        }
        else
        {
            UITool.CloseUI(achievementTip);
        }

        if (Player.Instance.tipsState.isNewColor && TeacherData.inButtonMap[Constant.ButtonName.COLOR] == 1)
        {
            UITool.OpenUI(colorTip);
        }
        else
        {
            UITool.CloseUI(colorTip);
        }

        // The mission button is hidden when there are no jobs. With jobs, the dot turns into a 32
        // by 32 diamond dot when any job is in state 1, and is hidden otherwise.
        jobMap = Player.Instance.jobManage.getJobList();
        if (jobMap.Count == 0)
        {
            UITool.CloseUI(missionObject);
        }
        else
        {
            UITool.OpenUI(missionObject);
            if (isHaveCanGet())
            {
                missionTip.GetComponent<UISprite>().spriteName = "redpointDiamond";
                missionTip.GetComponent<UISprite>().width = 32;
                missionTip.GetComponent<UISprite>().height = 32;
            }
            else
            {
                UITool.CloseUI(missionTip);
            }
        }

        if (Player.Instance.tipsState.isNewDefLog)
        {
            UITool.OpenUI(logTip);
        }
        else
        {
            UITool.CloseUI(logTip);
        }

        if (isHaveHireRobot() && TeacherData.inButtonMap[Constant.ButtonName.LET] == 1)
        {
            UITool.OpenUI(hireTip);
        }
        else
        {
            UITool.CloseUI(hireTip);
        }

        if (isNewParts() && TeacherData.inButtonMap[Constant.ButtonName.CHANGE] == 1)
        {
            UITool.OpenUI(changeTip);
        }
        else
        {
            UITool.CloseUI(changeTip);
        }
         
        if (ActivityCont.ShowTip()&& TeacherData.inButtonMap[Constant.ButtonName.BUY]==1)
        {
            UITool.OpenUI(rewardTip);
        }
        else
        {
            UITool.CloseUI(rewardTip);
        }

        if (GameActivityManage.ShowTip && Player.Instance.levelHome >= 15)
        {
            UITool.OpenUI(activityTip);
        }
        else
        {
            UITool.CloseUI(activityTip);
        }
        pointManage = Player.Instance.pointManage;
        UITool.CloseUI(pveMoneyTishi);

        // missionAddMoney takes the current real time before ShowPveMissionTip reads the mission
        // money flags.
        currentTime = Time.realtimeSinceStartup;
        pointManage.missionAddMoney(currentTime);

        if (ShowPveMissionTip())
        {
            UITool.OpenUI(pveMoneyTishi);
        }

        // The update dot follows whether any parts of type EXP are owned.
        if (Player.Instance.partsPlayer.getPartsList(Constant.PartsTYPE.EXP).Count == 0)
        {
            UITool.CloseUI(updateRedTip.gameObject);
        }
        else
        {
            UITool.OpenUI(updateRedTip.gameObject);
        } 

        // Must run before initBtnsPosition, which reads the secret mill button's active state to
        // place it.
        initSecretMillBtn();

        initBtnsPosition();

        if (TeacherData.isTrainEnd())
        {
            UITool.OpenUI(rankBtnObj);
        }
        else
        {
            UITool.CloseUI(rankBtnObj);
        }

        if (Player.Instance.promotionManage.getMonthCount == 0)
        {
            UITool.OpenUI(promotionTip);
        }
        else
        {
            UITool.CloseUI(promotionTip);
        }

        // The ad reward dot is on when the whole seconds since MillAD.countStartTime pass either
        // remaining wait time; when ads are disabled its state is left unchanged.
        if (ADManager.Enabled)
        {
            float second = Time.realtimeSinceStartup - MillAD.countStartTime;
            if ((int)second > MillAD.getPowerLeftTime || (int)second > MillAD.getDiamondLeftTime)
            {
                UITool.OpenUI(adRewardTip);
            }
            else
            {
                UITool.CloseUI(adRewardTip);
            }
        }

        // Both guild buttons start closed. Level 13 or above, or union membership, shows "my
        // guild" for members and "world guild" otherwise. Levels 11 and 12 show "world guild" with
        // the back icon. Below 11 both stay closed.
        UITool.CloseUI(myGuildBtnObj);
        UITool.CloseUI(worldGuildBtnObj);
        if (Player.Instance.levelHome >= 13 || Player.Instance.myunion.isAddUnion())
        {
            if (Player.Instance.myunion.isAddUnion())
            {
                UITool.OpenUI(myGuildBtnObj);
                UITool.CloseUI(worldGuildBtnObj);
            }
            else
            {
                UITool.OpenUI(worldGuildBtnObj);
                UITool.CloseUI(myGuildBtnObj);
            }
        }
        else if (Player.Instance.levelHome >= 11)
        {
            UITool.OpenUI(worldGuildBtnObj);
            UITool.CloseUI(myGuildBtnObj);
            worldS.spriteName = "worldguildiconBack";
        }
       

        // The pokedex dot shows for new entries, or for an unclaimed reward with a non-zero money
        // or rmb amount.
        if (IllustrationsManager.instance.HasNew() || (!IllustrationsManager.instance.received && (IllustrationsManager.instance.getMoney != 0 || IllustrationsManager.instance.getRmb != 0)))
        {
            UITool.OpenUI(pokedexRedTip.gameObject);
        }
        else
        {
            UITool.CloseUI(pokedexRedTip.gameObject);
        }

        // The berg dot shows only at a home level listed by getBergLevel, and only until bergClick
        // has saved that level as "openberglevel". For example, at level 20 with 20 listed and 0
        // saved it shows; after the click saves 20 it stays hidden at that level.
        int[] myLevel = Player.Instance.getBergLevel();
        bool tishi = false;
        foreach (int i in myLevel)
        {
            if (i == Player.Instance.levelHome)
            {
                tishi = true;
                break;
            }
            tishi = false;
        }
        if (tishi)
        {
            if (PlayerPrefs.GetInt("openberglevel",0) < Player.Instance.levelHome)
            {
                UITool.OpenUI(bergTip);
            }
            else
            {
                UITool.CloseUI(bergTip); 
            }
        }
        else
        {
            UITool.CloseUI(bergTip);
        }

        // Opens the rent dot when any spare robot holds hire earnings; this method only opens it.
        foreach (Robot i in Player.Instance.robotPlayer.spareRobotList)
        {
            if (i.hireGetMoney > 0)
            {
                UITool.OpenUI(rentTip);
                break;
            }
        }
    }

    /// <summary>
    /// Only while the tutorial runs does each button's visibility go through
    /// TeacherData.buttonUITeacher. At levels 11 to 12, 13 to 14 and 15 to 19, pvp, copy and berg
    /// are forced open but with back sprites, and berg also gets a gray label and loses its "new"
    /// badge.
    /// </summary>
    public void buttonShow()
    { 
        if (TeachManage.isTeachStart)
        { 
            TeacherData.buttonUITeacher(trainPveButton, 1, 0, 1);
            TeacherData.buttonUITeacher(achiveButton, 0, 0, 2);
            TeacherData.buttonUITeacher(buyButton, 1, 1, 3);
            TeacherData.buttonUITeacher(updateButton, 1, 3, 4);
            TeacherData.buttonUITeacher(poxButton, 1, 4, 6);
            TeacherData.buttonUITeacher(pveButton, 1, 6, 6);
            TeacherData.buttonUITeacher(colorButton, 1, 5, 7);
            TeacherData.buttonUITeacher(evolveButton, 0, 1, 8);
            TeacherData.buttonUITeacher(letButton, 1, 7, 9);
            TeacherData.buttonUITeacher(pvpButton, 1, 2, 10);
            TeacherData.buttonUITeacher(logButton, 1, 8, 11);
            TeacherData.buttonUITeacher(copyButton, 0, 2, 12);
            TeacherData.buttonUITeacher(bergButton, 0, 3, 13);  
            if (Player.Instance.levelHome >= 11 && Player.Instance.levelHome < 13)
            {
                UITool.OpenUI(pvpButton);
                pvpS.spriteName = "22Back";
            }
            if (Player.Instance.levelHome >= 13 && Player.Instance.levelHome < 15)
            {
                UITool.OpenUI(copyButton);
                activityS.spriteName = "activitybtnBack"; 
            }

            if (Player.Instance.levelHome >= 15 && Player.Instance.levelHome < 20)
            {
                UITool.OpenUI(bergButton);
                bersS.spriteName = "7back";
                UITool.CloseUI(newList[8]);
                bersL.color = Color.gray;
            } 
        }  
    } 

    /// <summary>
    /// Work that needs the network stops while NetError.netError is non-zero, but a pending rename
    /// is still shown.
    /// </summary>
    void Update()
    { 
        if (NetError.netError == 0)
        {  
            levelDH();    
            computeRepairTime(); 
             
            if (isLoad == false)
            {    
                isLoad = true;
            } 
            initUnionTip();  
            // isUpRmb is a static one-shot raised elsewhere, for example by open3DUI; it refreshes
            // the three currency labels once and clears itself.
            if (isUpRmb)
            {
                isUpRmb = false;
                rmbNum.text = UITool.getLongToString(Player.Instance.rmb);
                moneyNum.text = UITool.getLongToString(player.money);
                expNum.text = UITool.getLongToString(player.exp);
            }
            

        } 

        if (isRenameSuccess)
        {
            isRenameSuccess = false;
            homeNameLabel.text = Player.Instance.name;
        }
    } 

    /// <summary>
    /// After the 0.7 seconds set in Start, enables the task panel's Animator once, unless
    /// initTaskMenu already set myOnce. The pointing hand shows at most once per scene: at home
    /// level 4, outside the tutorial task, for task id 0, and only once the panel has grown to full
    /// width.
    /// </summary>
    void LateUpdate()
    {
        if (myOnce == false && Time.realtimeSinceStartup >= mytime)
        {
            Animator anim = taskTishi.GetComponent<Animator>();
            if (anim != null)
            {
                anim.enabled = true;
            }
            myOnce = true;
        }

        if (Player.Instance.levelHome == 4 && Player.Instance.isTeacherTask == false && handOnce==0 && Player.Instance.taskManage.getCurrentMap() != null && Player.Instance.taskManage.getCurrentMap().id ==0)
        {
            if (taskTishi.transform.localScale.x >= 1)
            {
                UITool.OpenUI(myHand);
                handOnce = 1;
            }
        }
    }

    public static bool isUpRmb = false;
    public static bool isRenameSuccess = false;

    bool isLoad;

    /// <summary>
    /// Reports whether any war position is currently under repair.
    /// </summary>
    private bool isRepair()
    {
        for (int i = 0; i < warlist.Count; i++)
        {
            if (warlist[i].isRepair)
            {
                return true;
            }
        }
        return false;
    } 
    private bool isRepairDh = false;
    private int repaireId;
    private float changeTime;
    private int index;

    public void RepairDhStart()
    {
    }

    /// <summary>
    /// Points the repair camera at one repairing position at a time. The first call picks the
    /// lowest repairing index and waits 10 seconds. After that, each call past changeTime moves to
    /// the next repairing position after the current one, and wraps to the start if there is none.
    /// When no position is repairing it ends the view for the last index shown. It relies on
    /// currentTime being kept up to date by computeRepairTime.
    /// </summary>
    public void RepairDh()
    {
        if (!isRepairDh)
        {
            for (int i = 0; i < warlist.Count; i++)
            {
                if (warlist[i].isRepair)
                {
                    repairManager.RepairGo(1, warlist[i].id);
                    isRepairDh = true;
                    repaireId = i;
                    index = i + 1;
                    changeTime = currentTime + 10;
                    break;
                }
            }
        }
        else if (isRepair())
        {
            if (currentTime >= changeTime)
            {
                for (int i = index; i < warlist.Count; i++)
                {
                    if (warlist[i].isRepair)
                    {
                        if (repaireId != i)
                        {
                            repairManager.RepairGo(1, warlist[i].id);
                            repaireId = i;
                            index = repaireId + 1;
                            changeTime = currentTime + 10;
                            return;
                        }
                    }
                }

                for (int i = 0; i < index - 1; i++)
                {
                    if (warlist[i].isRepair)
                    {
                        if (repaireId != i)
                        {
                            repairManager.RepairGo(1, warlist[i].id);
                            repaireId = i;
                            index = i + 1;
                            changeTime = currentTime + 10;
                            break;
                        }
                    }
                }
                changeTime = currentTime + 10;

            }
        }
        else
        {
            isRepairDh = false;
            repairManager.RepairOver(1, repaireId);
        }
    }
    

    /// <summary>
    /// With more than one robot and the lower panel open, plays the panel's third TweenPosition,
    /// the closing one, and tells Home3D to hide its hint. The tween index depends on the child
    /// order in the panel.
    /// </summary>
    public void closeDownIcon()
    {
        if (player.robotPlayer.robotlist.Count > 1)
        {
            if (NGUITools.GetActive(down))
            {
                TweenPosition[] dones = down.GetComponentsInChildren<TweenPosition>();
                TweenPosition.MyStart(dones[2], -1);
                home3D.SendMessage("closeTishi");
            }
        }

    }

    public void CloseUICamero()
    {
        uiCamero.enabled = false;
    }

    public void openUICamero()
    {
        uiCamero.enabled = true;
    }

    public bool getUiCameroEnable()
    {
        return uiCamero.enabled;
    }


    /// <summary>
    /// Raises isUpRmb so the next Update refreshes the currency labels, recomputes the badges, then
    /// shows the overlay and Home3D and tells it to open.
    /// </summary>
    public void open3DUI()
    { 
        isUpRmb = true;
		initTips();
        UITool.OpenUI(UI);
        if (home3D != null)
        {
            if (!NGUITools.GetActive(home3D))
            {
                UITool.OpenUI(home3D);
            }
            home3D.SendMessage("open");
        } 
    }

    /// <summary>
    /// The overlay stays visible while the level-up banner animates (isUpHomeDh), so the banner is
    /// not cut off; the "new" effects are closed in any case.
    /// </summary>
    public void close3DUI()
    {
        if (home3D != null)
        {
            home3D.SendMessage("close");
        }
        if (isUpHomeDh == false)
        {
            UITool.CloseUI(UI);
        } 
        closeNew();
    }

    private TweenScale[] lightTween;
    private int tempShowLevel;
    private bool isUpdateLevelDH;
    private bool isUpHomeDh;
    private bool isLevel;

    private int testLevel;

    private int dhCount;

    /// <summary>
    /// Runs each frame. It first opens the pending level-up banner, with the new level inserted
    /// into the localized "&lt;a&gt;" placeholder. While the shown exp lags the real exp, it adds
    /// one 24th of the level's requirement per frame, at least 1. For example, a 100 requirement
    /// adds 4 per frame and a 10 requirement adds 1. When the shown level first reaches the real
    /// level, the light opens and its first scale tween starts. isLevel keeps initLevel running
    /// each frame until the label pulse ends.
    /// </summary>
    public void levelDH()
    { 
		if (isUpdateLevelDH && !NGUITools.GetActive(updateLevel.gameObject)) 
		{
			isUpHomeDh = true;
			UITool.OpenUI(updateLevel.gameObject);
			updateLevelLabel.text = Localization.instance.Get ("leveUpHome").Replace ("<a>", player.levelHome.ToString ());
			isUpdateLevelDH = false;
		}

        if (player.showHomeExp < player.homeExp && !player.isShowLevelMax())
        {
            tempShowLevel = player.showHomeLevel;
            int number = player.getLevelExp() / 24;  
            if (number == 0)
            {
                number = 1;
            }
            player.addShowHomeExp(number);
            initLevel();
            if (player.showHomeLevel != tempShowLevel && player.showHomeLevel == player.levelHome)
            {
                if (!NGUITools.GetActive(light))
                {
                    UITool.OpenUI(light);
                    if (lightTween == null)
                    {
                        lightTween = light.GetComponents<TweenScale>();
                    }
                    TweenScale.MyStart(lightTween[0], -1);
                }
            }
        } 

        if (isLevel)
        {
            initLevel();
        }
    }

    /// <summary>
    /// Closes the level-up banner in two timed steps: the height shrinks after 1.5 seconds, hiding
    /// the caption as it starts, then the width stretches after 1.65 seconds. Its completion closes
    /// the banner and clears isUpHomeDh.
    /// </summary>
    public void updateLevelClose()
    {
        sclayYDH();
        sclayXDH();
    }

    private void sclayYDH()
    {
        iTween.ScaleTo(updateLevel.gameObject, iTween.Hash("y", 0.1, "time", 0.2f, "islocal", true, "delay", 1.5f, "onstart", "sclayDHStart", "onstarttarget", gameObject));
    }

    private void sclayDHStart()
    {
        UITool.CloseUI(updateLevelTishi);
    }

    private void sclayXDH()
    {
        iTween.ScaleTo(updateLevel.gameObject, iTween.Hash("x", 10, "time", 0.2f, "islocal", true, "delay", 1.65f, "oncomplete", "sclayXDHEnd", "oncompletetarget", gameObject));
    }

    private void sclayXDHEnd()
    {
        UITool.CloseUI(updateLevel.gameObject);
        isUpHomeDh = false;
    } 

    /// <summary>
    /// Starts the light's second tween; lightTween is filled only when levelDH first opens the
    /// light, so that must have happened first.
    /// </summary>
    public void startlight2()
    {
        TweenScale.MyStart(lightTween[1], -1);
    } 

    public void lightEnd()
    {
        if (light != null)
        {
            UITool.CloseUI(light);
        }
    }

    /// <summary>
    /// While the shown level differs from testLevel, the label is drawn at 1.5 scale. After 5 such
    /// calls testLevel catches up, and the next call sets the scale back to 1 and clears isLevel.
    /// At level 1 the bar is showHomeExp / getLevelExp(). Above level 1, expUpdate at showHomeLevel
    /// - 2 is subtracted first. For example, at level 3 with expUpdate[1] = 300, showHomeExp = 350
    /// and a 200 requirement, the fill is 50 / 200 = 0.25. At the shown maximum level the fill is
    /// 1.
    /// </summary>
    public void initLevel()
    {
        homeLevel.text = player.showHomeLevel.ToString();
        if (testLevel != player.showHomeLevel)
        {
            homeLevel.gameObject.transform.localScale = v;
            dhCount++;
            isLevel = true;
            if (dhCount >= 5)
            {
                dhCount = 0;
                testLevel = player.showHomeLevel;
            }
        }
        else
        {
            homeLevel.gameObject.transform.localScale = v2;
            isLevel = false;
        }
        if (!player.isShowLevelMax())
        {
            if (player.showHomeLevel == 1)
            {
                homeExpSprite.fillAmount = (float)player.showHomeExp / (float)player.getLevelExp();
            }
            else
            {
                homeExpSprite.fillAmount = (float)(player.showHomeExp - (player.expUpdate[player.showHomeLevel - 2])) / (float)player.getLevelExp();
            }
        }
        else
        {
            homeExpSprite.fillAmount = 1;
        } 
    }

    public void openNewRobotCont()
    {
        UITool.OpenUI(newRobotCont);
        AudioManager.PlaySoundOnce("Sound107_caoweikaiqiwenzi"); 
    }

    /// <summary>
    /// Same two-step close as the level banner with later delays, 2.2 and 2.35 seconds. On
    /// completion it also ends the new-robot tutorial step and closes the related effects on
    /// homeLogic and Home3D.
    /// </summary>
    public void NewRobotContDH()
    {
        newsclayYDH();
        newsclayXDH();
    }

    private void newsclayYDH()
    {
        iTween.ScaleTo(newRobotCont.gameObject, iTween.Hash("y", 0.1, "time", 0.2f, "islocal", true, "delay", 2.2f, "onstart", "newsclayYDHStart", "onstarttarget", gameObject));
    }

    private void newsclayYDHStart()
    {
        UITool.CloseUI(newRobotContLabel);
    }

    private void newsclayXDH()
    {
        iTween.ScaleTo(newRobotCont.gameObject, iTween.Hash("x", 10, "time", 0.2f, "islocal", true, "delay", 2.35f, "oncomplete", "newsclayXDHEnd", "oncompletetarget", gameObject));
    }

    private void newsclayXDHEnd()
    {
        UITool.CloseUI(newRobotCont.gameObject);
        Player.Instance.teachManage.newRobotTeachEnd();
        homeLogic.SendMessage("closeDhzd"); 
        home3D.SendMessage("closeShowTx");
    }

    public void initUIData()
    {
        initLevel();  
        cupNum.text = player.cupNum.ToString(); 
        if (Player.Instance.cupType != 0)
        {
            UITool.OpenUI(myCupIcon.gameObject);
            UITool.SetCupSprite(Player.Instance.cupType, myCupIcon);
        }
        else
        {
            UITool.CloseUI(myCupIcon.gameObject);
        }
        moneyNum.text = UITool.getLongToString(player.money);
        rmbNum.text = UITool.getLongToString(player.rmb); 
        expNum.text = UITool.getLongToString(player.exp);  

        // The guild block shows only when a union exists with a non-null, non-empty icon string,
        // because InitIcons splits that string.
        if (Player.Instance.myunion.myUnion != null && Player.Instance.myunion.myUnion.unionIcon != null && Player.Instance.myunion.myUnion.unionIcon != string.Empty)
        {
            UITool.OpenUI(myGuildObj);
            myGuildName.text = Player.Instance.myunion.myUnion.name;
            InitIcons(Player.Instance.myunion.myUnion.unionIcon);
        }
        else
        {
            UITool.CloseUI(myGuildObj);
        }
        initChange();
    }

    public void initRmbNum()
    {
        rmbNum.text = UITool.getLongToString(player.rmb);
    }

    private void initProjectTime()
    {
    }

    /// <summary>
    /// Sets the lower panel's buttons for the selected robot and does nothing when none is
    /// selected. A hired robot gets only the indent button. Otherwise the color and update buttons
    /// open only if the tutorial permits them, change always opens and indent closes. This method
    /// never closes color or update for an owned robot.
    /// </summary>
    private void initChange()
    {
        Robot robot = player.robotPlayer.selectRobot;
        if (robot != null)
        {
            if (robot.isHire)
            {
                UITool.CloseUI(colorButton);
                UITool.CloseUI(updateButton);
                UITool.CloseUI(changeButton);
                UITool.OpenUI(indentButton);
            }
            else
            {
                if (TeacherData.isShowButton(1, 5))
                {
                    UITool.OpenUI(colorButton);
                }
                if (TeacherData.isShowButton(1, 3))
                {
                    UITool.OpenUI(updateButton);
                } 
                UITool.OpenUI(changeButton);
                UITool.CloseUI(indentButton);
            }
        }
    }
 
    /// <summary>
    /// p.requairRmb updates the position's repair cost before it is shown; each repairing position
    /// writes the same label in turn.
    /// </summary>
    void requairRmb(WarPostion p)
    {  
        p.requairRmb();
        changeLabelList[2].text = p.repairRmbNum.ToString();  
    }
     
    /// <summary>
    /// Runs each frame. For each repairing position it updates the countdown text and the cost
    /// label. A repair ends when the end time passes or the wear reaches its maximum. Then the wear
    /// is set to the maximum, the server is told, and the countdown marker closes. If that robot is
    /// selected, its buttons and hint are refreshed as well. Otherwise wearReqaireAdd advances the
    /// wear. Robots from index 3 on are checked for hire expiry, and while any hire is active a
    /// hire refresh is sent every 600 seconds.
    /// </summary>
    public void computeRepairTime()
    { 
        currentTime = Time.realtimeSinceStartup;
        for (int i = 0; i < warlist.Count; i++)
        {
            if (warlist[i].isRepair)
            {  
                warlist[i].timeStr = UITool.TimeToString((int)(warlist[i].repairEndTime - currentTime));
                requairRmb(warlist[i]);
                if (currentTime >= warlist[i].repairEndTime || warlist[i].wear >= warlist[i].maxWear)
                {
                    warlist[i].isRepair = false;
                    warlist[i].wear = warlist[i].maxWear;

                    HomeMessage.INSTANCE.SendRepairEnd(warlist[i].id);
                    home3D.SendMessage("closeTime", i);
                    if (player.robotPlayer.selectRobot != null && player.robotPlayer.selectRobot.id == warlist[i].id)
                    {
                        initChange();
                        home3D.SendMessage("openTishi", player.robotPlayer.selectNum);
                    }
                    buttonShow();
                }
                else
                {
                    warlist[i].wearReqaireAdd(currentTime); 
                }
            }
        }
         
        for (int i = 0; i < robotList.Count; i++)
        {
            if (i >= 3)
            {
                if (robotList[i].isHire)
                {
                    currentTime = Time.realtimeSinceStartup;
                    if (currentTime >= robotList[i].hireTime)
                    {
                        robotList[i].hireTime = 0;
                        robotList[i].isHire = false;
                        robotList[i].isSendHireMessage = false;
                    }
                    if (currentTime >= sendTime)
                    {
                        HireMessage.INSTANCE.SendHireCont();
                        sendTime = currentTime + 600;
                    }
                }
                else
                {
                    // A robot with hire earnings refreshes the buttons while the indent button is
                    // showing, so the panel leaves the hired layout.
                    if (robotList[i].hireGetMoney > 0 && NGUITools.GetActive(indentButton))
                    {
                        initChange();
                    }
                }
            } 
        } 
    }

    float sendTime;

    /// <summary>
    /// The four robot-panel handlers share one pattern. Each sends Home3D the selected robot's id
    /// to play downDH, sets Logic.UiType (1 change, 2 color, 3 update, 4 evolve), opens the dhzd
    /// view on homeLogic and marks its button seen. They all expect a selected robot, as set by
    /// showDownIcon.
    /// </summary>
    public void changeClick()
    {
        Robot robot = player.robotPlayer.selectRobot;

        home3D.SendMessage("downDH", player.robotPlayer.selectRobot.id);

        Logic.UiType = 1;
        homeLogic.SendMessage("openDhzd");
        closeNew(Constant.ButtonName.CHANGE);

        Logic.isHome = 0;
    }

    /// <summary>
    /// The robot id indexes warlist directly. During a repair, having enough rmb for a positive
    /// cost finishes it at once: the wear is set to the maximum, the rmb is deducted, and the
    /// server and Home3D are told. Otherwise it opens the mill and returns. With no repair running,
    /// a robot whose state is not 0 starts one, like repairStart does for a single robot.
    /// </summary>
    public void changeClickFix()
    {
        Robot robot = player.robotPlayer.selectRobot;
        if (warlist[robot.id].isRepair)
        {
            if (player.rmb >= warlist[robot.id].repairRmbNum && warlist[robot.id].repairRmbNum>0)
            {
                warlist[robot.id].isRepair = false;
                warlist[robot.id].wear = warlist[robot.id].maxWear;
                player.addRmb(-warlist[robot.id].repairRmbNum, "REPAIR_ROBOT");
                initChange();
                HomeMessage.INSTANCE.SendRepairRmb(robot.id, warlist[robot.id].repairRmbNum, warlist[robot.id].repairRmbWear);
                home3D.SendMessage("closeTime", player.robotPlayer.selectNum);
                buttonShow();  
                home3D.SendMessage("fixOverDH", player.robotPlayer.selectNum);
                rmbNum.text = UITool.getLongToString(Player.Instance.rmb);
            }
            else
            { 
                millClick(); 
                return;
            }
            home3D.SendMessage("openTishi", player.robotPlayer.selectNum);
        }
        else
        {
            if ((int)warlist[robot.id].getRobotState() != 0)
            {
                warlist[robot.id].computeRepairTime();
                HomeMessage.INSTANCE.SendRepairStart(robot.id, warlist[robot.id].wear, warlist[robot.id].repairTime);
                initChange();
                home3D.SendMessage("openTishi", player.robotPlayer.selectNum);
                home3D.SendMessage("robotAnimy", robot);
                home3D.SendMessage("closeWear", player.robotPlayer.selectNum);
                home3D.SendMessage("openTimeDH", player.robotPlayer.selectNum);
            }
        }
    }

    public void colorClick()
    {
        home3D.SendMessage("downDH", player.robotPlayer.selectRobot.id);

        homeLogic.SendMessage("openDhzd");
        Logic.UiType = 2;
        closeNew(Constant.ButtonName.COLOR);

        Logic.isHome = 0;
    }
    public void updateClick()
    {
        home3D.SendMessage("downDH", player.robotPlayer.selectRobot.id);

        homeLogic.SendMessage("openDhzd");
        Logic.UiType = 3;
        closeNew(Constant.ButtonName.UPDATE);

        Logic.isHome = 0;
    }

    public void evClick()
    {
        home3D.SendMessage("downDH", player.robotPlayer.selectRobot.id);

        homeLogic.SendMessage("openDhzd");
        Logic.UiType = 4;
        Logic.isHome = 0;
        closeNew(Constant.ButtonName.EVOLVE);
    }

    /// <summary>
    /// Below home level 20 it shows a tip with 20 inserted and stops. The saved "openberglevel" is
    /// written only while the berg dot is showing, which hides that dot for this level from then on
    /// (see initTips).
    /// </summary>
    public void bergClick()
    {
        if (Player.Instance.levelHome < 20)
        {
            string notice = Localization.instance.Get("openbergbtntiplevel").Replace("{0}", "20");
            TipsLogic.getTipsLogic().addTips1(notice);
            return;
        }
        Load.init("Berg");
        Logic.isHome = 0;
        closeNew(Constant.ButtonName.BERG);
        if (GameSetting.UILD)
        {
            changeScreen();
        }
        else
        {
            changeScreen1();
        }
        if (bergTip.activeSelf)
        {
            PlayerPrefs.SetInt("openberglevel", Player.Instance.levelHome);
        }
    }

    public void millClick()
    {
        homeLogic.SendMessage("openMill");
    }
    public void millMyClick()
    {
        homeLogic.SendMessage("openMyMill");
    }

    public void rewardClick()
    {
        Load.init("PartRewardGame");
        changeScreen();
        closeNew(Constant.ButtonName.BUY);
        if (GameSetting.UILD)
        {
            changeScreen();
        }
        else
        {
            changeScreen1();
        }
        TalkingDataManager.OnEvent("Click:Btn:Reward");
    }
    /// <summary>
    /// Finds the "StartMoney" object numbered num + 1. It projects that object's position through
    /// the UI camera to screen space, sets the depth to 0, converts it back, and uses the result as
    /// the start point of the money effect.
    /// </summary>
    private void getMoneyDhStart(int num, int money)
    {
        getMoneyDh.startDh();
        GameObject go = GameObject.Find("StartMoney" + (num + 1));
        Vector3 start = go.transform.position;
        Camera myUiCamera = this.uiCamero.gameObject.GetComponent<Camera>();
        Vector3 temp = myUiCamera.WorldToScreenPoint(start);
        temp.z = 0;
        Vector3 start2 = myUiCamera.ScreenToWorldPoint(temp);
        getMoneyDh.addBullet(start2, money);
    }
     
    private void addhireMoney(int num)
    {
    }

    /// <summary>
    /// Selects the robot, then moves the lower panel. If the panel was closed, it opens it and,
    /// once tutorial event 53 is done, plays its first tween. If it was already open and a
    /// different robot is picked, it plays its second tween. Picking the same robot again plays
    /// nothing. Either way the buttons are refreshed and the index is remembered.
    /// </summary>
    public void showDownIcon(int num)
    { 
        player.robotPlayer.setSelectRobot(num);
        addhireMoney(num);
        if (!NGUITools.GetActive(down))
        {
            UITool.OpenUI(down);
            if (Player.Instance.teachManage.isEventOk(53))
            {
                TweenPosition[] dones = down.GetComponentsInChildren<TweenPosition>();
                TweenPosition.MyStart(dones[0], -1);
            }
        }
        else
        {
            if (myNum != num)
            {
                TweenPosition[] dones = down.GetComponentsInChildren<TweenPosition>();
                TweenPosition.MyStart(dones[1], -1);
            }
        }
        
        initChange();
        myNum = num;
    }

    public void hireMoneyClick(int num)
    {
        addhireMoney(num);
    }

    public void showDownIcon2()
    {
        TweenPosition done = down.GetComponentInChildren<TweenPosition>();
        TweenPosition.MyStart(done, -1);
    }

    public void showDownIcon3()
    {
        UITool.CloseUI(down);
    }

    /// <summary>
    /// Needs home level 13. With the day's free fights used, the attack list is built with mode 0
    /// and the configured pvp wear, otherwise with mode 1. Without free fights and fewer than 3
    /// attackers, a warning opens instead of a match. After the pvp tutorial, full parts also give
    /// a warning. Otherwise the radar search starts, with otherUID 0 after the tutorial and -1
    /// during it.
    /// </summary>
    public void pvpClick()
    {
        if (Player.Instance.levelHome < 13)
        {
            string notice = Localization.instance.Get("openbergbtntiplevel").Replace("{0}", "13");
            TipsLogic.getTipsLogic().addTips1(notice);
            return; 
        }
        GameState.fightMode = GameState.FightMode.PVP;
        OtherPlayer.isRevenge = false; 
        if (Player.Instance.pvpNumDay >= Player.Instance.freePvpTotal)
        {
            player.robotPlayer.initAtkList(0, Player.Instance.usePvpWear);
        }
        else
        {
            player.robotPlayer.initAtkList(1, 0);
        } 
        player.robotPlayer.initWarHp();
        List<Robot> temp = player.robotPlayer.atklist;
        if (Player.Instance.pvpNumDay >= Player.Instance.freePvpTotal && (temp.Count == 0 || temp.Count < 3))
        {
            WarTishi.type = 1;
            WarTishi.isMax = false;
            homeLogic.SendMessage("addWarTishi");
        }
        else if (TeacherData.isPvpTeachOk() && player.partsPlayer.isMax())
        {
            WarTishi.isMax = true;
            homeLogic.SendMessage("addWarTishi");
        }
        else
        {
            OtherPlayer.isWar = true;
            OtherPlayer.isRevenge = false;
            if (TeacherData.isPvpTeachOk())
            {
                Player.Instance.otherUID = 0;
            }
            else
            {
                Player.Instance.otherUID = -1;
            }
            
            RadarManage.init("otherPlayer");
            StartBj.isRedar = true;
            changeScreen();
        }
        TalkingDataManager.OnEvent("Click:Btn:PvpButton");
    }

    /// <summary>
    /// After the training tutorial, or with no tutorial running, it loads the pve mission scene.
    /// During the training tutorial it sets pvePointId to the tutorial's point and asks homeLogic
    /// for the battle prompt.
    /// </summary>
    public void pveClick()
    {  
        GameState.fightMode = GameState.FightMode.PVE;
        PveMission.isWarReturn = false;
        player.robotPlayer.initAtkList(0, 0);
        player.robotPlayer.initWarHp(); 
        List<Robot> temp = player.robotPlayer.atklist;
       
        if (TeacherData.isTrainTeachOK()||TeachManage.isTeachStart==false)
        {
            PveMission.isTeachWar = false;
            Load.init("pveMisson");
            if (GameSetting.UILD)
            {
                changeScreen();
            }
            else
            {
                changeScreen1();
            }
        }
        else
        {
            PveMission.isTeachWar = true;
            Player.Instance.pvePointId = Player.Instance.teacherPointId;
            homeLogic.SendMessage("addWarContTishi", Player.Instance.pvePointId);
        }
        closeNew(Constant.ButtonName.PVE);
        TalkingDataManager.OnEvent("Click:Btn:PveButton");
    }

    private bool isInHire()
    {
        return false;
    }

    public void tishi()
    {
        homeLogic.GetComponent<HomeLogic>().tipsLogic.addTips(Localization.instance.Get("noChangeRobot"));
    }

    public void releaseIndent()
    {
        
    }

    public void logClick()
    {
        homeLogic.SendMessage("openLog");
        closeNew(Constant.ButtonName.DOWN);
    }

    public void achieveClick()
    {
        homeLogic.SendMessage("openAchieve"); 
        closeNew(Constant.ButtonName.CJ); 
    }
    public void missionClick()
    {
        homeLogic.SendMessage("openMission");
    }
    public void SettingClick()
    {
        homeLogic.SendMessage("openSetting");
    }

    /// <summary>
    /// Opens the notice list at its first entry, or shows the "notice2" tip when there are no
    /// notices.
    /// </summary>
    public void noticeClick()
    {
        if (Player.Instance.noticeManage.noticeList.Count > 0)
        {
            int idex = 0;
            homeLogic.SendMessage("openNotice", idex);
        }
        else
        {
            homeLogic.SendMessage("addTips", Localization.instance.Get("notice2"));
        }
    }

    /// <summary>
    /// Counts jobs in state 0 or 1.
    /// </summary>
    private int isHaveDownJob()
    {
        int num = 0;
        for (int i = 0; i < jobMap.Count; i++)
        {
            if (jobMap[i].state == 1 || jobMap[i].state == 0)
            {
                num++;
            }
        }
        return num;
    }

    private bool isHaveCanGet()
    {
        for (int i = 0; i < jobMap.Count; i++)
        {
            if (jobMap[i].state == 1)
            {
                return true;
            }
        }
        return false;
    }

    private bool isHaveHireRobot()
    {
        for (int i = start; i < robotList.Count; i++)
        {
            if (robotList[i].hireGetMoney > 0)
            {
                return true;
            }
        }
        return false;
    }

    private bool isNewParts()
    {
        for (int i = 0; i < 5; i++)
        {
            if (Player.Instance.tipsState.parts[i])
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// CancelInvoke lets a repeated click restart the 3-second auto-close. The popup restarts from
    /// zero scale and grows to full size with easeOutBack over 0.5 seconds. Unlike the bar, the
    /// label uses the real level and exp, with the same subtraction of expUpdate above level 1.
    /// </summary>
    public void HomeLevelClick()
    {
        CancelInvoke("CloseLevelTishi");
        levelHomeTishi.transform.localScale = Vector3.zero;
        UITool.CloseUI(levelHomeTishi);
        UITool.OpenUI(levelHomeTishi);
        if (player.levelHome == 1)
        {
            levelHomeTishiLabel.text = "" + (float)player.homeExp + "/" + player.getLevelExp();
        }
        else
        {
            levelHomeTishiLabel.text = "" + (float)(player.homeExp - player.expUpdate[player.levelHome - 2]) + "/" + player.getLevelExp();
        }
        iTween.ScaleTo(levelHomeTishi, iTween.Hash("Scale", Vector3.one, "easetype", iTween.EaseType.easeOutBack, "time", 0.5f, "islocal", true)); 
        Invoke("CloseLevelTishi", 3);
    }

    private void CloseLevelTishi()
    {
        levelHomeTishi.transform.localScale = Vector3.zero;
        UITool.CloseUI(levelHomeTishi);
    }

    public void RankingClick()
    {
        homeLogic.SendMessage("openRanking");
        TalkingDataManager.OnEvent("Click:Btn:Ranking");
    }

    public void PokedexClick()
    {
        Load.init("illustrations");
        changeScreen();
        TalkingDataManager.OnEvent("Click:Btn:Pokedex");
    }

    public void SecretMillClick()
    {
        Load.init("secretmill");
        if (GameSetting.UILD)
        {
            changeScreen();
        }
        else
        {
            changeScreen1();
        }
        TalkingDataManager.OnEvent("Click:Btn:SecretMill");
    }

    /// <summary>
    /// The secret mill button needs the feature flag, time left on the mill timer and a finished
    /// tutorial. The first display in a session also shows the effect, through
    /// showInitSecretMillBtn, but only when no promotion or login gift is open and isShowNotify is
    /// 0; otherwise both stay hidden for now. Later displays show the button without the effect.
    /// </summary>
    public void initSecretMillBtn()
    {
        if (SecretMill.isSecretMill == 1 && checkSecretMillTime() && TeacherData.isTrainEnd())
        {
            if (isInitSecretMill && !Player.Instance.isOpenPromotion && !Player.Instance.isOpenLGift)
            {
                if (Player.Instance.isShowNotify == 0)
                {
                    showInitSecretMillBtn();
                }
                else
                {
                    UITool.CloseUI(secretMillButton);
                    UITool.CloseUI(secretMillTX);
                }
            }
            else
            {
                UITool.OpenUI(secretMillButton);
                UITool.CloseUI(secretMillTX);
            }
        }
        else
        {
            UITool.CloseUI(secretMillButton);
            UITool.CloseUI(secretMillTX);
        }
    }

    /// <summary>
    /// The comment button needs the space, so the secret mill button moves to x 30 at 0.9 scale;
    /// without the comment button it sits at x 75 at full scale.
    /// </summary>
    public void initBtnsPosition()
    {
        if (Player.Instance.isOpenComment())
        {
            if (secretMillButton.activeSelf)
            {
                secretMillButton.transform.localPosition = new Vector3(30, 0);
                secretMillButton.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            }
            UITool.OpenUI(commentBtn);
        }
        else
        {
            if (secretMillButton.activeSelf)
            {
                secretMillButton.transform.localPosition = new Vector3(75, 0);
                secretMillButton.transform.localScale = Vector3.one;
            }
            
            UITool.CloseUI(commentBtn);
        }
    }

    public void showInitSecretMillBtn()
    {
        if (SecretMill.isSecretMill == 1 && checkSecretMillTime() && TeacherData.isTrainEnd())
        {
            UITool.OpenUI(secretMillButton);
            UITool.OpenUI(secretMillTX);
            isInitSecretMill = false;
        }
        else
        {
            UITool.CloseUI(secretMillButton);
            UITool.CloseUI(secretMillTX);
        }
    }

    /// <summary>
    /// True while SecretMill.secretMillTime is still ahead of realtimeSinceStartup.
    /// </summary>
    private bool checkSecretMillTime()
    {
        if (SecretMill.secretMillTime - Time.realtimeSinceStartup > 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public void promotionClick()
    {
        int type = 1;
        homeLogic.SendMessage("openPromotionUI", type);
    }

    public void activityClick()
    {
        if (Player.Instance.levelHome < 15)
        {
            string notice = Localization.instance.Get("openbergbtntiplevel").Replace("{0}", "15");
            TipsLogic.getTipsLogic().addTips1(notice);
            return;
        }
        Load.init("gameactivity");
        if (GameSetting.UILD)
        {
            changeScreen();
        }
        else
        {
            changeScreen();
        }
        TalkingDataManager.OnEvent("Click:Btn:Activity");
    }

    /// <summary>
    /// Storage.robotId is set to 3 after the transition has started.
    /// </summary>
    public void hireClick()
    {
        Load.init("storage");
        closeNew(Constant.ButtonName.LET);
        if (GameSetting.UILD)
        {
            changeScreen();
        }
        else
        {
            changeScreen1();
        }
        Storage.robotId = 3;
        TalkingDataManager.OnEvent("Click:Btn:Storage");
    }

    public void guildClick()
    {
        if (Player.Instance.levelHome < 13)
        {
            string notice = Localization.instance.Get("openbergbtntiplevel").Replace("{0}", "13");
            TipsLogic.getTipsLogic().addTips1(notice);
            return;
        }
        
        Load.init("gameguild");
        changeScreen();
        TalkingDataManager.OnEvent("Click:Btn:Guild");
    }

    public void MarketRevewBtnClick()
    {
        homeLogic.SendMessage("openComment");
        TalkingDataManager.OnEvent("Click:Btn:Comment");
    }

    /// <summary>
    /// Each of the three sprites takes the part at its index of the '|'-split string, and SpritWH
    /// is then applied to it.
    /// </summary>
    private void InitIcons(string str)
    {
        string[] icons1 = str.Split('|');
        for (int i = 0; i < icons.Length; i++)
        {
            icons[i].spriteName = icons1[i];
            icons[i].SpritWH();
        }
    }

    public void PackageMillClick()
    {
        homeLogic.SendMessage("ShowPackagesShop");
    }

    /// <summary>
    /// True when any of the first 6 missions has money waiting, or when any diamond mission point
    /// has its star requirement met by that mission's current stars and is still unclaimed.
    /// </summary>
    private bool ShowPveMissionTip()
    {
        for (int i = 0; i < 6; i++)
        {
            if (pointManage.getMissionMoney(i))
            {
                return true;
            }
        }
        for (int i = 0; i < PveDiamondManager.instance.missions.Count; i++)
        {
            for (int j = 0; j < PveDiamondManager.instance.missions[i].points.Count; j++)
            {
                int stars = PveDiamondManager.instance.CountCurrentStars(i);
                if (stars >= PveDiamondManager.instance.missions[i].points[j].stars && !PveDiamondManager.instance.missions[i].points[j].geted)
                {
                    return true;
                }
            }
        }

        return false;
    }

    void initBj()
    { 
        UITool.setSpriteLanguage(updateLevel); 
        UITool.setSpriteLanguage(newRobotCont.GetComponent<UISprite>()); 
    }

    public void openTaskButton()
    {
        int type = 0;
        homeLogic.SendMessage("openTask", type);
    }

    public void openTaskTishi()
    {
        int type = 0;
        CareerTask temp = Player.Instance.taskManage.getCurrentMap();
        Player.Instance.isTeacherTask = true;
        homeLogic.SendMessage("openTask", type);
        UITool.CloseUI(myHand);
    }

    public void openLogin()
    {
        homeLogic.SendMessage("openLGiftUI"); 
    }

    /// <summary>
    /// Two chains run in turn, so a later match overrides an earlier one. The first chain picks
    /// rmb, then money, then exp. The second picks mood, then color, then same-part, then berg.
    /// Each text is split on '_', with the count at index 2 and the id at index 1. For example,
    /// "p_2_5" shows "samePart3" with "x5". A berg reward uses the second sprite with that berg's
    /// picture.
    /// </summary>
    public void initTaskReward()
    {
        CareerTask temp = Player.Instance.taskManage.getCurrentMap();
        if (temp != null)
        {
            TaskReward tr = temp.initReWard();
            if (tr.rmbNum > 0)
            {
                UITool.OpenUI(rewardSprite1.gameObject);
                UITool.CloseUI(rewardSprite2.gameObject);
                rewardSprite1.spriteName = "rmb";
                rewardNum.text = "x" + tr.rmbNum;
                rewardSprite1.width = 40;
                rewardSprite1.height = 36;
            }
            else if (tr.moneyNum > 0)
            {
                UITool.OpenUI(rewardSprite1.gameObject);
                UITool.CloseUI(rewardSprite2.gameObject);
                rewardSprite1.spriteName = "money";
                rewardNum.text = "x" + tr.moneyNum;
                rewardSprite1.width = 41;
                rewardSprite1.height = 43;
            }
            else if (tr.expNum > 0)
            {
                UITool.OpenUI(rewardSprite1.gameObject);
                UITool.CloseUI(rewardSprite2.gameObject);
                rewardSprite1.spriteName = "expcube";
                rewardNum.text = "x" + tr.expNum;
                rewardSprite1.width = 50;
                rewardSprite1.height = 51;
            }

            if (tr.moodNum > 0)
            {
                UITool.OpenUI(rewardSprite1.gameObject);
                UITool.CloseUI(rewardSprite2.gameObject);
                rewardSprite1.spriteName = "samename1";
                rewardNum.text = "x" + tr.moodNum;
                rewardSprite1.width = 42;
                rewardSprite1.height = 40;
            }
            else if (tr.colorNum > 0)
            {
                UITool.OpenUI(rewardSprite1.gameObject);
                UITool.CloseUI(rewardSprite2.gameObject);
                rewardNum.text = "x" + tr.colorNum;
                rewardSprite1.spriteName = "sameColor";
                rewardSprite1.width = 26;
                rewardSprite1.height = 50;
            }
            else if (tr.samePartstr != null)
            {
                UITool.OpenUI(rewardSprite1.gameObject);
                UITool.CloseUI(rewardSprite2.gameObject);
                string[] samepart = tr.samePartstr.Split('_');
                rewardNum.text = "x" + samepart[2];
                rewardSprite1.spriteName = "samePart" + (int.Parse(samepart[1]) + 1);
                rewardSprite1.width = 50;
                rewardSprite1.height = 49;
            }
            else if (tr.bergstr != null)
            {
                UITool.CloseUI(rewardSprite1.gameObject);
                UITool.OpenUI(rewardSprite2.gameObject);
                string[] bergs = tr.bergstr.Split('_');
                rewardNum.text = "x" + bergs[2];
                Berg berg = Player.Instance.bergGame.getBerg(int.Parse(bergs[1]));
                rewardSprite2.spriteName = berg.picture;

            }

        }

    }
}
