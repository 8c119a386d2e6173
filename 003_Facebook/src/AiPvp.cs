/*
 * Runs a PvP opponent whose behaviour comes from a table of AI profiles. InitAi fixes a shared
 * difficulty level. InitAiDataPvP then rolls a profile number from weights chosen by both
 * fighters' weapon types, and SetAi turns that profile's cells into per-state weights scaled by
 * the level. On each tick, DoAi first lets the robot keep dashing out of a player super. PvP then
 * reacts to new player animations, may switch once to escape profile 99, and dispatches on
 * aiState.
 */
using UnityEngine;

/// <summary>
/// SetAi finds a field by the name "AI" plus the profile number, so field names must match the
/// numbers in use.
/// </summary>
[System.Serializable]
public class PvPAI {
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

[System.Serializable]
public class AICell {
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

public class AiPvp : AiBase {

    /// <summary>
    /// 冲刺时间
    /// </summary>
    private int slipTimes = 1000000;
    private bool useEscpaceAi = false;

    /// <summary>
    /// 等级
    /// </summary>
    public static int homeLevel;
    private string lastPlayerState = "null";

    /// <summary>
    /// Row = own weapon index × 5 + target weapon index, 25 rows in all; the ten columns weight
    /// profiles AI0 to AI9.
    /// </summary>
    public static int[][] aiChoice = new int[][]{
	//   0   1   2   3    4   5   6   7   8   9
        new int[]{20,60, 5,10, 0, 0, 0, 0, 0, 5},//0
        new int[]{20,60, 5,10, 0, 0, 0, 0, 0, 5},//1
        new int[]{20,60, 5,10, 0, 0, 0, 0, 0, 5},//2
        new int[]{20,60, 5,10, 0, 0, 0, 0, 0, 5},//3


        new int[]{50,30, 5,10, 0, 0, 0, 0, 0, 5},//4


        new int[]{35,45, 5,10, 0, 0, 0, 0, 0, 5},//5
        new int[]{35,45, 5,10, 0, 0, 0, 0, 0, 5},//6
        new int[]{35,45, 5,10, 0, 0, 0, 0, 0, 5},//7
        new int[]{35,45, 5,10, 0, 0, 0, 0, 0, 5},//8
        new int[]{35,45, 5,10, 0, 0, 0, 0, 0, 5},//9


        new int[]{20, 5, 5, 5,60, 0, 0, 0, 0, 5},//10


        new int[]{40,35,10,10, 0, 0, 0, 0, 0, 5},//11
        new int[]{40,35,10,10, 0, 0, 0, 0, 0, 5},//12


        new int[]{20, 5, 5, 5,60, 0, 0, 0, 0, 5},//13
        new int[]{40,35,10,10, 0, 0, 0, 0, 0, 5},//14
        new int[]{ 0, 5, 5,10, 0, 0, 0,50,25, 5},//15
        new int[]{ 0, 5, 5,10, 0, 0, 0,50,25, 5},//16
        new int[]{ 0, 5, 5,10, 0, 0, 0,50,25, 5},//17
        new int[]{ 0, 5, 5,10, 0, 0, 0,50,25, 5},//18
        new int[]{ 0, 5, 5,10, 0, 0, 0,50,25, 5},//19


        new int[]{ 0, 0, 0, 0, 0,55,40, 0, 0, 5},//20
        new int[]{ 0, 0, 0, 0, 0,55,40, 0, 0, 5},//21
        new int[]{ 0, 0, 0, 0, 0,55,40, 0, 0, 5},//22
        new int[]{ 0, 0, 0, 0, 0,55,40, 0, 0, 5},//23


        new int[]{ 0, 0, 0, 0, 0,30,65, 0, 0, 5},//24
    };
    public static PvPAI pvpAi;
    //PvP------------------------------------------------
    private int aiIndex;

    protected override void Start() {
        // The escape chance is rolled once per instance and only in PvP.
        if (GameState.isPvp && Random.value < GameResources.fightDataBase.escapeRate) {
            useEscpaceAi = true;
        }
    }

