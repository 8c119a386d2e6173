/*
 * Holds one player's state and owns every per-player manager, reached through the lazily built
 * static Instance. The first read of Instance runs the constructor, which creates the managers
 * with PartsPlayer and RobotPlayer sharing one PartsDadaManage. It then loads XML configuration
 * and PlayerPrefs values, picks the localization, and finishes setup in a fixed order. Balance
 * changes go through add* methods that clamp at zero and report to jobManage. Home level uses
 * expUpdate as cumulative exp thresholds, with a real level and a displayed "show" level that
 * catches up through addShowHomeExp.
 */
using UnityEngine;
using System.Collections.Generic;

public class Player
{

    public bool isTestLoad = false;
    public long tempRecodId = -1;
    public long uid=-1;
	public string uCode="-1";
    public string name="default";
    public PartsDadaManage partsDadaManage;
    public BufferDataManage bufferDataManage;
    public ColorDataManage colorDataManage;
    public List<ColorRobot> colorList;
    public PartsPlayer partsPlayer;
    public RobotPlayer robotPlayer;
    public RobotPlayer robotOtherPlayer;
    public OtherPlayerData otherData;
    public PointManage pointManage;
    public WarRecordManage warRecordManage;
    public GamePrice gamePrice;
    public IconTrans iconTrans;
    public Dictionary<string, GoodsData> goodsList;
    public List<SecretGoodsData> secretGoodsList;
    public PromotionManage promotionManage;
    public GameActivityManage gameActivityManage;
    public byte isShowNotify = 0;
    public byte isNotify = 0;
    public int rmb = 0;

    public long money = 0;

    public int levelHome = 1;
    public int fieldId = 0;
    public int homeExp = 0;
    public int cupNum = 0;

    #region myParmes
    public Dictionary<string,Friend> friendMap=new Dictionary<string,Friend>();
    public int usePvpWear=20;
    /// <summary>
    /// Replaced wholesale by setSha256.
    /// </summary>
    public byte[] sha256 = new byte[] { 1, 2, 3 };
    public byte[] robotShowLevel = new byte[] { 1, 5, 8, 20, 30 };

    #endregion

    /// <summary>
    /// Cumulative home exp thresholds: entry levelHome - 1 is the total homeExp needed to leave
    /// that level, and the list length is the highest level.
    /// </summary>
    public List<int> expUpdate;

    public int addXI = 10000;

    public int[] needCupList = new int[] { 200, 300, 400, 500, 600 };

    public float[] addCupList = new float[] { 7, 10, 12, 15, 16 };

    public List<HeartEvent> heartEvenlist = new List<HeartEvent>();

    #region myparame2
    public int twoBufferNeedLevel = 17;
    public List<Friend> friendlist;
    public int maxPointId = -1;
    public int projectTime = 0;

    public int pvePointId = 0;

    public int pveMissionId = 0;

    public int teacherPointId = 0;

    public byte isPvpSuccess = 0;

    public int buttonTeacherId = -1;

    public int activMoneyWear = 0;
    public int activChipWear = 0;
    public int activBergWear = 0;

    public RewardPartsData rewardData;
    public PveWarEndCont pveWarEndCont;
    public PvpWarEnd pvpWarEnd;
    public WarData warData;
    public LogRecordManage logManage;
    public DownVerson verson;

    public long otherUID = 0;

    public AchieveGame achieveGame;

    public TeachManage teachManage;

    public int showHomeExp = 0;
    public int showHomeLevel = 0;

    public JobManage jobManage;

    public PlayerFaceBook facebook;

    public GiftMessageManage giftManage;

    public GameRecord gameRecord;

    public string myAccount = string.Empty;

    public string myAccountCode = string.Empty;

    public WarPostionPlayer warPostionPlayer;

    public NoticeManage noticeManage;

    public int teacherWarState = 0;

    public TipsState tipsState;

    public bool isWarStart = false;

    public int pveStarGold = 0;

    public TotalLogic totalLogic;

