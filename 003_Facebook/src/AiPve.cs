/*
 * Drives a PvE boss by a weighted random choice among scripted action sequences. InitAi reads the
 * boss's hatred list and a pveAi table entry of "key#weight" pairs. It adjusts the weights by a
 * per-mission bonus and stores CountAll of them in aiData. In SUPER, AiBossAction rolls one key
 * and splits it on '|' into steps. For each step it closes in until the target is in range or a
 * time limit passes, fires the step, then waits in STAND for the Stand state. The HP-crazy hooks
 * raise one weight and lower it again.
 */
using UnityEngine;
using System.Collections.Generic;

public class AiPve : AiBase {

    /// <summary>
    /// Boss Action
    /// </summary>
    private Dictionary<string, int> bossActionData;

    /// <summary>
    /// Weights after the level adjustment, parallel to bossActionKeys: slot i of one belongs to
    /// slot i of the other.
    /// </summary>
    private int[] bossActionValues;
    private string[] bossActionKeys;
    /// <summary>
    /// Steps of the rolled key; null when no sequence is running.
    /// </summary>
    private string[] bossActions;
    /// <summary>
    /// Position in bossActions; BOSS_ACTION_NULL means a new sequence must be rolled.
    /// </summary>
    private int bossActionIndex = BOSS_ACTION_NULL;
    private const int BOSS_ACTION_NULL = 10000;

    /// <summary>
    /// Data
    /// </summary>
    public static Dictionary<string, string> pveAi;
    private BossData bossData;

    /// <summary>
    /// Bonus for non-positive weights, taken per mission level from the boss's levelX list; stays 0
    /// when the boss has no action entries.
    /// </summary>
    public int bossLevelX = 0;

    private bool aiStart = false;

    protected override void Start() {
    }

    /// <summary>
    /// InitAiDataPvE must run first, because SetBossAction reads the dictionary and bossLevelX it
    /// fills. Slot 5 of the "Other" array is then replaced by CountAll of the weights, which
    /// AiBossAction also uses as its roll bound.
    /// </summary>
    public override void InitAi(ActorController robot, ActorController target) {
        base.InitAi(robot, target);
        InitAiDataPvE();
        SetBossAction();

        // 总和
        aiData["Other"][5] = CountAll(bossActionValues);
    }

    void InitAiDataPvE() {
        //仇恨
        int[] hatred = new int[6];
        // Comma-separated integers; the array has room for six of them.
        string[] hatreds = robot.actor.robot.bossData.aiStr.Trim().Split(',');
        for (int i = 0; i < hatreds.Length; i++) {
            hatred[i] = int.Parse(hatreds[i]);
        }
        aiData.Add("Other", hatred);

        //技能
        bossActionData = new Dictionary<string, int>();
        Debug.Log("ai str:" + robot.actor.robot.bossData.actionStr.Trim());
        // actionStr is a key into the static pveAi table, which must already hold it.
        string actionRateStr = pveAi[robot.actor.robot.bossData.actionStr.Trim()].Trim();
        Debug.Log("pve ai data:" + actionRateStr);
        if (actionRateStr != string.Empty) {

            string[] bossActionDatas = actionRateStr.Split(',');
            foreach (string i in bossActionDatas) {

                // Each entry reads "key#weight"; a repeated key makes Add throw.
                string[] data = i.Split('#');
                bossActionData.Add(data[0].Trim(), int.Parse(data[1].Trim()));
            }

            bossActionDatas = robot.actor.robot.bossData.levelX.Split('|');
            // levelX holds one bonus per mission level separated by '|', indexed by missionLevel.
            bossLevelX = int.Parse(bossActionDatas[FightSceneManager.instance.missionLevel]);
        }
    }

    public void SetBossAction() {
        bossActionValues = new int[bossActionData.Count];
        bossActionKeys = new string[bossActionData.Count];

        int index = 0;

        // A Dictionary enumerates Keys and Values in the same order, so the CopyTo below lines the
        // keys up with these weights. A weight of -5 with bonus 8 becomes 3. With bonus 2 it
        // becomes -3, which is clamped to 0. Positive weights are kept as they are.
        foreach (int actionValue in bossActionData.Values) {
            if (actionValue <= 0) {
                bossActionValues[index] = actionValue + bossLevelX;
            } else {
                bossActionValues[index] = actionValue;
            }

            if (bossActionValues[index] < 0) {
                bossActionValues[index] = 0;
            }
            index++;
        }

        bossActionData.Keys.CopyTo(bossActionKeys, 0);
    }

