/*
 * Sets up and runs one fight scene. Start picks a CourseBase subclass from GameState.fightMode,
 * shows or hides the PVE air wall depending on GameState.inPvpField, and then hands this manager
 * to the course's Init. Each Update handles the P and S keys and then forwards the frame to the
 * course's DoCourse. Other scripts reach the manager through the static instance set in Awake.
 * GameState.fightEffects, a '|'-separated list of comma-separated entries, is parsed either into a
 * field-effect prefab instance or into the fightEffects dictionary. Pausing goes through
 * FightTimeManager and iTween together, and AddHitData keeps a short list of hit records in
 * warEndValidate.
 */
using UnityEngine;
using System.Collections.Generic;

public class FightSceneManager : MonoBehaviour {

    /// <summary>
    /// Signature of the callback that CheckAttackActors invokes once for each entry of actors.
    /// </summary>
    public delegate void AttackDone(ActorController hiter);

    /// <summary>
    /// Assigned in Awake, so scene scripts can use it from their own Start onward.
    /// </summary>
    public static FightSceneManager instance;

    public Transform[] moneyBosspath;
    public Transform[] expBosspath;

    public GameObject airWallPVE;
    public GameObject airWallPVP;

    public GameObject robotBase;

    public HitCollider pvpCollider;
    public HitCollider pveCollider;

    public CameraMoveNew cameraMove;

    public War2DUILogic ui;

    public List<Block> blocks = new List<Block>();
    public int missionLevel;
    /// <summary>
    /// Stays at -1 unless Start reads the pass level of the current PVE point, which it does only
    /// when GameState.isPve is true.
    /// </summary>
    public int missionPassLevel = -1;
    public Camera startCamera;
    public GameObject cursor;
    public SuperSkillManager startSkillManager;

    [HideInInspector]
    public FieldEffect fieldEffect;
    public FieldEffect[] fieldEffectPrefabs;

    [HideInInspector]
    public GameObject partsRoot;

    public bool firstSuper = false;
    public CourseBase fightCourse;
    public bool lowEffect = false;

    public bool autoFight = false;
    /// <summary>
    /// Rebuilt by InitFightEffect; each key is the first comma field of a non-"field" entry in
    /// GameState.fightEffects.
    /// </summary>
    public Dictionary<string, float> fightEffects;

    public bool gamePause = false;

    /// <summary>
    /// Holds at most five hit records filled by AddHitData. Each record has seven ints in this
    /// order: damage, attacker id, hit robot id, attacker Atk, Def, Hp and Crit.
    /// </summary>
    public List<List<int>> warEndValidate = new List<List<int>>();

    private Rect windowRect = new Rect(10, 10, 720, 450);
    private bool showPve;

    private bool showStatus;
    /// <summary>
    /// Counts the records added so far; once it reaches 5, AddHitData replaces records instead of
    /// adding new ones.
    /// </summary>
    private int warEndHitIndex = 0;
    /// <summary>
    /// Depends on fightCourse, which Start assigns only for the FightMode values its switch lists.
    /// </summary>
    public bool IsFighting
    {
        get
        {
            return fightCourse.fightState == CourseBase.FightState.FIGHT;
        }
    }

    public bool IsFightState(CourseBase.FightState fightState)
    {
        return fightCourse.fightState == fightState;
    }

    public void PlayerFullMp()
    {
        fightCourse.player.currentFightRobot.actor.MpChange(fightCourse.player.currentFightRobot.actor.totalMp);
    }

    /// <summary>
    /// Start creates this list empty before course Init; CheckAttackActors walks it.
    /// </summary>
    public List<ActorController> actors;

    /// <summary>
    /// The S key sets this in Update, and nothing in this class clears it.
    /// </summary>
    [HideInInspector]
    public bool clicked = false;

    void Awake()
    {
        FightSceneManager.instance = this;
    }