    public bool isAttackClick = false;

    public int commentState = 0;

    public List<UpdateMoney> upMoneyList;

    public GameRank gameRank;

    public bool isFailAction = false;

    public MoodGame moodGame;

    public List<CMData> chipsMissionList;

    public string goodOpenedId = "ruletest50gold1|ruletest50gold2|ruletest50gold3";
    public string goodBuyedId = string.Empty;

    /// <summary>
    /// Pipe-separated ints, split by getBergLevel into eight values.
    /// </summary>
    public string bergLevel = "1|1|20|20|30|30|40|40";

    public BergGame bergGame;

    public bool isOpenPromotion = false;
    public bool isOpenLGift = false;

    public MyUnion myunion;

    public GiftGame giftGame;

    public int pvpNumDay = 0;
    public int freePvpTotal = 0;

    public int rechargePackgeLeftTime = 0;

    public int openLGiftNeedLevel = 8;

    /// <summary>
    /// Indexed by levelHome - 1 in initFreeTotalPvp, so it needs at least as many entries as the
    /// highest home level.
    /// </summary>
    public List<Repair> repairList;

    public int exp=0;

    public int leftRenameNum=0;

    public int cupType = 0;

    public TaskManage taskManage;

    public bool isTeacherTask=false;

    public LoginGiftGame LGiftGame;

    public int rentQuickSecPerRmb=0;//秒替代rmb的次数

    public ChargeData chargeData;

    #endregion

    public GameLeague gameLeague;

    public bool tempOpenPromotion = false;

    public byte isBreakTalk = 0;//0 表示默认不屏蔽，1表示屏蔽队伍聊天

    public Player()
    {
        this.partsDadaManage = new PartsDadaManage();
        this.bufferDataManage = new BufferDataManage();
        // The parts inventory and the robots share one PartsDadaManage, so both draw parts from
        // the same data manager.
        this.partsPlayer = new PartsPlayer(this.partsDadaManage);

        this.robotPlayer = new RobotPlayer(this.partsDadaManage);

        this.pointManage = new PointManage();

        this.pveWarEndCont = new PveWarEndCont();
        this.colorDataManage = new ColorDataManage();

        this.pvpWarEnd = new PvpWarEnd();

        this.warData = new WarData();

        this.warRecordManage = new WarRecordManage();

        this.rewardData = new RewardPartsData();

        this.logManage = new LogRecordManage();

        this.achieveGame = new AchieveGame();
        this.friendlist = new List<Friend>();
        this.teachManage = new TeachManage();
        this.jobManage = new JobManage();

        this.verson = new DownVerson();

        this.facebook = new PlayerFaceBook();

        this.giftManage = new GiftMessageManage();

        this.gameRecord=new GameRecord();

        this.tipsState = new TipsState();
        
        this.noticeManage = new NoticeManage();

        this.warPostionPlayer = new WarPostionPlayer();

        this.gameRank = new GameRank();

        this.moodGame = new MoodGame();

        this.bergGame = new BergGame();

        this.promotionManage = new PromotionManage();

        this.gameActivityManage = new GameActivityManage();

        this.giftGame = new GiftGame();

        this.myunion = new MyUnion();

        this.taskManage = new TaskManage();

        this.LGiftGame = new LoginGiftGame();

        this.gameLeague = new GameLeague();

        gameLeague.initData();
    }

    /// <summary>
    /// Stays null until Instance is first read; setInstanceNull puts it back to null so the next
    /// read rebuilds everything.
    /// </summary>
    private static Player instance = null;

    /// <summary>
    /// Clamps exp to the range 0 to 99999999; for example, 99999990 plus 20 gives 99999999.
    /// </summary>
    public void addExp(int num)
    {
        this.exp += num;
        if (this.exp > 99999999)
        {
            this.exp = 99999999;
        }else if(exp<0){
            exp = 0;
        }
    }