    public override void InitAi(ActorController robot, ActorController target) {
        base.InitAi(robot, target);
        if (!useSpeciallyAi) {
            if (GameState.fightMode == GameState.FightMode.ACTIVITY_CRYSTAL) {
                // In crystal mode the level follows the round. Round 3 with aiLevelD 5 gives 9, so
                // GetRealRate adds 4 times each scale.
                homeLevel = (FightSceneManager.instance.fightCourse as CourseCrystal).crystalRound + GameResources.fightDataBase.aiLevelD + 1; ;
            } else {
                homeLevel = Player.Instance.otherData.level;
            }
        }
        InitAiDataPvP();
    }

    void InitAiDataPvP() {


        //spear,heavy,double
        int index = 0;
        // Own and target weapons use different index mappings; any other weapon type stays at 0.
        switch (actor.weaponType) {
             case "Spear": { index = 1; break; }
             case "Double": { index = 2; break; }
             case "Heavy": { index = 0; break; }
             case "Gun": { index = 3; break; }
             case "Shield": { index = 4; break; }
        }

        int index1 = 0;
        switch (target.actor.weaponType) {
            case "Spear": { index1 = 1; break; }
            case "Double": { index1 = 0; break; }
            case "Heavy": { index1 = 2; break; }
            case "Gun": { index1 = 4; break; }
            case "Shield": { index1 = 3; break; }
        }

        // Own Spear (1) against target Heavy (2) uses row 7: 35,45,5,10,0,0,0,0,0,5, summing to
        // 100. A roll of 50 passes 35 and stops at 80, giving profile 1.
        int[] curAi = aiChoice[index * 5 + index1];

        int homeAiAllRm = 0;
        for (int i = 0; i < curAi.Length; i++) {
            int stepAiRm = curAi[i];

            homeAiAllRm += stepAiRm;
        }

        int rrrm = UnityEngine.Random.Range(0, homeAiAllRm);

        int seriesAi = 0;

        int p = 0;
        for (int i = 0; i < curAi.Length; i++) {
            int stepAiRm = curAi[i];
            seriesAi += stepAiRm;
            if (seriesAi > rrrm) {
                aiIndex = i;
                p = stepAiRm;
                break;
            }
        }
        


        Debug.Log("pvp ai :" + rrrm + "  " + seriesAi + "  " + index + "   " + index1+ "   " +p+ "  " +aiIndex);

        // Overrides apply in order, so crystal mode's robot id wins over a special profile.
        if (useSpeciallyAi) {
            aiIndex = speciallyAi;
        }

        if (GameState.fightMode == GameState.FightMode.ACTIVITY_CRYSTAL) {
            aiIndex = robot.actor.robot.id;
        }

        SetAi();
    }

    void SetAi() {
        AICell[] curAi = null;
        curAi = pvpAi.GetType().GetField("AI" + aiIndex).GetValue(pvpAi) as AICell[];
        // Rebuilt from scratch, so a switch to profile 99 replaces every entry. The nine slots
        // follow the AICell field order.
        aiData.Clear();
        foreach (AICell ai in curAi) {
            Debug.Log(ai.id + " ////////////");
            int[] hatred = new int[9];

            hatred[0] = GetRealRate(ai.NORMAL_ATTACK);
            hatred[1] = GetRealRate(ai.CLOSE);
            hatred[2] = GetRealRate(ai.AWAY);
            hatred[3] = GetRealRate(ai.D_CLOSE);
            hatred[4] = GetRealRate(ai.D_AWAY);
            hatred[5] = GetRealRate(ai.SUPER);
            hatred[6] = GetRealRate(ai.STAND);
            hatred[7] = GetRealRate(ai.XULI_FAKE);
            hatred[8] = GetRealRate(ai.XULI_REAL);

            aiData.Add(ai.id, hatred);
        }
    }

    /// <summary>
    /// "20,1.5" with homeLevel 10 and aiLevelD 4 gives 20 + (int)9.0 = 29. "5,2" with homeLevel 1
    /// gives 5 - 6 = -1, which is raised to 0. homeLevel is capped at aiLevelTotal first, and the
    /// cast truncates toward zero.
    /// </summary>
    int GetRealRate(string s0) {
        string[] ss = s0.Split(',');
        int dd = int.Parse(ss[0]);
        float ee = GameTool.StrToFloat(ss[1]);

        if (homeLevel > GameResources.fightDataBase.aiLevelTotal) {
            homeLevel = GameResources.fightDataBase.aiLevelTotal;
        }
        dd += (int)((homeLevel - GameResources.fightDataBase.aiLevelD) * ee);
        if (dd < 0) {
            dd = 0;
        }
        return dd;
    }