    // Use this for initialization
    void Start () {
        TeacherData.screen = "warReady";
        // Goes through FightTimeManager.SetTimeScale, which also stores the previous scale as the
        // value TimeResume later restores.
        FightTimeManager.instance.SetTimeScale(1);
        GameTool.GC();
        GameResources.backgroundLoaded = false;

        // Replaces the prefab reference with a hidden scene instance, so later reads of cursor get
        // the instance.
        cursor = Instantiate(cursor) as GameObject;
        cursor.SetActive(false);

        partsRoot = GameObject.Find("PartsRoot");

        // The preference is stored per user under "autofight" plus uid; 1 means on, and a missing
        // key reads as 0 (off).
        autoFight = PlayerPrefs.GetInt("autofight" + Player.Instance.uid, 0) == 1;

        lowEffect = false;

        InitFightEffect();

        #region init course

        ui.gameObject.SetActive(true);
        ui.CloseSkip();

        // Resets the hit records so each fight starts with an empty validation list and a count of
        // zero.
        warEndHitIndex = 0;
        warEndValidate = new List<List<int>>();
        // Each of the eleven FightMode values maps to its own course type; the default case leaves
        // fightCourse unchanged.
        switch (GameState.fightMode)
        {
            case GameState.FightMode.PVP:
                fightCourse = new CoursePVP();
                break;
            case GameState.FightMode.PVE:
                fightCourse = new CoursePVE();
                break;
            case GameState.FightMode.PV2:
                this.fightCourse = new CoursePV2();
                break;
            case GameState.FightMode.PVM:
                fightCourse = new CoursePVM();
                break;
            case GameState.FightMode.FIRST_TEACH:
                fightCourse = new CourseFirstTeach();
                break;
            case GameState.FightMode.ACTIVITY_CRYSTAL:
                fightCourse = new CourseCrystal();
                break;
            case GameState.FightMode.ACTIVITY_CHIP:
                fightCourse = new CourseChips();
                break;
            case GameState.FightMode.ACTIVITY_EXP:
                fightCourse = new CourseTreasureIslandExp();
                break;
            case GameState.FightMode.ACTIVITY_MONEY:
                fightCourse = new CourseTreasureIslandMoney();
                break;
            case GameState.FightMode.UNION_WAR_PVP:
                fightCourse = new CourseUnionWarPVP();
                break;
            case GameState.FightMode.UNION_WAR_PVE:
                fightCourse = new CourseUnionWarPVE();
                break;
            default:
                break;
        }
        Debug.LogError(GameState.fightMode);
        #endregion

        // The PVE air wall is shown only outside the PVP field, that is, for every mode other than
        // PVP, the crystal activity and union war PVP; airWallPVP is not touched here.
        if (!GameState.inPvpField)
        {
            airWallPVE.SetActive(true);
        }
        else
        {
            airWallPVE.SetActive(false);
        }

        // Created before fightCourse.Init, so the list already exists while Init runs.
        this.actors = new List<ActorController>();

        UITool.SendFightRequests();
        fightCourse.Init(this);

        if (GameState.isPve)
        {
            // GameState.isPve is true for PVE, PV2 and PVM.
            missionPassLevel = Player.Instance.pointManage.getPointData(Player.Instance.pvePointId).passLevel;
        }
    }
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.P))
        {
            PauseGame(!gamePause);
        }

        if (Input.GetKeyDown(KeyCode.S))
        {
            this.clicked = true;
        }

        // The whole fight loop runs inside the course, and it runs every frame even while
        // gamePause is set. Pausing works through the time scale and iTween, not by skipping this
        // call.
        fightCourse.DoCourse();
	}

    /// <summary>
    /// Each "field" entry uses its second comma field as an index into fieldEffectPrefabs and
    /// passes the whole split entry to SplitData. For example, "field,2,x" instantiates
    /// fieldEffectPrefabs[2]. When several field entries exist, fieldEffect ends up holding the
    /// last one created.
    /// </summary>
    public void InitFieldEffect() {
        if (GameState.fightEffects == null)
        {
            return;
        }

        var list = GameState.fightEffects.Split('|');

        foreach (var item in list)
        {
            var lilist = item.Split(',');

            if (lilist[0] == "field") {
                this.fieldEffect = Instantiate(fieldEffectPrefabs[int.Parse(lilist[1])]) as FieldEffect;
                this.fieldEffect.SplitData(lilist);
            }
        }
    }

    /// <summary>
    /// Destroys only the game object that fieldEffect currently references and leaves the field
    /// itself set.
    /// </summary>
    public void DestoryFieldEffect() {
        if (fieldEffect != null)
        {
           Destroy(fieldEffect.gameObject);
        }
    }

    /// <summary>
    /// For example, "atk,1.5|field,0|shield" gives {atk: 1.5, shield: 0}, with the field entry
    /// skipped. Dictionary.Add throws on a repeated key, and float.Parse throws on a non-numeric
    /// value.
    /// </summary>
    public void InitFightEffect()
    {
        fightEffects = new Dictionary<string, float>();
        if (GameState.fightEffects == null)
        {
            return;
        }

        var list = GameState.fightEffects.Split('|');

        foreach (var item in list)
        {
            var lilist = item.Split(',');

            if (lilist[0] == "field") continue;

            // An entry with no comma is stored with the value 0.
            if (lilist.Length < 2)
                fightEffects.Add(lilist[0], 0);
            else
            fightEffects.Add(lilist[0], float.Parse(lilist[1]));
        }
    }

    /// <summary>
    /// Acts only when the requested state differs from gamePause, so repeated calls never pause or
    /// resume FightTimeManager and iTween twice.
    /// </summary>
    public void PauseGame(bool pause)
    {
        if (pause)
        {
            if (!gamePause)
            {
                gamePause = true;
                FightTimeManager.instance.TimePause();
                iTween.Pause();
            }
        }
        else
        {
            if (gamePause)
            {
                gamePause = false;
                FightTimeManager.instance.TimeResume();
                iTween.Resume();
            }
        
        }
    }

    /// <summary>
    /// Each call returns a new copy of robotBase.
    /// </summary>
    public GameObject GetRobotRoot() {
        GameObject re = Instantiate(robotBase) as GameObject;

        return re;
    }

    /// <summary>
    /// After this, partsRoot and robotBase refer to destroyed objects, so GetRobotRoot and anything
    /// that reads partsRoot no longer have a source to use.
    /// </summary>
    public void DestoryPartsRoot() {
        DestroyImmediate(partsRoot);
        DestroyImmediate(robotBase);
        GameTool.GC();
    }

    /// <summary>
    /// This debug overlay is drawn only when GameSetting.isTest and TestDataRbx.instance.showStatus
    /// are both true. Its two buttons toggle the PVE AI text and the status window.
    /// </summary>
    void OnGUI() {

        if (GameSetting.isTest && TestDataRbx.instance.showStatus)
        {
            if (GUI.Button(new Rect(0, 0, 80, 50), "pve data"))
            {
                showPve = !showPve;
            }

            if (GUI.Button(new Rect(0, 55, 80, 50), "show status"))
            {
                showStatus = !showStatus;
            }

            if (showPve)
            {
                if (GameState.isPve)
                {
                    GUI.Label(new Rect(300, 100, 200, 100), "point id:" + Player.Instance.pvePointId);
                    if (fightCourse.enemy.currentFightRobot != null)
                    {
                        GUI.Label(new Rect(300, 120, 200, 100), "actionStr:" + fightCourse.enemy.currentFightRobot.actor.robot.bossData.actionStr);	
                        GUI.Label(new Rect(300, 140, 400, 1000), "ai data  :" + AiPve.pveAi[fightCourse.enemy.currentFightRobot.actor.robot.bossData.actionStr.Trim()].Trim());
                    }
                }
            }

            if (showStatus)
            {
                // GUILayout.Window returns the rect after any dragging, and storing it back keeps
                // the window where it was moved.
                windowRect = GUILayout.Window(0, windowRect, DoMyWindow, "Status");
            }
        }
    }

    /// <summary>
    /// Reads the current robots of both the player and the enemy, so the status window needs both
    /// to be set.
    /// </summary>
    void DoMyWindow(int windowID) {
        Actor playerActor = fightCourse.player.currentFightRobot.actor;
        Actor npcActor = fightCourse.enemy.currentFightRobot.actor;

        GUILayout.BeginVertical("All");

        GUILayout.BeginHorizontal("Buffers");

        GUILayout.BeginVertical("Player");
        GUILayout.Label("Player Buffers");
        foreach(string str in Player.Instance.bufferDataManage.getRobotWarBuffer(playerActor.robot))
        {
            GUILayout.Label(str);
        }
        GUILayout.EndVertical();

        GUILayout.BeginVertical("NPC");
        GUILayout.Label("NPC Buffers");
        foreach (string str in  Player.Instance.bufferDataManage.getRobotWarBuffer(npcActor.robot))
        {
            GUILayout.Label(str);
        }
        GUILayout.EndVertical();

        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal("Status");

        GUILayout.BeginVertical("Player");
        GUILayout.Label("Player Status");
        GUILayout.Label("Atk:" + playerActor.Atk);
        GUILayout.Label("Def:" + playerActor.Def);
        GUILayout.Label("Crit:" + playerActor.robot.Crit+"%");
        GUILayout.Label("Total_HP:" + playerActor.totalHp);
        GUILayout.Label("HP:" + playerActor.currentHp);
        GUILayout.Label("Total_MP:" + playerActor.totalMp);
        GUILayout.Label("MP:" + playerActor.currentMp);
        GUILayout.EndVertical();

        GUILayout.BeginVertical("NPC");
        GUILayout.Label("NPC Status");
        GUILayout.Label("Atk:" + npcActor.Atk);
        GUILayout.Label("Def:" + npcActor.Def);
        GUILayout.Label("Crit:" + npcActor.robot.Crit+"%");
        GUILayout.Label("Total_HP:" + npcActor.totalHp);
        GUILayout.Label("HP:" + npcActor.currentHp);
        GUILayout.Label("Total_MP:" + npcActor.totalMp);
        GUILayout.Label("MP:" + npcActor.currentMp);
        GUILayout.EndVertical();

        GUILayout.EndHorizontal();

        GUILayout.EndVertical();
    }

    /// <summary>
    /// The first five calls append records. After that, a new hit replaces the first stored record,
    /// in list order, whose damage is lower; if none is lower, the hit is dropped. For example,
    /// with stored damages 10, 50, 30, 40, 20 and a new hit of 35, the 10 record becomes 35.
    /// </summary>
    public void AddHitData(int damage, Actor attacker, Actor hiter)
    {
        if (warEndHitIndex < 5)
        {
            warEndHitIndex++; List<int> hitData = new List<int>();
            hitData.Add(damage);
            hitData.Add(attacker.robot.id);
            hitData.Add(hiter.robot.id);
            hitData.Add(attacker.robot.Atk);
            hitData.Add(attacker.robot.Def);
            hitData.Add(attacker.robot.Hp);
            hitData.Add(attacker.robot.Crit);
            warEndValidate.Add(hitData);
        }
        else
        {
            // Records are overwritten in place with Clear and Add, so the list stays at five
            // entries.
            foreach (List<int> hitData in warEndValidate)
            {
                if (hitData[0] < damage)
                {
                    hitData.Clear();
                    hitData.Add(damage);
                    hitData.Add(attacker.robot.id);
                    hitData.Add(hiter.robot.id);
                    hitData.Add(attacker.robot.Atk);
                    hitData.Add(attacker.robot.Def);
                    hitData.Add(attacker.robot.Hp);
                    hitData.Add(attacker.robot.Crit);
                    break;
                }

            }
        }

    }
    /// <summary>
    /// Calls doAttack for each actor, in list order.
    /// </summary>
    public void CheckAttackActors(AttackDone doAttack)
    {
        foreach (var actor in this.actors)
        {
            doAttack(actor);
        }
    }
}