    /// <summary>
    /// Reads the free PvP count and wear cost for the current home level; level 1 reads
    /// repairList[0]. It runs again after every home level change.
    /// </summary>
    public void initFreeTotalPvp()
    {
        this.freePvpTotal = repairList[levelHome - 1].noweartime;
        this.usePvpWear = repairList[levelHome - 1].nowear;
    }

    /// <summary>
    /// 得到竞技场修复点和scroe
    /// </summary>
    /// <returns></returns>
    public int[] getBergLevel()
    {
        int[] list = GameTool.SplitString(bergLevel, '|');
        return list;
    }

    /// <summary>
    /// 得到工程场剩余时间
    /// </summary>
    /// <returns></returns>
    public int getProjectTime()
    {
        // projectTime is treated as a moment in whole seconds since app start, so the result
        // counts down and goes negative once passed; for example, 600 at 450 seconds elapsed gives
        // 150.
        return projectTime - (int)Time.realtimeSinceStartup;
    }

    //取得cj提示全局变量
    public void addCjTIshi(int type, string mycont)
    {

        // Looks up the TotalLogic component on the object named netTotalLogic once and caches it;
        // that object must exist in the scene on the first call.
        if (null == totalLogic)
        {
            totalLogic = GameObject.Find("netTotalLogic").GetComponent<TotalLogic>();
        }
        totalLogic.addCjTishi(type, mycont);
    }

    /// <summary>
    /// Copies aa and appends three bytes with values 1, 2 and 3; for example, a 32-byte input gives
    /// a 35-byte array.
    /// </summary>
    public void setSha256(byte[] aa)
    {
        sha256 = new byte[aa.Length + 3];
        for (int i = 0; i < aa.Length; i++)
        {
            sha256[i] = aa[i];
        }
        for (int k = aa.Length; k < sha256.Length; k++)
        {
            sha256[k] = (byte)(k - aa.Length + 1);
        }
    }
    public static void setInstanceNull()
    {
        instance = null;
    }


