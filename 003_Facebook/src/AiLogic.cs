/*
 * Drives one computer-controlled fighter (robot) against a target as a per-frame state machine.
 * InitAi has to run first. It chooses PvP or PvE from whether the robot is a boss and builds
 * aiData, which maps animation-name keys to weight tables whose positions line up with AIState
 * values; PvE also builds weighted boss action sequences. Update checks a series of gates, handles
 * the super-slip sequence, then sends control to PvP or PvE, which run the handler for aiState.
 * DoThink picks the next state by weighted random choice. Handlers count actionTime down through
 * ActionTime, or call WaitNextThink, and so return to THINK. homeLevel is static and shared, and
 * it scales every PvP rate.
 */
global using AiState = AiLogic.AIState;
using System;
using System.Collections.Generic;
using Random = UnityEngine.Random;
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class AiLogic : MonoBehaviour
{
    /// <summary>
    /// SetAi looks these fields up by reflection as "AI" + aiIndex, so a profile is only reachable
    /// if its field keeps that exact name form. Row picks give 0–9; 99 is the escape profile.
    /// </summary>
    public class PvPAI
    {
        public AICell[] AI0;
        public AICell[] AI1;
        public AICell[] AI2;
        public AICell[] AI3;
        public AICell[] AI4;
        public AICell[] AI5;
        public AICell[] AI6;
        public AICell[] AI7;
        public AICell[] AI8;
        public AICell[] AI9;
        public AICell[] AI10;
        public AICell[] AI99;
        public AICell[] AI100;
    }
    
    /// <summary>
    /// Each rate string is "base,perLevelDelta", which GetRealRate parses. id is matched as a
    /// substring of the target's animation name in DoThink.
    /// </summary>
    public class AICell
    {
        public string id;
        public string NORMAL_ATTACK;
        public string CLOSE;
        public string AWAY;
        public string D_CLOSE;
        public string D_AWAY;
        public string SUPER;
        public string STAND;
        public string XULI_FAKE;
        public string XULI_REAL;
    }
    
    public class PvEAI
    {
        public string id;
        public string data = string.Empty;
    }

    /// <summary>
    /// The first group's values from NORMAL_ATTACK on are positions in a weight table: DoThink
    /// casts the index it picks straight to AIState. The BOSS_ members alias the same numbers, e.g.
    /// BOSS_ACTION equals SUPER (5), so PvE reuses those cases.
    /// </summary>
    public enum AIState
    {
        EDGE = -10,
        THINK=-1,
        NORMAL_ATTACK = 0,
        CLOSE,
        AWAY,
        D_CLOSE,
        D_AWAY,
        SUPER,
        STAND,
        XULI_FAKE,
        XULI_REAL,

        BOSS_STAND = 0,
        BOSS_CLOSE,
        BOSS_AWAY,
        BOSS_D_CLOSE,
        BOSS_D_AWAY,
        BOSS_ACTION,
    }

    /// <summary>
    /// DoMove only moves for CLOSE, AWAY and EDGE; CIRCLE and XL_MOVE fall through without issuing
    /// a move.
    /// </summary>
    private enum MoveType
    {
        CLOSE = 0,
        AWAY,
        EDGE,
        CIRCLE,
        XL_MOVE,
    }

    /// <summary>
    /// When useSpeciallyAi is set, this replaces the randomly picked PvP profile index.
    /// </summary>
    [HideInInspector]
    public static int speciallyAi = 0;

    /// <summary>
    /// Also stops InitAi from recomputing homeLevel, so a preset level stays in effect.
    /// </summary>
    [HideInInspector]
    public static bool useSpeciallyAi = false;


    /// <summary>
    /// Sentinel for bossActionIndex meaning no boss action sequence is in progress.
    /// </summary>
    private const int BOSS_ACTION_NULL = 10000;
    /// <summary>
    /// Sentinel for actionTime meaning the current state has not started its timer yet; handlers
    /// set a duration when they see it.
    /// </summary>
    private const float ACTION_OVER = -10000;
    /// <summary>
    /// Twenty-five rows indexed by ownWeapon * 5 + targetWeapon, each holding ten weights that sum
    /// to 100. The weight at position n is the chance out of 100 of using profile AIn.
    /// </summary>
    private int[][] aiChoice = new int[][]{
        new int[]{20,60,5,10,  0,0,0,0,0,  5,},
        new int[]{20,60,5,10,  0,0,0,0,0,  5,},
        new int[]{20,60,5,10,  0,0,0,0,0,  5,},
        new int[]{20,60,5,10,  0,0,0,0,0,  5,},
        new int[]{50,30,5,10,  0,0,0,0,0,  5,},
        

        new int[]{35,45,5,10,  0,0,0,0,0,  5,},
        new int[]{35,45,5,10,  0,0,0,0,0,  5,},
        new int[]{35,45,5,10,  0,0,0,0,0,  5,},
        new int[]{35,45,5,10,  0,0,0,0,0,  5,},
        new int[]{35,45,5,10,  0,0,0,0,0,  5,},
        

        new int[]{20, 5, 5, 5,  60,  0,0,0,0, 5,},
        new int[]{40,35,10,10,  0,0,0,0,0,  5,},
        new int[]{40,35,10,10,  0,0,0,0,0,  5,},
        new int[]{20, 5, 5, 5,  60,  0,0,0,0, 5,},
        new int[]{40,35,10,10, 0, 0,0,0,0, 5,},
        

        new int[]{0, 5, 5,10,  0,0,  0,50,25, 5,},
        new int[]{0, 5, 5,10,  0,0,  0,50,25, 5,},
        new int[]{0, 5, 5,10,  0,0,  0,50,25, 5,},
        new int[]{0, 5, 5,10,  0,0,  0,50,25, 5,},
        new int[]{0, 5, 5,10,  0,0,  0,50,25, 5,},
        

        new int[]{0, 0, 0, 0,  0,55, 40, 0,0, 5},
        new int[]{0, 0, 0, 0,  0,55, 40, 0,0, 5},
        new int[]{0, 0, 0, 0,  0,55, 40, 0,0, 5},
        new int[]{0, 0, 0, 0,  0,55, 40, 0,0, 5},
        new int[]{0, 0, 0, 0,  0,30, 65, 0,0, 5},
    };
    
    
    private ActorController robot=null;
    private ActorController target=null;
    private Actor actor=null;

    /// <summary>
    /// In PvP this holds values from weight positions 0–8 plus THINK and EDGE. PvE tables have six
    /// entries, so only 0–5 come out of its weighted pick.
    /// </summary>
    private AIState aiState;
    private float aiTime;
    private int bossActionIndex = BOSS_ACTION_NULL;

    private float actionTime = ACTION_OVER;
    private bool isPvP=false;
    private int aiIndex;

    /// <summary>
    /// Starts high so the slip loop in Update does nothing until the first supering frame resets it
    /// to 0.
    /// </summary>
    private int slipTimes = 1000000;
    /// <summary>
    /// Last target animation PvP reacted to; "null" is only an initial text that IsState is asked
    /// about.
    /// </summary>
    private string lastPlayerState = "null";

    /// <summary>
    /// Set in Start, or directly; when on, PvP switches once to profile AI99 after HP drops below
    /// the escapeLife fraction.
    /// </summary>
    [SerializeField]
    private bool useEscpaceAi = false;

    /// <summary>
    /// PvP: one 9-entry table per AICell id. PvE: the single key "Other" with 6 entries, where
    /// entry 5 is replaced by the total boss action weight.
    /// </summary>
    private Dictionary<string, int[]> aiData;
    /// <summary>
    /// Maps a boss action key (action names joined by '|') to its raw weight; zero or negative
    /// weights are offsets from bossLevelX.
    /// </summary>
    private Dictionary<string, int> bossActionData;
    /// <summary>
    /// Values and keys are parallel arrays built by SetBossAction; bossActions is the current
    /// sequence, split from one key.
    /// </summary>
    private int[] bossActionValues ;
    private string[] bossActionKeys ;
    private string[] bossActions ;

    /// <summary>
    /// Last move type DoMove used, including its edge override; AiXLReal repeats it while in the
    /// preferred distance band.
    /// </summary>
    private MoveType moveType;

    /// <summary>
    /// Must be assigned before InitAi runs for a non-boss robot, because SetAi reads it through
    /// reflection.
    /// </summary>
    public static PvPAI pvpAi;

	// Use this for initialization
	void Start () {
        // Only PvP fights can enable the escape profile, with probability escapeRate.
        if (GameState.isPvp && Random.value < GameResources.fightDataBase.escapeRate)
        {
            useEscpaceAi = true;
        }
	}
	
	// Update is called once per frame
    void Update()
    {

        // Each early return skips AI for this frame only; nothing is reset, so the state machine
        // resumes where it stopped.
        if (!TestDataRbx.ai)
        {
            return;
        }

        if (robot == null)
        {
            return;
        }

        if (robot.actor.animationName == null)
        {
            return;
        }

        if (!FightSceneManager.instance.IsFighting)
        {
            return;
        }


        if (TeacherData.isTalk || TeacherData.isTeachBs || FightTeach.instance.noAi)
        {
            return;
        }

        if (robot.debuffManager.IsFaint)
        {
            return;
        }



        if (NetError.netError != 0)
        {
            return;
        }

        if (robot.actor.IsState("COMMON_Die"))
        {
            return;
        }

        // While the robot's super is in its slip phase, all normal AI is suspended and only slip
        // inputs are sent.
        if (robot.actor.isSupering && robot.skillManager.sliping)
        {

            if (!initSuperSlip)
            {
                initSuperSlip = true;
                // Decides once per super whether the robot stops early. For homeLevel 30, ra = 20
                // and rb = 100, so the chance of a random partial count is 20/120. From homeLevel
                // 90 up, ra is 0 or less, r < ra never holds, and the full count is always used.
                int ra = 30 - homeLevel / 3;
                int rb = 70 + homeLevel;
                int r = Random.Range(0, (ra + rb));
                slipTimes = 0;
                playerSlipCount = -100;
                Debug.LogWarning("r " + r + " ra " + ra + " rb " + rb + " home " + homeLevel);
                if (r < ra)
                {
                    Debug.LogWarning("no over");
                    slipTotal = Random.Range(0, robot.actor.SuperSlipTimes);
                }
                else
                {
                    Debug.LogWarning("be success");
                    slipTotal = robot.actor.SuperSlipTimes;
                }
            }

            // Sends ActionDoFlipSkill at most once per 0.02 s. slipTimes only rises when
            // playerSuperCount has moved past the last recorded value, and playerSlipCount starts
            // at -100, so the first call counts.
            if (slipTimes < slipTotal)
            {
                if (FightTimeManager.instance.GetTimePass("slipStart",this) < 0.02f)
                {
                    return;
                }

                FightTimeManager.instance.SetStartTime("slipStart",false,this);
                if (actor.playerSuperCount > playerSlipCount)
                {

                    playerSlipCount = actor.playerSuperCount;
                    slipTimes++;
                }
                robot.ActionDoFlipSkill();
            }
            return;
        }
        // Cleared on any non-slipping frame so the next super re-rolls slipTotal.
        initSuperSlip = false;

        // Thinking only happens while the robot accepts normal input.
        if (robot.actor.currentInputState != GameState.InputState.NORMAL)
        {
            return;
        }
        if (isPvP)
        {
            PvP();
        }
        else
        {
            // Runs once per component, on the first PvE frame that passes every gate.
            if (!aiStart)
            {
                if (robot.actor.robot.bossData.isStartCrazy)
                {
                    Debug.Log("start crazy");
                    robot.debuffManager.AddArgs("crazyhp", "open","start");
                }
                aiStart = true;
            }
            PvE();
        }

	}


    /// <summary>
    /// Maps a boss actionStr to a comma-separated list of "key#weight" entries read by
    /// InitAiDataPvE.
    /// </summary>
    public static Dictionary<string, string> pveAi;

    /// <summary>
    /// Static, so it is shared by every AiLogic instance. GetRealRate also clamps it to
    /// aiLevelTotal in place.
    /// </summary>
    public static int homeLevel=0;

    private BossData bossData;
    /// <summary>
    /// Level offset for boss action weights, read from the '|'-separated levelX list at the
    /// mission's level.
    /// </summary>
    public int bossLevelX;
    private bool initSuperSlip = false;

    private int slipTotal = 0;
    private int playerSlipCount = 0;
    private bool aiStart = false;

    void OnGUI()
    {
        if (GameSetting.isTest && TestDataRbx.instance.showStatus)
        {
            GUI.contentColor = Color.white;
            // aiIndex is an int, so "f2" prints it with two decimals, e.g. 3 becomes "3.00".
            GUILayout.Label("                                                                                   ai index:" + this.aiIndex.ToString("f2") + "   home level:" + AiLogic.homeLevel);

        }
    }

    

    /// <summary>
    /// Must run before Update does anything, because Update returns while robot is null. Sets up
    /// state and the weight tables for the mode chosen by isBoss.
    /// </summary>
    public void InitAi(ActorController robot, ActorController target)
    {
        this.robot = robot;
        this.target = target;
        isPvP = !robot.actor.isBoss;
        this.bossActionIndex = BOSS_ACTION_NULL;
        this.actor = robot.actor;
        aiState = AIState.THINK;
        this.aiData = new Dictionary<string, int[]>();
        if (isPvP)
        {
            if (!useSpeciallyAi)
            {
                if (GameState.fightMode == GameState.FightMode.ACTIVITY_CRYSTAL)
                {
                    // Crystal mode bases the level on the round: round + aiLevelD + 1, so round 0
                    // maps to one step above the base level.
                    AiLogic.homeLevel = ((CourseCrystal)FightSceneManager.instance.fightCourse).crystalRound+GameResources.fightDataBase.aiLevelD+1;
                }
                else
                {
                    AiLogic.homeLevel = Player.Instance.otherData.level;
                }
            }

            InitAiDataPvP();
        }
        else
        {
            // On treasure island no PvE tables are built, so aiData stays empty.
            if (!GameState.isTreasureIsland)
            {
                AiLogic.homeLevel = 0;


                InitAiDataPvE();
                SetBossAction();
                // Position 5 (SUPER/BOSS_ACTION) gets the total of all boss action weights, so
                // choosing a boss action is as likely as those weights add up to.
                this.aiData["Other"][5] = CountAll(this.bossActionValues);
            }

           
        }
        
    }

    private void InitAiDataPvE()
    {
        // Fixed at six entries, one per PvE state from BOSS_STAND to BOSS_ACTION; aiStr must list
        // at most six comma-separated integers.
        int[] aidata = new int[6];
        string[] bossaiStr = this.robot.actor.robot.bossData.aiStr.Trim().Split(new char[]{','});
        for (int i = 0; i < bossaiStr.Length; i++)
        {
            aidata[i] = int.Parse(bossaiStr[i]);
        }
        this.aiData.Add("Other", aidata);

        bossActionData = new Dictionary<string, int>();
        Debug.Log("ai str:" + this.robot.actor.robot.bossData.actionStr.Trim());
        // Example entry "A|B#30" gives key "A|B" with weight 30; AiBossAction later splits the key
        // into the sequence A then B.
        string datafordicstr = pveAi[this.robot.actor.robot.bossData.actionStr.Trim()].Trim();
        Debug.Log("pve ai data:" + datafordicstr);
        if (datafordicstr != string.Empty)
        {
            string[] datafordic = datafordicstr.Split(new char[] { ',' });
            foreach (string datafordic2 in datafordic)
            {
                string[] d = datafordic2.Split(new char[] { '#' });
                bossActionData.Add(d[0].Trim(), int.Parse(d[1].Trim()));
            }
            // bossLevelX is only set when the boss has action data.
            datafordic = this.robot.actor.robot.bossData.levelX.Split(new char[] { '|' });
            this.bossLevelX = int.Parse(datafordic[FightSceneManager.instance.missionLevel]);
        }
    }

    private void InitAiDataPvP()
    {
        int weaponIndex1 = 0;
        int weaponIndex2 = 0;
        // The own-weapon and target-weapon index orders differ on purpose of the table layout; any
        // unlisted weapon type leaves its index at 0. Example: own Spear (1) against target Heavy
        // (2) uses row 1 * 5 + 2 = 7.
        switch (actor.weaponType)
        {
            case "Spear":
                weaponIndex1 = 1;
                break;
            case "Double":
                weaponIndex1 = 2;
                break;
            case "Heavy":
                weaponIndex1 = 0;
                break;
            case "Gun":
                weaponIndex1 = 3;
                break;
            case "Shield":
                weaponIndex1 = 4;
                break;
        }
        
        switch (target.actor.weaponType)
        {
            case "Spear":
                weaponIndex2 = 1;
                break;
            case "Double":
                weaponIndex2 = 0;
                break;
            case "Heavy":
                weaponIndex2 = 2;
                break;
            case "Gun":
                weaponIndex2 = 4;
                break;
            case "Shield":
                weaponIndex2 = 3;
                break;
        }

        int[] choice = aiChoice[weaponIndex1 * 5 + weaponIndex2];
        

        int all = 0;
        foreach (int choice2 in choice)
        {
            all += choice2;
        }
        int totalAi = all;

        // Cumulative weighted pick: with row {20,60,5,10,0,0,0,0,0,5} and ai = 30, the running sum
        // passes 30 at 80, so aiIndex = 1.
        int ai = Random.Range(0, all);
        all = 0;
        int i = 0;
        int ai2 = 0;
        foreach (int choice2 in choice)
        {
            all += choice2;
            if (all > ai)
            {
                aiIndex = i;
                ai2 = choice2;
                break;
            }
            i++;
        }
        Debug.Log("pvp ai :" + ai +"  "+ all + "  " + weaponIndex1 + "   " + weaponIndex2 + "   " + ai2+"  "+aiIndex);

        
        // Both overrides run after the random pick, so the logged values may differ from the
        // profile actually used; crystal mode wins over the special index.
        if (AiLogic.useSpeciallyAi)
        {
            aiIndex = speciallyAi;
        }

        if (GameState.fightMode == GameState.FightMode.ACTIVITY_CRYSTAL)
        {
            aiIndex = this.robot.actor.robot.id;
        }


        SetAi();
    }

    /// <summary>
    /// Replaces the tables used for thinking with those from the current aiIndex; PvP also calls it
    /// mid-fight to switch to the escape profile.
    /// </summary>
    private void SetAi()
    {
        AICell[] aiData = null;
        aiData = pvpAi.GetType().GetField("AI"+aiIndex).GetValue(pvpAi) as AICell[];
        this.aiData.Clear();

        foreach (AICell cell in aiData)
        {
            Debug.Log(cell.id+" ////////////");
            // Array positions follow AIState order from NORMAL_ATTACK to XULI_REAL, which DoThink
            // relies on when it casts the picked index.
            int[] aidata = new int[9];
            aidata[0] = GetRealRate(cell.NORMAL_ATTACK);
            aidata[1] = GetRealRate(cell.CLOSE);
            aidata[2] = GetRealRate(cell.AWAY);
            aidata[3] = GetRealRate(cell.D_CLOSE);
            aidata[4] = GetRealRate(cell.D_AWAY);
            aidata[5] = GetRealRate(cell.SUPER);
            aidata[6] = GetRealRate(cell.STAND);
            aidata[7] = GetRealRate(cell.XULI_FAKE);
            aidata[8] = GetRealRate(cell.XULI_REAL);


            this.aiData.Add(cell.id,aidata);
        }
    }

    /// <summary>
    /// Example: "30,0.5" with homeLevel 20 and aiLevelD 10 gives 30 + 5 = 35. With homeLevel 4 it
    /// gives 30 + (int)(-3.0) = 27. Results below zero become 0.
    /// </summary>
    private int GetRealRate(string s0)
    {
        string[] s = s0.Split(new char[] { ',' });
        int initV = int.Parse(s[0]);
        float d = GameTool.StrToFloat(s[1]);
        if (homeLevel > GameResources.fightDataBase.aiLevelTotal)
        {
            homeLevel = GameResources.fightDataBase.aiLevelTotal;
        }
        initV +=(int)((homeLevel - GameResources.fightDataBase.aiLevelD) * d);
        if (initV < 0)
        {
            initV = 0;
        }
        return initV;
    }

    /// <summary>
    /// Builds bossActionValues and bossActionKeys in parallel from one unmodified dictionary, so
    /// index i in each refers to the same entry. Example: raw -5 with bossLevelX 20 gives 15; raw 0
    /// gives 20; a sum still below 0 becomes 0.
    /// </summary>
    public void SetBossAction()
    {
        this.bossActionValues = new int[this.bossActionData.Count];
        this.bossActionKeys = new string[this.bossActionData.Count];
        int i0 = 0;
        foreach (int i in this.bossActionData.Values)
        {
            if (i <= 0)
            {
                this.bossActionValues[i0] = i + this.bossLevelX;
            }
            else
            {
                this.bossActionValues[i0] = i;
            }

            if (this.bossActionValues[i0] < 0)
            {
                this.bossActionValues[i0] = 0;
            }

            ++i0;
        }
        this.bossActionData.Keys.CopyTo(this.bossActionKeys, 0);
    }

    /// <summary>
    /// Undoes BossHpCrazyStart. hpCrazyActionIndex is 1-based and 0 disables both calls. The
    /// "Other"[5] total set in InitAi is not recomputed here.
    /// </summary>
    public void BossHpCrazyOver()
    {
        if (actor.robot.bossData.hpCrazyActionIndex > 0)
        {
            bossActionValues[actor.robot.bossData.hpCrazyActionIndex -1] -= actor.robot.bossData.hpCrazyActionAddRate;
        }
    }

    public void BossHpCrazyStart()
    {
        if (actor.robot.bossData.hpCrazyActionIndex > 0)
        {
            bossActionValues[actor.robot.bossData.hpCrazyActionIndex - 1] += actor.robot.bossData.hpCrazyActionAddRate;
        }
    }

    /// <summary>
    /// In PvE, NORMAL_ATTACK (BOSS_STAND) maps to standing and SUPER (BOSS_ACTION) maps to boss
    /// actions; other states have no case and do nothing.
    /// </summary>
    private void PvE()
    {
        switch (aiState)
        {
            case AIState.THINK:
                AiThink();
                break;
            case AIState.NORMAL_ATTACK:
                AiStand();
                break;
            case AIState.CLOSE:
                AiClose();
                break;
            case AIState.AWAY:
                AiAway();
                break;
            case AIState.D_CLOSE:
                Ai_D_Close();
                break;
            case AIState.D_AWAY:
                Ai_D_Away();
                break;
            case AIState.SUPER:
                AiBossAction();
                break;
            case AIState.EDGE:
                AiEdgePve();
                break;

        }
    }

    private void PvP()
    {

        // Reacts once to each new target animation that is not dodge, stand or move by thinking at
        // once, whatever the current state's timer says.
        if (!(target.actor.IsState(lastPlayerState) || target.actor.IsState("DodgeEND") || target.actor.IsState("DodgeStart") || target.actor.IsState("Stand") || target.actor.IsState("Move")))
        {
            DoThink();

            lastPlayerState = target.actor.animationName;
            return;
        }
        if (useEscpaceAi)
        {
            if (actor.currentHp < actor.totalHp * GameResources.fightDataBase.escapeLife)
            {
                aiIndex = 99;
                SetAi();
                useEscpaceAi = false;
            }
        }
        // PvP handles all nine table states. STAND and NORMAL_ATTACK have separate handlers here,
        // unlike PvE.
        switch (aiState)
        {
            case AIState.THINK:
                AiThink();
                break;
            case AIState.STAND:
                AiStand();
                break;
            case AIState.CLOSE:
                AiClose();
                break;
            case AIState.AWAY:
                AiAway();
                break;
            case AIState.D_CLOSE:
                Ai_D_Close();
                break;
            case AIState.D_AWAY:
                Ai_D_Away();
                break;
            case AIState.NORMAL_ATTACK:
                AiNormalAttack();
                break;
            case AIState.SUPER:
                AiSuper();
                break;
            case AIState.XULI_FAKE:
                AiXLFake();
                break;
            case AIState.XULI_REAL:
                AiXLReal();
                break;
            case AIState.EDGE:
                AiEdgePvp();
                break;

        }
    }

    /// <summary>
    /// Picks the next aiState. An unfinished boss sequence comes first, then a weighted pick from
    /// the table whose key first appears in the target's animation name, else "Other".
    /// </summary>
    private void DoThink()
    {
        if (BossActionThink())
        {
            return;
        }

        string dataKey = "Other";
        foreach (string key in aiData.Keys)
        {
            if (target.actor.animationName.Contains(key))
            {
                dataKey = key;
                break;
            }
        }

        

        int all = CountAll(aiData[dataKey]);
        // Random.value can return 1.0, making r equal all. That, or an all-zero table, matches no
        // entry and leaves aiState at its previous value.
        int r = (int)(Random.value * all);
        int i = 0;
        
        int ia = 0;
        foreach (int k in aiData[dataKey])
        {
            i += k;
            if (r < i)
            {
                aiState = (AIState)ia;
                break;
            }
            ia++;
        }

        // Near the arena edge, plain moves and standing become an edge escape; dodges and attacks
        // are kept.
        if (AtEdge())
        {
            if (aiState == AIState.AWAY || aiState == AIState.CLOSE || aiState == AIState.STAND)
            {
                actionTime = ACTION_OVER;
                aiState = AIState.EDGE;
                Debug.Log("think edge");
            }
        }

        

        // THINK can only remain from a failed pick, and then it waits 0.5 s before trying again.
        // Every chosen state starts untimed.
        if (aiState == AIState.THINK)
        {
            actionTime = 0.5f;
        }
        else
        {
            actionTime = ACTION_OVER;
        }
        
    }

    /// <summary>
    /// Returns true while a picked boss sequence still has actions left. After the last one it
    /// clears the sequence so the next weighted pick can choose a new one.
    /// </summary>
    private bool BossActionThink()
    {
        if (isPvP)
        {
            return false;
        }

        if (this.bossActions == null)
        {
            return false;
        }
        Debug.Log("boss action Think");

        if (this.bossActionIndex < this.bossActions.Length)
        {
            this.aiState = AIState.SUPER;
            actionTime = ACTION_OVER;
            return true;
        }

        this.bossActions = null;
        this.bossActionIndex = BOSS_ACTION_NULL;
        return false;
    }

    private void AiBossAction()
    {
        // Starts a new sequence by weighted pick over the boss action keys; each action in it then
        // runs on a separate pass through THINK.
        if (bossActionIndex == BOSS_ACTION_NULL)
        {
            

            int r = Random.Range(0, CountAll(this.bossActionValues));
            int r2 =0;
            int i = 0;
            foreach (int a in this.bossActionValues)
            {
                r2 += a;
                if (r < r2)
                {
                    bossActions = bossActionKeys[i].Split(new char[] { '|' });
                    break;
                }
                i++;
            }

            bossActionIndex = 0;
            FightTimeManager.instance.SetStartTime("bossActionStart",true,this);
        }

        // Closes in until within that action's attack distance, but for no longer than
        // bossAiMaxTime after the last action; after that it attacks from wherever it is.
        if (TargetDistance > actor.GetBossAttackDistance(bossActions[bossActionIndex]) && FightTimeManager.instance.GetTimePass("bossActionStart",this) < GameResources.fightDataBase.bossAiMaxTime)
        {
            DoMove(MoveType.CLOSE);
        }
        else
        {
            robot.ActionBossAttack(bossActions[bossActionIndex]);
            FightTimeManager.instance.SetStartTime("bossActionStart",true,this);
            bossActionIndex++;
            WaitNextThink();
        }
        
    }

    /// <summary>
    /// Waits until the robot is idle (priority 0), finishing an END animation or getting up, and
    /// only then counts down toward the next think.
    /// </summary>
    private void AiThink()
    {
        if (actor.CurrentPriority == 0 || actor.animationName.Contains("END") || actor.IsState("Up"))
        {
            ActionTime();
        }
    }

    private void AiStand()
    {
        Debug.Log("Ai Stand");
        if (!actor.IsState("Stand"))
        {
            return;
        }
        // The first frame in Stand issues the stand and picks 1–1.5 s.
        if (actionTime == ACTION_OVER)
        {

            robot.ActionStand();
            actionTime = Random.value * 0.5f + 1;
        }

        ActionTime();
    }

    /// <summary>
    /// Moves toward the target for 1–3 s, re-thinking as soon as it is in attack range.
    /// </summary>
    private void AiClose()
    {
        Debug.Log("Ai Close");
        if (actionTime == ACTION_OVER)
        {
            actionTime = Random.value * 2 + 1;
        }
        DoMove(MoveType.CLOSE);
        if (TargetDistance <= actor.AttackDistance)//这个 很重要 如果大于 对方会疯狂 move
        {
            DoThink();
        }
        else
        {
            ActionTime();
        }
    }

    private void AiAway()
    {
        if (actionTime == ACTION_OVER)
        {
            actionTime = Random.value * 1 + 1;
        }
        Debug.Log("Ai Away " + actionTime);
        DoMove(MoveType.AWAY);
        ActionTime();
    }

    /// <summary>
    /// In PvP it walks in when farther than dodge distance and attacks when already very close.
    /// Otherwise, and always in PvE, it dodges toward the target with an integer jitter of -15 to
    /// 14 degrees.
    /// </summary>
    private void Ai_D_Close()
    {
        Debug.Log("D_Close");
        if (isPvP && TargetDistance > actor.DodgeDistance)
        {
            DoMove(MoveType.CLOSE);
        }
        else if (isPvP && TargetDistance < actor.DodgeAtkDistance)
        {
            actionTime = ACTION_OVER;
            aiState = AIState.NORMAL_ATTACK;
            AiNormalAttack();
        }
        else
        {

            Vector3 randomCloseDir = GameTool.PositionY0(target.playerCenter.position) - GameTool.PositionY0(robot.playerCenter.position);
            randomCloseDir.Normalize();
            Quaternion q0 = Quaternion.Euler(0, Random.Range(-15, 15), 0);
            randomCloseDir = q0 * randomCloseDir;
            robot.ActionDodgeTo(new Vector2(randomCloseDir.x, randomCloseDir.z));
            WaitNextThink();
        }
    }

    /// <summary>
    /// Dodges toward the arena centre within ±45° when at the edge; otherwise away from the target
    /// with -90 to 89 degrees of jitter.
    /// </summary>
    private void Ai_D_Away()
    {
        Debug.Log("D_Away");
        if (AtEdge())
        {
            Vector2 ran = GetEdgeAwayV();
            robot.ActionDodgeTo(ran);
            WaitNextThink();
        }
        else 
        {
            Vector3 randomCloseDir = GameTool.PositionY0(robot.playerCenter.position) - GameTool.PositionY0(target.playerCenter.position);
            randomCloseDir.Normalize();
            Quaternion q0 = Quaternion.Euler(0, Random.Range(-90, 90), 0);
            randomCloseDir = q0 * randomCloseDir;
            robot.ActionDodgeTo(new Vector2(randomCloseDir.x, randomCloseDir.z));
            WaitNextThink();
        }
    }

    /// <summary>
    /// Attack input is sent every frame. Once an attack is actually playing it returns to THINK,
    /// and AiThink holds it there until the attack animation ends.
    /// </summary>
    private void AiNormalAttack()
    {

        if (actionTime == ACTION_OVER)
        {
            actionTime = Random.value * 2+1;

        }
        
        
        robot.ActionNormalAttack(target);
        
        if (actor.IsNormalAttacking)
        {
            WaitNextThink();
        }
        else
        {
            ActionTime();
        }
    }

    private void AiSuper()
    {
        robot.ActionStartSuper("Super1");

        WaitNextThink();
    }

    /// <summary>
    /// Starts XL preparation and then cancels it, as a feint.
    /// </summary>
    private void AiXLFake()
    {
        if (actor.animationName.Contains("END"))
        {
            return;
        }
        // Shield branch: holds XL while backing off, and restarts the 2 s hold whenever the target
        // attacks. When the hold runs out it releases from XS or XM into XA.
        if (actor.IsShield)
        {
            Debug.Log("Shield defend");
            if (actionTime == ACTION_OVER)
            {
                actionTime = 2;
                robot.ActionDoXL();
                robot.ActionShowPrepareXL();
            }

            DoMove(MoveType.AWAY);

            if (target.actor.IsAllAttacking)
            {
                actionTime = 2;
            }

            if (actionTime > 0)
            {
                actionTime -= Time.fixedDeltaTime;
            }
            else
            {
                if (actor.IsState("XS") || actor.IsState("XM"))
                {
                    robot.ActionCloseXLFull();
                    robot.ChangeState("XA");
                }
                WaitNextThink();
            }
        }
        else
        {
            if (actionTime == ACTION_OVER)
            {
                // Duration lies between 1 and GetXlTime(2) - 0.1; e.g. 3 gives 1–2.9 s. ActionTime
                // then calls ActionCloseXlPrepare, which cancels the preparation before that time
                // is reached.
                actionTime = Random.value * (actor.GetXlTime(2)-1.1f)+1;
                robot.ActionPrepareXL();
                robot.ActionShowPrepareXL();
            }

            DoMove(MoveType.AWAY);

            ActionTime();
        }
    }

    /// <summary>
    /// actionTime works here as a phase flag: 1 after preparation starts and 2 once the late dodge
    /// roll has been made, so the roll happens at most once.
    /// </summary>
    private void AiXLReal()
    {
        if (actor.animationName.Contains("END"))
        {
            return;
        }
        if ((int)actor.xlState == (int)Actor.XLState.NONE && actionTime == ACTION_OVER)
        {
            actionTime = 1;
            robot.ActionPrepareXL();
            robot.ActionShowPrepareXL();
            DoMove(MoveType.AWAY);
        }

        // Keeps distance between XLAiDistanceClose and XLAiDistanceFar while charging, then
        // triggers XL once GetXlTime(2) has passed since xlStartTime.
        if (actor.xlState == Actor.XLState.PREPARE)
        {
            if (TargetDistance < actor.XLAiDistanceClose)
            {
                DoMove(MoveType.AWAY);
            }
            else if (TargetDistance > actor.XLAiDistanceFar)
            {
                DoMove(MoveType.CLOSE);
            }
            else
            {
                DoMove(moveType);
            }
            
            if (Time.time - actor.xlStartTime > actor.GetXlTime(2))
            {
                robot.ActionDoXL();
            }
            
        }
        else if (actor.xlState == Actor.XLState.FULL)
        {
            // When full, closes in and attacks within XlAtkDistance. Just before GetXlTime(3) -
            // 0.2 is reached it may dodge off instead.
            DoMove(MoveType.CLOSE);

            if (TargetDistance < actor.XlAtkDistance)
            {
                robot.ActionDoXLAttack();
                WaitNextThink();
            }
            else if(Time.time - actor.xlStartTime > actor.GetXlTime(3) - 0.2f && actionTime == 1)
            {
                actionTime = 2;
                // Dodge chance is 70 + homeLevel / 4 percent; e.g. homeLevel 40 gives 80%.
                int a = Random.Range(0, 100);
                if (a < 70 + homeLevel / 4)
                {
                    robot.ActionDodgeTo(Random.insideUnitCircle * 10);
                    WaitNextThink();
                }
                
            }
        }
        else
        {
            WaitNextThink();
        }
    }

    private void AiEdgePvp()
    {
        Debug.Log("Ai edge");

        DoMove(MoveType.EDGE);

        WaitNextThink();
    }

    /// <summary>
    /// PvE edge handling turns the boss toward the arena centre and plays PVE_0, with no movement
    /// issued here.
    /// </summary>
    private void AiEdgePve()
    {
        Debug.Log("Ai edge");

        robot.RoteWithCenter(Vector3.zero);
        robot.ChangeState("PVE_0");
        
        WaitNextThink();
    }

    private void WaitNextThink()
    {
        aiState = AIState.THINK;
    }

    /// <summary>
    /// Subtracts Time.fixedDeltaTime once per Update call, so durations count frames times the
    /// fixed step rather than real seconds. At zero it stops any walk, cancels XL preparation and
    /// thinks again.
    /// </summary>
    private void ActionTime()
    {
        if (actionTime > 0)
        {
            actionTime -= Time.fixedDeltaTime;
        }
        else
        {
            if (robot.actor.IsState("Move"))
            {
                robot.ChangeState("Stand");
            }
            robot.ActionCloseXlPrepare();
            DoThink();
        }
    }

    /// <summary>
    /// Issues one move command toward a point. Being at the edge always overrides the requested
    /// type and is recorded in moveType.
    /// </summary>
    private void DoMove(MoveType type)
    {
        this.moveType = type;
        if (AtEdge())
        {
            moveType = MoveType.EDGE;
        }
        switch (moveType)
        {
            case MoveType.AWAY:
                // Target point mirrors the target through the robot: robot (0,0,0) and target
                // (3,0,4) give (-3,0,-4).
                robot.ActionMoveTo(GameTool.PositionY0(robot.playerCenter.position) - (GameTool.PositionY0(target.playerCenter.position) - GameTool.PositionY0(robot.playerCenter.position)), false, false);
                break;
            case MoveType.CLOSE:
                robot.ActionMoveTo(GameTool.PositionY0(target.playerCenter.position), false, false);
                break;
            case MoveType.EDGE:

                // Picks a random point within 70% of the arena radius, then shifts it 2 units
                // toward the robot, and either walks or dodges there with even odds.
                Vector2 ran = Random.insideUnitCircle * GameState.BATTLEFIELD_RANGE*0.7f;
                Vector3 zero = Vector3.zero + new Vector3(ran.x, 0, ran.y);
                Vector3 awayDir = GameTool.PositionY0(robot.playerCenter.position) - zero;
                awayDir.Normalize();
                zero = zero + awayDir * 2;
                if (Random.Range(0, 100) < 50)
                {
                    robot.ActionMoveTo(zero, false, false);
                }
                else 
                {
                    Vector2 a3 = new Vector2((zero - robot.playerCenter.position).x, (zero - robot.playerCenter.position).z) ;
                    robot.ActionDodgeTo(a3);
                }
                return;
            case MoveType.CIRCLE:
                break;
        }

    }

    /// <summary>
    /// Distance between the PositionY0 forms of the two centres, used against every attack and XL
    /// range.
    /// </summary>
    float TargetDistance
    {
        get
        {
            return Vector3.Distance(GameTool.PositionY0(robot.playerCenter.position), GameTool.PositionY0(target.playerCenter.position));
        }
    }

    /// <summary>
    /// Distance from the world origin, which AtEdge treats as the arena centre.
    /// </summary>
    float ZeroDistance
    {
        get
        {
            return Vector3.Distance(GameTool.PositionY0(robot.playerCenter.position), Vector3.zero);
        }
    }

    private int CountAll(int[] data)
    {
        int all = 0;
        foreach (int k in data)
        {
            all += k;
        }
        return all;
    }

    /// <summary>
    /// Example: BATTLEFIELD_RANGE 10 and scale 2 put the edge at any distance beyond 7 from the
    /// origin.
    /// </summary>
    private bool AtEdge()
    {
        return ZeroDistance > GameState.BATTLEFIELD_RANGE - (actor.scale) * 1.5f;
    }

    /// <summary>
    /// Direction toward the origin, turned by an integer -45 to 44 degrees, returned as an x/z
    /// vector for ActionDodgeTo.
    /// </summary>
    private Vector2 GetEdgeAwayV()
    {
        Vector3 ranDir = -GameTool.PositionY0(robot.playerCenter.position);
        ranDir.Normalize();
        Quaternion q0 = Quaternion.Euler(0, Random.Range(-45, 45), 0);
        ranDir = q0 * ranDir;
        return new Vector2(ranDir.x, ranDir.z);
    }
}

/// <summary>
/// Holds an id and a data string that defaults to empty; it is a separate type from the nested
/// AiLogic.PvEAI, which has the same fields.
/// </summary>
public class PvEAI
{
    public string id;
    public string data = string.Empty;
}