    bool initSuperSlip = false;
    int slipTotal = 0;


    int playerSlipCount = 0;

    /// <summary>
    /// AI被player必杀打到的时候，仍然能反冲
    /// </summary>
    /// <returns></returns>
    bool AiSuperSlip() {
        // Active only while this robot is supering and its skill manager is sliping; returning
        // true skips the rest of the AI for that tick.
        if (robot.actor.isSupering && robot.skillManager.sliping) {
            if (!initSuperSlip) {
                initSuperSlip = true;
                // One roll per super. At homeLevel 30, ra is 20 and rb is 100. So 20 out of 120
                // rolls allow only a random count below SuperSlipTimes, and the rest allow the
                // full count.
                int ra = 30 - homeLevel / 3;
                int rb = 70 + homeLevel;
                int r = Random.Range(0, ra + rb);
                slipTimes = 0;
                // Far below any count, so the first check after the roll always counts a flip.
                playerSlipCount = -100;
                Debug.LogWarning("r " + r + " ra " + ra + " rb " + rb + " home " + homeLevel);
                if (r < ra) {
                    Debug.LogWarning("no over");
                    slipTotal = Random.Range(0, robot.actor.SuperSlipTimes);
                } else {
                    Debug.LogWarning("be success");
                    slipTotal = robot.actor.SuperSlipTimes;
                }
                
            }
            if (slipTimes < slipTotal) {
                // Allows at most one flip attempt per 0.02 s of the slipStart timer.
                if (FightTimeManager.instance.GetTimePass("slipStart", this) < 0.02f) {
                    return true;
                }
                FightTimeManager.instance.SetStartTime("slipStart", false, this);
                
                // A flip counts toward the total only when the player's super count has risen
                // since the last counted one.
                if (actor.playerSuperCount > playerSlipCount) {
                    playerSlipCount = actor.playerSuperCount;
                    slipTimes++;
                }

                robot.ActionDoFlipSkill();
            }
            return true;
        }
        // Leaving the super resets the flag, so the next super rolls again.
        initSuperSlip = false;
        return false;
    }
    #region Override Functions
    protected override void DoAi() {
        if (AiSuperSlip()) {
            return;
        }
        PvP();
    }
    #endregion

    #region Functions
    void PvP() {

        if (actor.currentInputState != GameState.InputState.NORMAL) {
            return;
        }

        // A new player animation other than stand, move or dodge forces an immediate rethink.
        // Remembering the animation makes this happen once per state change.
        if (!target.actor.IsState(lastPlayerState) && !target.actor.IsState("DodgeEND")
            && !target.actor.IsState("DodgeStart") && !target.actor.IsState("Stand")
            && !target.actor.IsState("Move")) {
            DoThink();
            lastPlayerState = target.actor.animationName;
            return;
        }

        //敌手血量低，切换到逃跑Ai
        if (useEscpaceAi && actor.currentHp < actor.totalHp * GameResources.fightDataBase.escapeLife) {
            aiIndex = 99;
            SetAi();
            useEscpaceAi = false;
        }
        switch (aiState) {
            case AiState.THINK:
                AiThink();
                break;
            case AiState.STAND:
                AiStand();
                break;
            case AiState.CLOSE:
                AiClose();
                break;
            case AiState.AWAY:
                AiAway();
                break;
            case AiState.D_CLOSE:
                // PvP passes true to Ai_D_Close, where PvE passes false.
                Ai_D_Close(true);
                break;
            case AiState.D_AWAY:
                Ai_D_Away();
                break;
            case AiState.NORMAL_ATTACK:
                AiNormalAttack();
                break;
            case AiState.SUPER:
                AiSuper();
                break;
            case AiState.XULI_FAKE:
                AiXLFake();
                break;
            case AiState.XULI_REAL:
                AiXLReal(homeLevel);
                break;
            case AiState.EDGE:
                AiEdgePvp();
                break;
        }
    }

    void AiEdgePvp() {
        Debug.Log("Ai edge");
        DoMove(MoveType.EDGE);
        WaitNextThink();
    }
    #endregion
}