    public static Player Instance
    {
        get
        {
            if (instance == null)
            {
                // instance is assigned before the rest of setup runs, so code reached during setup
                // that reads Player.Instance gets this partly built object instead of building
                // another.
                instance = new Player();
                instance.iconTrans = new IconTrans();
                instance.iconTrans.init();
                instance.initColoList();
                instance.gamePrice = GallavexXmlTools.Deserialize<GamePrice>("xml/GamePrice.xml");
                instance.gamePrice.init();
                instance.expUpdate = GallavexXmlTools.Deserialize<List<int>>("xml/expHomeUpDate.xml");
                instance.repairList = GallavexXmlTools.Deserialize<List<Repair>>("xml/repair.xml");
				#region 这里一定要代码紧密关联：GallavexXmlTools.asset里面的数据必须先加载
				instance.uCode = PlayerPrefs.GetString("uCode", "-1");
				// "-1" is the PlayerPrefs default, so a missing saved code falls back to
				// GameSetting.UID.
				if (instance.uCode.Equals("-1"))
				{
					instance.uCode=GameSetting.UID;
				}
				
                // myinit needs the managers from the constructor and may overwrite levelHome from
                // PlayerPrefs, which initFreeTotalPvp below relies on.
                instance.myinit();
				#endregion
                // Any language not listed falls back to the English table.
                string myLanguage = GameSetting.getSystemLanguage();

                string xmlName = "";
                if (myLanguage.Equals("Spanish"))
                {
                    xmlName = "languageSpanish";
                }
                else if (myLanguage.Equals("Chinese"))
                {
                    xmlName = "languageChinese";
                }
                else if (myLanguage.Equals("German"))
                {
                    xmlName = "languageGerman";
                }
                else if (myLanguage.Equals("Russian"))
                {
                    xmlName = "languageRussian";
                }
                else if (myLanguage.Equals("French"))
                {
                    xmlName = "languageFrench";
                }
                else if (myLanguage.Equals("Portuguese"))
                {
                    xmlName = "languagePortuguese";
                }
                else if (myLanguage.Equals("Japanese"))
                {
                    xmlName = "languageJapanese";
                }
                else if (myLanguage.Equals("Korean"))
                {
                    xmlName = "languageKorean";
                }
                else
                {
                    xmlName = "languageEnglish";
                }

                // The localization is reset only when the chosen table is present in
                // GallavexXmlTools.asset; otherwise the current one stays.
                if (GallavexXmlTools.asset.ContainsKey(xmlName))
                {
                    Localization.instance.ReSet(GallavexXmlTools.asset[xmlName]);
                }
                instance.upMoneyList = GallavexXmlTools.Deserialize<List<UpdateMoney>>("xml/updateMoney.xml");

                for (int i = 0; i < instance.upMoneyList.Count; i++)
                {
                    instance.upMoneyList[i].init();
                }

                instance.chargeData = GallavexXmlTools.Deserialize<ChargeData>("xml/ChargeData.xml");
                instance.chargeData.init();
                MyUnion.index = 0;

                // Needs both repairList from above and the levelHome that myinit may have
                // restored.
                instance.initFreeTotalPvp();
                if (!GameSetting.LocalXml)
                {
                    ResourceLoader.instance.NextStep();
                }



                byte[] testRemmber = new byte[10];

                TeacherData.initInButtonMap(testRemmber);
                // int.Parse throws on a saved value that is not a number; the default "0" parses.
                instance.pveMissionId = int.Parse(PlayerPrefs.GetString("pvemissionId", "0"));

                if (GameSetting.LD)
                {
                    // Changes the static cap used by every PartsPlayer's isMax and countToString.
                    Constant.maxPartsCount = 40;
                }

                instance.robotPlayer.initSpareRobotMap();

                instance.moodGame.init();

                // byte.Parse of the saved value; an absent key gives "0".
                instance.isBreakTalk = byte.Parse(PlayerPrefs.GetString("beachTalk", "0"));

                string talkindex = PlayerPrefs.GetString("talkindex", "0");
                instance.myunion.talkindex = long.Parse(talkindex);

                TalkNet.INSTANCE.initToLanguage(myLanguage);
                TalkNet.INSTANCE.getTranTalk();
            }
            return instance;
        }
    }

    public void LoadAsset()
    {
    }