    /// <summary>
    /// Called when the boss stands after a step. If steps remain, it returns to SUPER so
    /// AiBossAction fires the next one. Otherwise it clears the sequence and goes back to the think
    /// cycle.
    /// </summary>
    bool BossActionThink() {
        if (bossActions == null) return false;
        Debug.Log("boss action Think");
        if (bossActionIndex < bossActions.Length)
        {
            aiState = AiState.SUPER;
            actionTime = ACTION_OVER;
            return true;
        } else {
            bossActions = null;
            bossActionIndex = BOSS_ACTION_NULL;
            WaitNextThink();
            return false;
        }
    }

    protected override void DoAi() {
        // Runs on the first AI tick only; a boss flagged isStartCrazy starts with its crazy-HP
        // debuff opened.
        if (!aiStart) {
            if (robot.actor.robot.bossData.isStartCrazy) {
                Debug.Log("start crazy");
                robot.debuffManager.AddArgs("crazyhp", "open", "start");
            }
            aiStart = true;
        }

        PvE();
    }

    public void BossHpCrazyOver() {
        // hpCrazyActionIndex is 1-based, and 0 turns the hook off. Over takes back the rate that
        // BossHpCrazyStart added to the same slot.
        if (actor.robot.bossData.hpCrazyActionIndex > 0) {
            bossActionValues[actor.robot.bossData.hpCrazyActionIndex - 1] -= actor.robot.bossData.hpCrazyActionAddRate;
        }
    }

    public void BossHpCrazyStart() {
        if (actor.robot.bossData.hpCrazyActionIndex > 0) {
            bossActionValues[actor.robot.bossData.hpCrazyActionIndex - 1] += actor.robot.bossData.hpCrazyActionAddRate;
        }
    }

    private void PvE() {
        switch (aiState) {
            case AiState.THINK:
                AiThink();
                break;
            case AiState.NORMAL_ATTACK:
                AiStand();
                break;
            case AiState.CLOSE:
                AiClose();
                break;
            case AiState.AWAY:
                AiAway();
                break;
            case AiState.D_CLOSE:
                Ai_D_Close(false);
                break;
            case AiState.D_AWAY:
                Ai_D_Away();
                break;
            case AiState.SUPER:
                AiBossAction();
                break;
            case AiState.STAND:
                AiBossActionWait();
                break;
            case AiState.EDGE:
                AiEdgePve();
                break;
        }
    }

    private void AiBossAction() {
        if (bossActionIndex == BOSS_ACTION_NULL) {
            // Cumulative pick: with weights 10, 30, 0 and a roll of 25, the running sum is 10 and
            // then 40, so the second key is chosen. A zero weight adds nothing, so its key is
            // never picked.
            int totalActionRandom = Random.Range(0, CountAll(bossActionValues));
            int all = 0;
            int count = 0;
            foreach (int item in bossActionValues) {

                all += item;
                if (totalActionRandom < all) {
                    bossActions = bossActionKeys[count].Split('|');
                    break;
                }
                count++;
            }

            bossActionIndex = 0;
            // This timer limits how long the boss chases before it attacks.
            FightTimeManager.instance.SetStartTime("bossActionStart", true, this);
        }

        if (bossActionIndex >= bossActions.Length) {
            Debug.LogError("out !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
            bossActionIndex = BOSS_ACTION_NULL;
            WaitNextThink();
            return;
        }
        // While out of range and under bossAiMaxTime, the boss keeps approaching. Otherwise the
        // step fires even if the target is still far, the timer restarts, and STAND waits for the
        // attack to end.
        if (TargetDistance > actor.GetBossAttackDistance(bossActions[bossActionIndex])
            && FightTimeManager.instance.GetTimePass("bossActionStart", this) < GameResources.fightDataBase.bossAiMaxTime) {
            DoMove(MoveType.CLOSE);
        } else {
            robot.ActionBossAttack(bossActions[bossActionIndex]);
            FightTimeManager.instance.SetStartTime("bossActionStart", true, this);
            bossActionIndex++;
            aiState = AiState.STAND;
        }
    }
    private void AiBossActionWait() {
        if (actor.IsState("Stand")) {
            BossActionThink();
        }
    }

    void AiEdgePve() {
        Debug.Log("Ai edge");
        DoMove(MoveType.EDGE);
        WaitNextThink();
    }
}
