/*
 * Sets up a test fight from inspector values. Awake puts the global settings into test mode and
 * deactivates the game manager. Once ResourceLoader reports done, Update calls DoStart. DoStart
 * fills Player.Instance with a parts inventory, three player robots, three enemy robots and
 * colours, copies debug options into statics, requests the FightScene load and adds the setup for
 * the crystal, money/exp and union war modes. It then destroys this component, so the setup runs
 * once. TestCyrstalNextRound is a separate static helper that swaps in a new crystal boss and
 * advances a running crystal fight.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using UnityEngine;
using GameMessageProtocol;

public class TestDataRbx : MonoBehaviour
{
    //测试战斗

    public enum TestPartsName
    {
        cowboy,
        dragon,
        sumurai,
        sparta,
        knight,
        ninja,
        pirate,
        zombie,
        pharaoh,
        skeleton,
        wukong,
        panda,
        football,
        orca,
        monk,
        car,
        train,
        tank,
        zeus,
        police,
        punk,
        lee,
        boxer,
        chef,
        joker,
        pumpkin,
        santaclaus,
        lego,
        viking,
        plan
    }

    public enum TestPartsQ
    {
        IRON,
        COPPER,
        SILVER,
        GOLD,
        TITANIUM
    }

    /// <summary>
    /// Weapon choice for each robot slot. When testPVE is off, addRobotPlayer and
    /// addRobotOtherPlayer turn each value into a fixed weapon part id.
    /// </summary>
    public enum TestWeaponType
    {
        Spear,
        Double,
        Gun,
        Heavy,
        Shield,
        Fire,
        Ice
    }

    public GameObject gamemanager;
    public bool testBuff;
    public int[] testBuffType;
    public int[] testBuffValues;
    /// <summary>
    /// DoStart copies this into GameState.fightMode, and the value then picks which mode-specific
    /// setup runs.
    /// </summary>
    public GameState.FightMode fightMode;
    /// <summary>
    /// When true, Start clears Unity's caching store, which runs before the first Update can reach
    /// DoStart.
    /// </summary>
    public bool CleanCache = false;

    public bool showStatus;
    public int lockDamage;
    /// <summary>
    /// A non-empty value is copied to GameState.fightEffects in DoStart, together with
    /// backgroundName.
    /// </summary>
    public string fightEffects;
    public float playerScale;
    public float npcScale;
    /// <summary>
    /// DoStart copies the instance scales into these statics and then destroys this component, so
    /// other code has to read the static copies.
    /// </summary>
    public static float playerScaleS;
    public static float npcScaleS;

    public string boss_anim;

    public bool debug;
    /// <summary>
    /// Static copy of debug, set in DoStart for the same reason as the scale statics.
    /// </summary>
    public static bool debugS;

    /// <summary>
    /// These three values are pushed into AiLogic's statics in Awake.
    /// </summary>
    public bool useSpeciallyAi;
    public int speciallyAi;
    public int homeLevel;

    /// <summary>
    /// When true, each player robot takes its weapon from its player_N_weapon_id and level fields.
    /// Otherwise the weapon comes from playerWeapons with a fixed id and level 1.
    /// </summary>
    public bool testPVE;
    /// <summary>
    /// DoStart sets passLevel on this point's data to pointLevel and then builds that point's boss
    /// robot list, which the union war setups read.
    /// </summary>
    public int pointDataId;
    public int pointLevel;

    /// <summary>
    /// Copied to the static ai in DoStart.
    /// </summary>
    public bool hasAI = true;

    /// <summary>
    /// Applied only when fightEffects is non-empty. The union war setups then overwrite it with
    /// "fo".
    /// </summary>
    public string backgroundName = string.Empty;

    /// <summary>
    /// When true, every body slot of each player robot uses that robot's head id and head level
    /// instead of its own field.
    /// </summary>
    public bool useAll = false;

    /// <summary>
    /// Both arrays are indexed by robot 0, 1 and 2, so each needs at least three entries.
    /// </summary>
    public TestWeaponType[] playerWeapons = new TestWeaponType[3];
    public TestWeaponType[] enemyWeapons = new TestWeaponType[3];

    /// <summary>
    /// Per-robot part levels. The weapon level is read only when testPVE is on; the body levels are
    /// always used, unless useAll replaces them with the head level.
    /// </summary>
    public int player_1_head_level = 1;
    public int player_1_arm_level = 1;
    public int player_1_body_level = 1;
    public int player_1_leg_level = 1;
    public int player_1_weapon_level = 1;

    public int player_2_head_level = 1;
    public int player_2_arm_level = 1;
    public int player_2_body_level = 1;
    public int player_2_leg_level = 1;
    public int player_2_weapon_level = 1;

    public int player_3_head_level = 1;
    public int player_3_arm_level = 1;
    public int player_3_body_level = 1;
    public int player_3_leg_level = 1;
    public int player_3_weapon_level = 1;

    /// <summary>
    /// Per-robot part ids, which default to 0. They are passed as short, so values outside the
    /// short range are truncated by the cast.
    /// </summary>
    public int player_1_head_id;
    public int player_1_arm_id;
    public int player_1_body_id;
    public int player_1_leg_id;
    public int player_1_weapon_id;

    public int player_2_head_id;
    public int player_2_arm_id;
    public int player_2_body_id;
    public int player_2_leg_id;
    public int player_2_weapon_id;

    public int player_3_head_id;
    public int player_3_arm_id;
    public int player_3_body_id;
    public int player_3_leg_id;
    public int player_3_weapon_id;

    /// <summary>
    /// Static copy of hasAI, set in DoStart.
    /// </summary>
    public static bool ai = true;

    /// <summary>
    /// Awake replaces this with the component in the scene.
    /// </summary>
    public static TestDataRbx instance = new TestDataRbx();

    void Start()
    {
        if (CleanCache)
        {
            Caching.CleanCache();
        }     
    }

    void Awake()
    {
        // Awake fixes the frame rate, initialises static data and total logic, and turns off local
        // XML, local assets, music and background download while marking the run as a test.
        Application.targetFrameRate = 30;
        UITool.initStaticData();
        UITool.addTotalLogic();
        GameSetting.LocalXml = false;
        GameSetting.LocalAsset = false;
        GameSetting.hasMusic = false;
        AiLogic.useSpeciallyAi = useSpeciallyAi;
        AiLogic.speciallyAi = speciallyAi;
        AiLogic.homeLevel = homeLevel;
        // The game manager is made inactive here, and nothing in this class activates it again.
        gamemanager.SetActive(false);
        instance = this;
        TeachManage.isTeachStart = false;
        GameSetting.isTest = true;
        GameSetting.BackGroundDownload = false;
    }

    /// <summary>
    /// Serializes entity twice with one XmlSerializer: once through a StringWriter into Buffer for
    /// the log, and once into the file stream. Any existing file is deleted first. An IO error
    /// throws out of the method before anything is logged.
    /// </summary>
    public void XMLSerialize<T>(T entity)
    {
        StringBuilder Buffer = new StringBuilder();
        String fileName = "D:/fightdatabase.xml";
        FileInfo fi = new FileInfo(fileName);
        if (fi.Exists)
        {
            fi.Delete();
        }
        using (FileStream writer = new FileStream(fileName, FileMode.Create))
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (TextWriter sw = new StringWriter(Buffer))
            {
                serializer.Serialize(sw, entity);
            }
            serializer.Serialize(writer, entity);
        }
        String message = Buffer.ToString();
        Debug.Log(message);
    }

    /// <summary>
    /// The order of steps matters. Robots must be loaded before setWarBufferList and the atklist
    /// copy, and initBossRobotList must run before the union war setups read getBossRobotList()[0].
    /// </summary>
    private void DoStart()
    {
        // Unless a test load is under way, the RPC client is set to not use the network and the
        // load-message flag is marked done.
        if (!Player.Instance.isTestLoad)
        {
            BeelzebubRpcClient.setIsNetFalse();
            TotalLogic.isLoadMessageOk = true;
        }

        // Inspector values move into statics before the component is destroyed at the end of this
        // method.
        debugS = debug;
        playerScaleS = playerScale;
        npcScaleS = npcScale;
        GameState.fightMode = fightMode;
        Player.Instance.levelHome = 50;
        addPartsPlayer();
        addRobotPlayer();
        addRobotOtherPlayer();
        addColor();
        Player.Instance.robotPlayer.setWarBufferList();
        Player.Instance.robotOtherPlayer.setWarBufferList();
        // passLevel is set before initBossRobotList builds the boss list for the same point id.
        Player.Instance.pointManage.getPointData(pointDataId).passLevel = pointLevel;
        Player.Instance.pointManage.initBossRobotList(pointDataId);
        // Fixed robot money and pvpWarEnd reward entries, so these containers hold data during the
        // test.
        Player.Instance.otherData.moneyRobot = "1000|200|300";
        Player.Instance.pvpWarEnd.bergCont.Add(0,1);
        Player.Instance.pvpWarEnd.bergCont.Add(1,2);
        Player.Instance.pvpWarEnd.moodCont.Add("cowboy",1);
        Player.Instance.pvpWarEnd.moodCont.Add("dragon",2);
        Logic.UiType = 3;
        ai = hasAI;
        // The FightScene load is only requested here; the mode-specific setup below still runs in
        // this same call.
        Load.init("FightScene", false);
        UITool.loadScreen("load");

        // An empty fightEffects leaves both GameState.fightEffects and
        // GameResources.backgroundName unchanged.
        if (fightEffects != string.Empty)
        {
            GameState.fightEffects = this.fightEffects;
            GameResources.backgroundName = this.backgroundName;
        }     


        // The attack list is rebuilt to hold every player robot, in robotlist order.
        Player.Instance.robotPlayer.atklist.Clear();

        foreach (Robot bot in Player.Instance.robotPlayer.robotlist)
        {
            Player.Instance.robotPlayer.atklist.Add(bot);
        }

        TreasureLandManager.roundTime = 10;

        // The fight mode values are checked one after another. Each mode matches at most one
        // branch, and modes without a branch get only the common setup above.
        if(GameState.fightMode == GameState.FightMode.ACTIVITY_CRYSTAL)
        {
            TestCrystalActivity();
        }

        if (GameState.fightMode == GameState.FightMode.ACTIVITY_MONEY || GameState.fightMode == GameState.FightMode.ACTIVITY_EXP)
        {
            TestMoneyActivity();
        }

        if (GameState.fightMode == GameState.FightMode.UNION_WAR_PVE)
        {
            TestUnionWarPve();
        }

        if (GameState.fightMode == GameState.FightMode.UNION_WAR_PVP)
        {
            TestUnionWarPvp();
        }


        // Destroying the component stops further Update calls, so DoStart runs once.
        Destroy(this);
    }

    /// <summary>
    /// Builds a crystal-mode boss from fixed stats and four crystal id/count pairs, and stores it
    /// in CrystalManager.
    /// </summary>
    private void TestCrystalActivity()
    {
        GameState.fightMode = GameState.FightMode.ACTIVITY_CRYSTAL;

        //static
        int[] _CrystalId = { 0 ,1 ,2 ,3};
        int[] _CrystalNum = {2 ,3 ,4, 5};

        // _count must not exceed the length of either array. Here both hold 4 entries, so crystal
        // id 0 gets count 2 and id 3 gets count 5.
        int _count = 4;

        CrystalManager.getCrystalIds = new int[_count];
        CrystalManager.getCrystalNums = new int[_count];

        for(int i =0 ; i< _count ;++i)
        {
            CrystalManager.getCrystalIds[i] = _CrystalId[i];
            CrystalManager.getCrystalNums[i] = _CrystalNum[i];
        }

        int _weaponType = 4;
        string _hero = "cowboy";
        int _quality = 1;
        int _color = 0;

        int iconId = 500;
        int atk = 100;
        int def = 100;
        int hp = 10000;
        int spdatk = 100;
        int level = 5;
        TreasureLandManager.bossMoney = 10000;

        Robot robot = new Robot();
        robot.playerId = -1;		//boss
        robot.id = level;
        robot.bossName = iconId.ToString();
        robot.initBaseData(atk, def, hp, spdatk, 100);

        // Five parts are built for i from 0 to 4, and i is cast to Constant.PartsTYPE as the slot.
        // With _hero "cowboy" and _quality 1, the head is "cowboy_head_" plus
        // GameTool.qualitys[1].
        for (int i = 0; i < 5; ++i)
        {
            Parts parts = new Parts();
            parts.colorType = _color;

            switch (i)
            {
                case 0:
                    parts.name = _hero + "_head_" + GameTool.qualitys[_quality];
                    break;
                case 1:
                    parts.name = _hero + "_arm_" + GameTool.qualitys[_quality];
                    break;
                case 2:
                    parts.name = _hero + "_leg_" + GameTool.qualitys[_quality];
                    break;
                case 3:
                    parts.name = _hero + "_body_" + GameTool.qualitys[_quality];
                    break;
                case 4:
                    // _weaponType is treated as one-based, so 4 reads GameTool.weapons[3]. The
                    // name becomes that entry + "_weapon@cowboy_" + GameTool.qualitys[1].
                    parts.name = GameTool.weapons[_weaponType - 1] + "_weapon@" + _hero + "_" + GameTool.qualitys[_quality];
                    break;
            }
            // Each part gets its name and colour before initNameList and before it is added to the
            // robot.
            parts.initNameList();
            robot.addParts((Constant.PartsTYPE)i, parts);
        }
        // initWeaponType is called only after all five parts, weapon included, have been added.
        robot.initWeaponType();

        CrystalManager.bossRobot = robot;

        // The player's war buffers are set again after the boss is in place.
        Player.Instance.robotPlayer.setWarBufferList();

        // The revive cost is taken from the loaded fight database.
        GameState.crystalReviveRmb = GameResources.fightDataBase.reviveCrystalGem;
    }

    /// <summary>
    /// Same boss build as the crystal test, plus a BossData and two boss buffs. The result is
    /// stored as the TreasureLandManager boss for the money and exp modes.
    /// </summary>
    private void TestMoneyActivity()
    {
        int _weaponType = 4;
        string _hero = "cowboy";
        int _quality = 1;
        int _color = 0;

        int iconId = 500;
        int atk = 100;
        int def = 100;
        int hp = 10000;
        int spdatk = 100;
        int level = 5;

        Robot robot = new Robot();
        robot.playerId = -1;		//boss
        robot.id = level;
        robot.bossName = iconId.ToString();
        robot.initBaseData(atk, def, hp, spdatk, 200);

        for (int i = 0; i < 5; ++i)
        {
            Parts parts = new Parts();
            parts.colorType = _color;

            switch (i)
            {
                case 0:
                    parts.name = _hero + "_head_" + GameTool.qualitys[_quality];
                    break;
                case 1:
                    parts.name = _hero + "_arm_" + GameTool.qualitys[_quality];
                    break;
                case 2:
                    parts.name = _hero + "_leg_" + GameTool.qualitys[_quality];
                    break;
                case 3:
                    parts.name = _hero + "_body_" + GameTool.qualitys[_quality];
                    break;
                case 4:
                    parts.name = GameTool.weapons[_weaponType - 1] + "_weapon@" + _hero + "_" + GameTool.qualitys[_quality];
                    break;
            }
            parts.initNameList();
            robot.addParts((Constant.PartsTYPE)i, parts);
        }
        robot.initWeaponType();
        robot.bossData = new BossData();

        // The ONLY_FAINT_CRIT buff keeps its default values, while LIFE_FAINT gets values set to
        // 20. Both are added to the boss in one list.
        List<Buffer> _bossbuffs = new List<Buffer>();
        //masterbuff
        Buffer _buffmasterone = new Buffer();
        _buffmasterone.type = Buffer.BufferType.ONLY_FAINT_CRIT;
        _bossbuffs.Add(_buffmasterone);

        Buffer _buffmastertwo = new Buffer();
        _buffmastertwo.type = Buffer.BufferType.LIFE_FAINT;
        _buffmastertwo.values = 20;
        _bossbuffs.Add(_buffmastertwo);

        robot.addWarBuffer(_bossbuffs);

        TreasureLandManager.bossRobot = robot;
        // Fixed exp count for the boss, set alongside the boss robot.
        TreasureLandManager.bossExpNum = 3;
        Player.Instance.robotPlayer.setWarBufferList();

        GameState.crystalReviveRmb = GameResources.fightDataBase.reviveCrystalGem;
    }

    /// <summary>
    /// Uses the first boss in the list that DoStart built with initBossRobotList(pointDataId), so
    /// that list must not be empty. It forces backgroundName to "fo", overriding any inspector
    /// value.
    /// </summary>
    private void TestUnionWarPve()
    {
        GameResources.backgroundName = "fo";
        GameUnionWarManager.instance.bossRobot = Player.Instance.pointManage.getBossRobotList()[0];
    }

    /// <summary>
    /// Same setup as the union war PVE test.
    /// </summary>
    private void TestUnionWarPvp()
    {
        GameResources.backgroundName = "fo";
        GameUnionWarManager.instance.bossRobot = Player.Instance.pointManage.getBossRobotList()[0];
    }

    // Update is called once per frame
    void Update()
    {
        // Each frame, this waits until ResourceLoader reports done, then calls DoStart, which
        // destroys this component.
        if (!ResourceLoader.IsDone)
        {
            return;
        }

        DoStart();
    }

    /// <summary>
    /// Calls debug on the player's parts data manager.
    /// </summary>
    public void debugPartsDataManage()
    {
        Player player = Player.Instance;
        player.partsDadaManage.debug();
    }

    /// <summary>
    /// Loads a fixed inventory of 24 parts into the player, with null for both extra arguments.
    /// Only the last entry carries a three-value array.
    /// </summary>
    public void addPartsPlayer()
    {
        List<PartsLoadData> list = new List<PartsLoadData>();
        list.Add(new PartsLoadData(0, 0, 0, 1, 100, 1, null));
        list.Add(new PartsLoadData(0, 0, 0, 2, 100, 0, null));
        list.Add(new PartsLoadData(0, 0, 0, 1, 100, 1, null));
        list.Add(new PartsLoadData(0, 0, 0, 1, 100, 2, null));
        list.Add(new PartsLoadData(0, 0, 0, 1, 100, 1, null));
        list.Add(new PartsLoadData(0, 0, 0, 1, 100, 1, null));
        list.Add(new PartsLoadData(0, 0, 0, 1, 100, 1, null));
        list.Add(new PartsLoadData(0, 0, 0, 1, 100, 1, null));
        list.Add(new PartsLoadData(0, 0, 0, 1, 100, 1, null));
        list.Add(new PartsLoadData(0, 0, 0, 1, 100, 1, null));
        list.Add(new PartsLoadData(0, 0, 0, 1, 100, 1, null));
        list.Add(new PartsLoadData(0, 0, 0, 1, 100, 1, null));
        list.Add(new PartsLoadData(0, 0, 0, 1, 100, 1, null));
        list.Add(new PartsLoadData(0, 0, 0, 1, 100, 1, null));
        list.Add(new PartsLoadData(0, 0, 0, 1, 100, 1, null));
        list.Add(new PartsLoadData(0, 0, 0, 1, 100, 1, null));
        list.Add(new PartsLoadData(0, 0, 1, 1, 100, 1, null));
        list.Add(new PartsLoadData(0, 1, 2, 2, 100, 0, null));
        list.Add(new PartsLoadData(0, 1, 2, 2, 100, 4, null));
        list.Add(new PartsLoadData(0, 1, 2, 2, 100, 1, null));
        list.Add(new PartsLoadData(0, 1, 2, 2, 100, 1, null));
        list.Add(new PartsLoadData(0, 1, 2, 2, 100, 1, null));
        list.Add(new PartsLoadData(0, 0, 3, 1, 100, 0, null));
        list.Add(new PartsLoadData(0, 0, 4, 1, 100, 0, new int[] { 10, 10, 10 }));


        Player.Instance.loadDataPartsPlayer(list, null, null);
    }

    public void getPartsId(Constant.PartsTYPE type)
    { 
    }

    /// <summary>
    /// Builds three player robots the same way: four body parts at slots 0 to 3 (head, body, arm,
    /// leg), then a weapon at slot 4. Each robot gets wear 4000.
    /// </summary>
    public void addRobotPlayer()
    {
        List<RobotLoadData> robotList = new List<RobotLoadData>();

        List<PartsLoadData> pl1 = new List<PartsLoadData>();

        // The useAll branch passes the head id and head level for all four slots.
        if (!useAll)
        {
            pl1.Add(new PartsLoadData(0, (short)player_1_head_id, 0, (short)player_1_head_level, 5, 0, null));
            pl1.Add(new PartsLoadData(0, (short)player_1_body_id, 1, (short)player_1_body_level, 5, 0, null));
            pl1.Add(new PartsLoadData(0, (short)player_1_arm_id, 2, (short)player_1_arm_level, 5, 0, null));
            pl1.Add(new PartsLoadData(0, (short)player_1_leg_id, 3, (short)player_1_leg_level, 5, 0, null));
        }
        else
        {
            pl1.Add(new PartsLoadData(0, (short)player_1_head_id, 0, (short)player_1_head_level, 5, 0, null));
            pl1.Add(new PartsLoadData(0, (short)player_1_head_id, 1, (short)player_1_head_level, 5, 0, null));
            pl1.Add(new PartsLoadData(0, (short)player_1_head_id, 2, (short)player_1_head_level, 5, 0, null));
            pl1.Add(new PartsLoadData(0, (short)player_1_head_id, 3, (short)player_1_head_level, 5, 0, null));

        }

        if(testPVE)
        {
            pl1.Add(new PartsLoadData(0, (short)player_1_weapon_id, 4, (short)player_1_weapon_level, 5, 0, new int[] { 10, 10, 10 }));  
        }
        else
        {
            // Without testPVE, the weapon is fixed at level 1 and chosen by type. Spear and Fire
            // both use id 1, Double uses 7, Gun 15, Heavy 6 and Shield 19. For example, Gun gives
            // id 15 at slot 4.
            switch(playerWeapons[0])
            {
                case TestWeaponType.Spear: 
                    pl1.Add(new PartsLoadData(0, 1, 4, 1, 5, 0, new int[] { 10, 10, 10 })); 
                    break;
                case TestWeaponType.Double:
                    pl1.Add(new PartsLoadData(0, 7, 4, 1, 5, 0, new int[] { 10, 10, 10 })); 
                    break;
                case TestWeaponType.Gun:
                    pl1.Add(new PartsLoadData(0, 15, 4, 1, 5, 0, new int[] { 10, 10, 10 }));
                    break;
                case TestWeaponType.Heavy:
                    pl1.Add(new PartsLoadData(0, 6, 4, 1, 5, 0, new int[] { 10, 10, 10 })); 
                    break;
                case TestWeaponType.Shield:
                    pl1.Add(new PartsLoadData(0, 19, 4, 1, 5, 0, new int[] { 10, 10, 10 }));
                    break;
                case TestWeaponType.Fire:
                    pl1.Add(new PartsLoadData(0, 1, 4, 1, 5, 0, new int[] { 10, 10, 10 })); 
                    break;
            }
        }


        RobotLoadData robot = new RobotLoadData();
        robot.wear = 4000;
        robot.pList = pl1;
        robotList.Add(robot);


        // The second robot repeats the same steps with the player_2 fields and playerWeapons[1].
        List<PartsLoadData> pl2 = new List<PartsLoadData>();

        if (!useAll)
        {
            pl2.Add(new PartsLoadData(0, (short)player_2_head_id, 0, (short)player_2_head_level, 5, 0, null));
            pl2.Add(new PartsLoadData(0, (short)player_2_body_id, 1, (short)player_2_body_level, 5, 0, null));
            pl2.Add(new PartsLoadData(0, (short)player_2_arm_id, 2, (short)player_2_arm_level, 5, 0, null));
            pl2.Add(new PartsLoadData(0, (short)player_2_leg_id, 3, (short)player_2_leg_level, 5, 0, null));
        }
        else
        {
            pl2.Add(new PartsLoadData(0, (short)player_2_head_id, 0, (short)player_2_head_level, 5, 0, null));
            pl2.Add(new PartsLoadData(0, (short)player_2_head_id, 1, (short)player_2_head_level, 5, 0, null));
            pl2.Add(new PartsLoadData(0, (short)player_2_head_id, 2, (short)player_2_head_level, 5, 0, null));
            pl2.Add(new PartsLoadData(0, (short)player_2_head_id, 3, (short)player_2_head_level, 5, 0, null));
        }

        if (testPVE)
        {
            pl2.Add(new PartsLoadData(0, (short)player_2_weapon_id, 4, (short)player_2_weapon_level, 5, 0, new int[] { 10, 10, 10 })); 
        }
        else
        {

            switch (playerWeapons[1])
            {
                case TestWeaponType.Spear:
                    pl2.Add(new PartsLoadData(0, 1, 4, 1, 5, 0, new int[] { 10, 10, 10 }));
                    break;
                case TestWeaponType.Double:
                    pl2.Add(new PartsLoadData(0, 7, 4, 1, 5, 0, new int[] { 10, 10, 10 }));
                    break;
                case TestWeaponType.Gun:
                    pl2.Add(new PartsLoadData(0, 15, 4, 1, 5, 0, new int[] { 10, 10, 10 }));
                    break;
                case TestWeaponType.Heavy:
                    pl2.Add(new PartsLoadData(0, 6, 4, 1, 5, 0, new int[] { 10, 10, 10 }));
                    break;
                case TestWeaponType.Shield:
                    pl2.Add(new PartsLoadData(0, 19, 4, 1, 5, 0, new int[] { 10, 10, 10 }));
                    break;
                case TestWeaponType.Fire:
                    pl2.Add(new PartsLoadData(0, 1, 4, 1, 5, 0, new int[] { 10, 10, 10 }));
                    break;
            }
        }
        

        RobotLoadData robot2 = new RobotLoadData();
        robot2.wear = 4000;
        robot2.pList = pl2;
        robotList.Add(robot2);


        // The third robot repeats the same steps with the player_3 fields and playerWeapons[2].
        List<PartsLoadData> pl3 = new List<PartsLoadData>();

        if (!useAll)
        {
            pl3.Add(new PartsLoadData(0, (short)player_3_head_id, 0, (short)player_3_head_level, 5, 0, null));
            pl3.Add(new PartsLoadData(0, (short)player_3_body_id, 1, (short)player_3_body_level, 5, 0, null));
            pl3.Add(new PartsLoadData(0, (short)player_3_arm_id, 2, (short)player_3_arm_level, 5, 0, null));
            pl3.Add(new PartsLoadData(0, (short)player_3_leg_id, 3, (short)player_3_leg_level, 5, 0, null));
        }
        else
        {
            pl3.Add(new PartsLoadData(0, (short)player_3_head_id, 0, (short)player_3_head_level, 5, 0, null));
            pl3.Add(new PartsLoadData(0, (short)player_3_head_id, 1, (short)player_3_head_level, 5, 0, null));
            pl3.Add(new PartsLoadData(0, (short)player_3_head_id, 2, (short)player_3_head_level, 5, 0, null));
            pl3.Add(new PartsLoadData(0, (short)player_3_head_id, 3, (short)player_3_head_level, 5, 0, null));
        }




        if (testPVE)
        {
            pl3.Add(new PartsLoadData(0, (short)player_3_weapon_id, 4, (short)player_3_weapon_level, 5, 0, new int[] { 10, 10, 10 }));
        }
        else
        {

            switch (playerWeapons[2])
            {
                case TestWeaponType.Spear:
                    pl3.Add(new PartsLoadData(0, 1, 4, 1, 5, 0, new int[] { 10, 10, 10 }));
                    break;
                case TestWeaponType.Double:
                    pl3.Add(new PartsLoadData(0, 7, 4, 1, 5, 0, new int[] { 10, 10, 10 }));
                    break;
                case TestWeaponType.Gun:
                    pl3.Add(new PartsLoadData(0, 15, 4, 1, 5, 0, new int[] { 10, 10, 10 }));
                    break;
                case TestWeaponType.Heavy:
                    pl3.Add(new PartsLoadData(0, 6, 4, 1, 5, 0, new int[] { 10, 10, 10 }));
                    break;
                case TestWeaponType.Shield:
                    pl3.Add(new PartsLoadData(0, 19, 4, 1, 5, 0, new int[] { 10, 10, 10 }));
                    break;
                case TestWeaponType.Fire:
                    pl3.Add(new PartsLoadData(0, 1, 4, 1, 5, 0, new int[] { 10, 10, 10 }));
                    break;
            }
        }

        RobotLoadData robot3 = new RobotLoadData();
        robot3.wear = 4000;
        robot3.pList = pl3;
        robotList.Add(robot3);



        // The robots are loaded before one is selected and before HomeRobotManager is given the
        // player's robot list.
        Player.Instance.loadDataRobotPlayer(robotList);

        RobotPlayer rp = Player.Instance.robotPlayer;
        rp.setSelectRobot(1);

        HomeRobotManager.robotList = Player.Instance.robotPlayer.robotlist;
    }

    /// <summary>
    /// Builds three enemy robots. Each has part id 111 at level 1 in every body slot and a weapon
    /// chosen by enemyWeapons[n]. All three share playerId 2001 and get ids 0 to 2.
    /// </summary>
    public void addRobotOtherPlayer()
    {
        List<RobotLoadData> robotList = new List<RobotLoadData>();

        for (int n = 0; n < 3; n++)
        {
            List<PartsLoadData> pl = new List<PartsLoadData>();
            pl.Add(new PartsLoadData(0, 111, 0, 1, 5, 0, null));      //0
            pl.Add(new PartsLoadData(0, 111, 1, 1, 5, 0, null));      //1
            pl.Add(new PartsLoadData(0, 111, 2, 1, 5, 0, null));      //2
            pl.Add(new PartsLoadData(0, 111, 3, 1, 5, 0, null));      //3

            // Same weapon mapping as the player robots, except Heavy, which uses id 20 here.
            switch(enemyWeapons[n])
            {
                case TestWeaponType.Spear:
                    pl.Add(new PartsLoadData(0, 1, 4, 1, 5, 0, new int[] { 10, 10, 10 })); 
                    break;
                case TestWeaponType.Double:
                    pl.Add(new PartsLoadData(0, 7, 4, 1, 5, 0, new int[] { 10, 10, 10 })); 
                    break;
                case TestWeaponType.Gun:
                    pl.Add(new PartsLoadData(0, 15, 4, 1, 5, 0, new int[] { 10, 10, 10 }));
                    break;
                case TestWeaponType.Heavy:
                    pl.Add(new PartsLoadData(0, 20, 4, 1, 5, 0, new int[] { 10, 10, 10 }));
                    break;
                case TestWeaponType.Shield:
                    pl.Add(new PartsLoadData(0, 19, 4, 1, 5, 0, new int[] { 10, 10, 10 }));
                    break;
                case TestWeaponType.Fire:
                    pl.Add(new PartsLoadData(0, 1, 4, 1, 5, 0, new int[] { 10, 10, 10 })); 
                    break;
            }
            

            RobotLoadData robot = new RobotLoadData();
            robot.id = n;
            robot.playerId = 2001;
            robot.pList = pl;
            robotList.Add(robot);
        }

        Player.Instance.loadDataRobotOtherPlayer(robotList);

        // The opponent's profile (level, name and cup counts) is loaded after their robots.
        OtherPlayerData otherData = new OtherPlayerData();
        otherData.level = 10;
        otherData.name = "abcd";
        otherData.winCupNum = 100;
        otherData.lossCupNum = 80;
        Player.Instance.loadOtherData(otherData);
    }

    /// <summary>
    /// Loads one fixed list of four colour values into the player.
    /// </summary>
    public void addColor() 
    {
        List<int> colorData1 = new List<int>();
        colorData1.Add(70);
        colorData1.Add(0);
        colorData1.Add(20);
        colorData1.Add(20);
        Player.Instance.loadColorList(colorData1);
    }

    /*
     * 下面静态函数为测试 闯关下一轮的逻辑
     */ 
    public static void TestCyrstalNextRound()
    {
        // This is static, so it still works after the component is destroyed. It needs a running
        // fight whose fightCourse is a CourseCrystal; otherwise the as cast gives null and the
        // NextRound call throws. The new round has a single crystal, id 1, with count 1.
        int _count = 1;

        int[] _CrystalId = { 1 };
        int[] _CrystalNum = { 1 };

        CrystalManager.getCrystalIds = new int[_count];
        CrystalManager.getCrystalNums = new int[_count];

        for (int i = 0; i < _count; ++i)
        {
            CrystalManager.getCrystalIds[i] = _CrystalId[i];
            CrystalManager.getCrystalNums[i] = _CrystalNum[i];
        }

        // Same part-building loop as TestCrystalActivity, but with _quality 0, so the part names
        // use GameTool.qualitys[0]. The boss also has weaker stats.
        int _weaponType = 4;
        string _hero = "cowboy";
        int _quality = 0;
        int _color = 0;

        int iconId = 0;
        int atk = 100;
        int def = 10;
        int hp = 1000;
        int spdatk = 0;
        int level = 0;

        Robot robot = new Robot();
        robot.playerId = -1;		//boss
        robot.id = level;
        robot.bossName = iconId.ToString();
        robot.initBaseData(atk, def, hp, spdatk, 100);

        for (int i = 0; i < 5; ++i)
        {
            Parts parts = new Parts();
            parts.colorType = _color;

            switch (i)
            {
                case 0:
                    parts.name = _hero + "_head_" + GameTool.qualitys[_quality];
                    break;
                case 1:
                    parts.name = _hero + "_arm_" + GameTool.qualitys[_quality];
                    break;
                case 2:
                    parts.name = _hero + "_leg_" + GameTool.qualitys[_quality];
                    break;
                case 3:
                    parts.name = _hero + "_body_" + GameTool.qualitys[_quality];
                    break;
                case 4:
                    parts.name = GameTool.weapons[_weaponType - 1] + "_weapon@" + _hero + "_" + GameTool.qualitys[_quality];
                    break;
            }
            parts.initNameList();
            robot.addParts((Constant.PartsTYPE)i, parts);
        }
        robot.initWeaponType();

        CrystalManager.bossRobot = robot;

        // The point boss list is cleared so it holds only this robot before NextRound is called.
        Player.Instance.pointManage.ClearBossRobotList();
        Player.Instance.pointManage.AddBossRobot(robot);

        (FightSceneManager.instance.fightCourse as CourseCrystal).NextRound();
        // firstLoad is cleared only after NextRound returns.
        CrystalManager.firstLoad = false;
    }
}