    /// <summary>
    /// Lets callers check for an instance without triggering the full build that reading Instance
    /// causes.
    /// </summary>
    public static bool isNullInstance()
    {
        if (instance == null)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// One ColorRobot per color index from 0 to colorDataManage.length - 1; num is filled in later
    /// by loadColorList, by position.
    /// </summary>
    public void initColoList()
    {
        colorList = new List<ColorRobot>();
        for (int i = 0; i < colorDataManage.length; i++)
        {
            ColorRobot my = new ColorRobot();
            my.type = i;
            my.color = this.colorDataManage.getColorData(my.type).color;
            colorList.Add(my);
        }
    }

    /// <summary>
    /// Runs only when BeelzebubRpcClient.getIsNet() is false, restoring saved progress from
    /// PlayerPrefs. Each key reads the sentinel "null" when absent and is then skipped, leaving the
    /// field at its default.
    /// </summary>
    public void myinit()
    {
		if(!BeelzebubRpcClient.getIsNet())
        {
            string buttonTeacherStr = PlayerPrefs.GetString("buttonTeacher", "null");
            if (!buttonTeacherStr.Equals("null"))
            {
                buttonTeacherId = int.Parse(buttonTeacherStr);
            }
            string teacherState = PlayerPrefs.GetString("teacher", "null");
            if (!teacherState.Equals("null"))
            {
                teachManage.loadTeachState(int.Parse(teacherState));
            }
            string teacherPoint = PlayerPrefs.GetString("teacherPointId", "null");
            if (!teacherPoint.Equals("null"))
            {
                teacherPointId = int.Parse(teacherPoint);
            }
            string pvpSuccess = PlayerPrefs.GetString("pvpSuccess", "null");
            if (!pvpSuccess.Equals("null"))
            {
                isPvpSuccess = byte.Parse(pvpSuccess);
            }


            string homeExpStr = PlayerPrefs.GetString("homeExp", "null");
            if (!homeExpStr.Equals("null"))
            {
                // Stored as "exp|level"; for example, "350|4" gives homeExp 350 and levelHome 4,
                // and the displayed values start equal to them.
                int[] my = GameTool.SplitString(homeExpStr, '|');
                homeExp = my[0];
                levelHome = my[1];
                showHomeExp = homeExp;
                showHomeLevel = levelHome;
                TalkingDataManager.SetAccountLevel(levelHome);
            }


            string npcPointStr = PlayerPrefs.GetString("maxPointId", "null");
            if (!npcPointStr.Equals("null"))
            {
                maxPointId = int.Parse(npcPointStr);
                pointManage.testInit(maxPointId);
            }
        }
    }

    public int getTeacherType()
    {
       // Returns 0 when no teacher is active.
       if(teachManage.currentTeacher==null){
           return 0;
       }
        return teachManage.currentTeacher.type;
    }

    /// <summary>
    /// Max once levelHome reaches the number of thresholds; with 30 entries, level 30 is max.
    /// </summary>
    public bool isLevelMax()
    {
        if (levelHome >= this.expUpdate.Count)
        {
            return true;
        }
        return false;
    }

    public bool isShowLevelMax()
    {
        if (showHomeLevel >= this.expUpdate.Count)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Exp span of the displayed level: level 1 uses expUpdate[0], higher levels the difference
    /// between two cumulative thresholds. With [100, 250, 450], level 3 gives 450 - 250 = 200.
    /// showHomeLevel must be at least 1.
    /// </summary>
    public int getLevelExp()
    {
        int exp = 0;
        if (showHomeLevel < 2)
        {
            exp = expUpdate[showHomeLevel - 1];
        }
        else
        {
            exp = expUpdate[showHomeLevel - 1] - expUpdate[showHomeLevel - 2];
        }
        return exp;
    }

    /// <summary>
    /// With [100, 250, 450], level 1 and homeExp 90, adding 200 gives 290. The first check raises
    /// the level to 2, the loop raises it to 3 (290 &gt;= 250), and it stops at 450. Reaching level
    /// 13 on any of these steps calls addWearPvpTeacher, and the loop also stops at level 100.
    /// </summary>
    public void addHomeExp(int exp)
    {
        if (!isLevelMax())
        {
            this.homeExp += exp;
            if (this.homeExp >= this.expUpdate[levelHome - 1])
            {
                this.levelHome++;
                if (this.levelHome == 13)
                {
                    instance.warPostionPlayer.addWearPvpTeacher();
                }
            }
            while (this.levelHome < 100 && this.homeExp >= this.expUpdate[levelHome - 1])
            {
                this.levelHome++;
                if (this.levelHome == 13)
                {
                    instance.warPostionPlayer.addWearPvpTeacher();
                }
            }
            TalkingDataManager.SetAccountLevel(levelHome);
            // A level change alters the free PvP and wear values, so they are re-read here.
            this.initFreeTotalPvp();
        }
    }

    /// <summary>
    /// Moves the displayed exp toward the real homeExp without passing it, then raises
    /// showHomeLevel past every threshold the displayed exp has reached. It does nothing once the
    /// two exp values match or the displayed level is max.
    /// </summary>
    public void addShowHomeExp(int exp)
    {
        if (this.showHomeExp != this.homeExp && !this.isShowLevelMax())
        {
            this.showHomeExp += exp;
            if (this.showHomeExp >= this.homeExp)
            {
                this.showHomeExp = this.homeExp;
            }
            while (this.showHomeExp >= this.expUpdate[showHomeLevel - 1])
            {
                this.showHomeLevel++;
            }
        }
    }

    public void addCupNum(int num)
    {
        this.cupNum += num;
        if (cupNum < 0)
        {
            cupNum = 0;
        }
    }

    /// <summary>
    /// rmb floors at 0. With a non-null reason, spending (negative num) is added to jobManage's
    /// usage and reported as diamond use, and zero or positive num is reported as a reward; a null
    /// reason skips all tracking.
    /// </summary>
    public void addRmb(int num,string diamondReason)
    {
        this.rmb += num;
        if (rmb < 0)
        {
            rmb = 0;
        }

        if (diamondReason != null) {
             if (num < 0) {
                Instance.jobManage.addUseRmb(-num);
				 TalkingDataManager.OnUseDiamond(diamondReason, -num);
            }
            else {
                TalkingDataManager.OnRewardDiamond(diamondReason, num);
            }
        }
    }

    /// <summary>
    /// Only gains are counted toward jobManage, and they are counted before the floor at 0 is
    /// applied.
    /// </summary>
    public void addMoney(int num)
    {
        this.money += num;
        if (num > 0)
        {
            this.jobManage.addGetMoneyNum(num);
        }
        if (money < 0)
        {
            money = 0;
        }
    }

    /// <summary>
    /// Overwrites the core values from server data and syncs the displayed exp and level, so no
    /// catch-up is pending after loading.
    /// </summary>
    public void loadBase(BaseData baseData)
    {
        this.rmb = baseData.rmb;
        this.money = baseData.money;
        this.levelHome = baseData.levelHome;
        TalkingDataManager.SetAccountLevel(levelHome);
        this.cupNum = baseData.cupNum;
        this.homeExp = baseData.expHome;
        this.name = baseData.name;
        this.fieldId = baseData.fieldId;
        this.showHomeExp = homeExp;
        this.showHomeLevel = levelHome;

    }

    public void loadDataPartsPlayer(List<PartsLoadData> list, List<int> evolveExpList, List<byte> rarityAddlist)
    {
        this.partsPlayer.loadData(list, evolveExpList, rarityAddlist);
    }

    /// <summary>
    /// Loads into the given PartsPlayer instead of this player's own inventory.
    /// </summary>
    public void loadDataPartsPlayer2(PartsPlayer pla,List<PartsLoadData> list, List<int> evolveExpList, List<byte> rarityAddlist)
    {
        pla.loadData(list, evolveExpList, rarityAddlist);
    }

    /// <summary>
    /// Loads into the robotPlayer's own robotlist with flag 0; the other-player load passes 1.
    /// </summary>
    public void loadDataRobotPlayer(List<RobotLoadData> list)
    {
        this.robotPlayer.loadData(robotPlayer.robotlist, list, 0);
    }

    /// <summary>
    /// Forwards only when data.id is at least robotlist.Count - 1; with 5 robots, that means id 4
    /// or higher.
    /// </summary>
    public void loadNewRobot(RobotLoadData data)
    {
        if (data.id >= robotPlayer.robotlist.Count - 1)
        {
            robotPlayer.loadNewData(data);
        }
    }

    /// <summary>
    /// list must not be longer than colorList, because entries are matched by index.
    /// </summary>
    public void loadColorList(List<int> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            colorList[i].num = list[i];
        }
    }

    /// <summary>
    /// Each call builds a fresh RobotPlayer on the same PartsDadaManage, so robots from the
    /// previously viewed player are not kept.
    /// </summary>
    public void loadDataRobotOtherPlayer(List<RobotLoadData> list)
    {
        robotOtherPlayer = null;
        robotOtherPlayer = new RobotPlayer(this.partsDadaManage);
        robotOtherPlayer.loadData(robotOtherPlayer.robotlist, list, 1);
    }

    public void loadOtherData(OtherPlayerData data)
    {
        this.otherData = null;
        this.otherData = data;
    }

    /// <summary>
    /// Finds the netTotalLogic object again on every call, with no caching.
    /// </summary>
    public void openHelp(string str)
    {
        TotalLogicUI my = GameObject.Find("netTotalLogic").GetComponent<TotalLogicUI>();
        my.openHelp(str);
    }
    /// <summary>
    /// The comment prompt needs home level 13 or more and a commentState other than 2.
    /// </summary>
    public bool isOpenComment()
    {
        if (instance.levelHome < 13)
        {
            return false;
        }
        if (commentState == 2)
        {
            return false;
        }

        return true;
    }


    /// <summary>
    /// Both flags are reset, then promotion opens at level 12 or more, and initOpenGift may then
    /// take precedence over it.
    /// </summary>
    public void initPromotion()
    {
        isOpenPromotion = false;
        this.isOpenLGift=false;
        if (instance.levelHome >= 12)
        {
            isOpenPromotion = true;
        }

        initOpenGift();
    }

    public void initOpenGift()
    {

        // While the login gift is open, an open promotion is moved into tempOpenPromotion, so only
        // one of the two shows; for example, level 12 with gifts remaining opens the gift and
        // parks the promotion.
        if (instance.levelHome >= openLGiftNeedLevel && !LGiftGame.isAllgive)
        {
            isOpenLGift = true;

            if (isOpenPromotion)
            {
                tempOpenPromotion = true;
                isOpenPromotion = false;
            }

        }
    }

    /// <summary>
    /// Moves commentState from 0 to 3 only; every other state is left as is.
    /// </summary>
    public void setCommentWarToHome()
    {
        if (commentState == 0)
        {

            commentState = 3;

        }
    }

    /// <summary>
    /// Stores the state and then sends job action 25.
    /// </summary>
    public void setComment(int type)
    {
        commentState = type;
        CheckWarMessage.INSTANCE.sendJobAction(25, null);
    }

    /// <summary>
    /// Uses SendMessage to call openNoteachTalk on the netTotalLogic object with localized text,
    /// then marks a talk as shown in TeacherData.isTalk.
    /// </summary>
    public void talkWar()
    {
        GameObject my = GameObject.Find("netTotalLogic");
        
        my.SendMessage("openNoteachTalk", Localization.instance.Get("talk150"));
        TeacherData.isTalk = true;
    }
    public void breaktalk()
    {
        GameObject my = GameObject.Find("netTotalLogic");
        
        my.SendMessage("openNoteachTalk", Localization.instance.Get("talk108"));
        TeacherData.isTalk = true;
    }

    /// <summary>
    /// Returns the award string for a boss point and null for any other point.
    /// </summary>
    public string getPointEgg()
    {
        PointData tData = pointManage.getPointData(pvePointId);
        if (tData.isBoss == 1)
        {
            return tData.awardNum;
        }
        return null;
    }

    /// <summary>
    /// Charges rmbNum first, then checks the first count war positions; count must not exceed
    /// either list. Each position below maxWear is restored to full and loses its repair flag, and
    /// the robot at the same index is collected. The position list and robotlist are assumed to
    /// line up by index.
    /// </summary>
    public void RepairAllRobots(int rmbNum,int count)
    {
        List<Robot> robots=new List<Robot>();
        Instance.addRmb(-rmbNum, "REPAIR_ROBOT");
        robots.Clear();
        List<WarPostion> postions=Instance.warPostionPlayer.list;
        for (int i = 0; i < count; i++)
        {
            if (postions[i].wear < postions[i].maxWear)
            {
                postions[i].wear = postions[i].maxWear;
                if (postions[i].isRepair)
                {
                    postions[i].isRepair = false;
                }


                robots.Add(robotPlayer.robotlist[i]);
            }
        }

        HomeMessage.INSTANCE.SendRepairAll(rmbNum, robots);
    }

    /// <summary>
    /// Only the name "robot" is handled; any other name does nothing.
    /// </summary>
    public void changeLogic(string name, int fromNum, int toNum)
    {
        if(name.Equals("robot")){
            robotPlayer.homeChaneRobot(fromNum,toNum);
        }
    }
}
