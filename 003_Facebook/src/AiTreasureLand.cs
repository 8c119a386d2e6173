/*
 * Moves a treasure-event boss around a loop of scene waypoints with iTween. The first tick faces
 * the first waypoint and starts a run on the exp or money path. Each run shuffles the shared
 * waypoint array. Each run ends by calling the matching MoveNew method by name, which starts the
 * next run unless the boss is fainted. When the boss is found standing during the fight with
 * normal input, ResumeBossMove restarts it from the nearest waypoint at the stored speed scale.
 */
using UnityEngine;

public class AiTreasureLand : AiBase {

    private bool aiStarted;

    /// <summary>
    /// Multiplier on the boss's moveSpeed, kept so that every restarted run reuses the last scale.
    /// </summary>
    private float bossMoveSpeedScale = 1f;
    
    protected override void Start() {
    }

    public override void InitAi(ActorController robot, ActorController target) {
        base.InitAi(robot, target);
    }
    protected override void DoAi() {
        if (!aiStarted) {
            // Only ACTIVITY_EXP uses the exp path here; every other mode takes the money path.
            if (GameState.fightMode == GameState.FightMode.ACTIVITY_EXP) {
                robot.transform.LookAt(FightSceneManager.instance.expBosspath[0]);
                DoExpBossMove(1);
            } else {
                robot.transform.LookAt(FightSceneManager.instance.moneyBosspath[0]);
                DoMoneyBossMove(1);
            }
            robot.ChangeState("Move");
            aiStarted = true;
        }

        // A faint stops the run loop; this restarts it once the boss is back in Stand.
        if(actor.IsState("Stand") && FightSceneManager.instance.IsFighting
            && actor.currentInputState == GameState.InputState.NORMAL){
            robot.ChangeState("Move");
            ResumeBossMove();
        }
    }

    public void DoMoneyBossMove(float speedScale) {
        bossMoveSpeedScale = speedScale;
        RandomPaths(FightSceneManager.instance.moneyBosspath);
        // The oncomplete string must match a public method name on this object; that method starts
        // the next lap.
        iTween.MoveTo(gameObject, iTween.Hash("target", gameObject,
                                        "path", FightSceneManager.instance.moneyBosspath, "speed", actor.robot.bossData.moveSpeed * speedScale,
            "orienttopath", true, "looktime", 0, "easetype", "linear", "oncomplete", "DoMoneyBossMoveNew"));
    }
    public void DoMoneyBossMoveNew() {
        // While fainted, no new lap starts.
        if (robot.debuffManager.IsFaint) return;
        DoMoneyBossMove(bossMoveSpeedScale);
    }

    public void DoExpBossMove(float speedScale) {
        bossMoveSpeedScale = speedScale;
        RandomPaths(FightSceneManager.instance.expBosspath);
        
        iTween.MoveTo(gameObject, iTween.Hash("target", gameObject,
                                        "path", FightSceneManager.instance.expBosspath, "speed", actor.robot.bossData.moveSpeed * speedScale,
            "orienttopath", true, "looktime", 0, "easetype", "linear", "oncomplete", "DoExpBossMoveNew"));
    }
    public void DoExpBossMoveNew() {
        if (robot.debuffManager.IsFaint) return;
        DoExpBossMove(bossMoveSpeedScale);
    }

    /// <summary>
    /// Swaps each slot with a randomly chosen one in place, so the scene manager's own array is
    /// reordered.
    /// </summary>
    void RandomPaths(Transform[] paths) {
        for (int i = 0; i < paths.Length; i++) {
            int index = Random.Range(0, paths.Length);
            Transform temp = paths[i];
            paths[i] = paths[index];
            paths[index] = temp;
        }
    }

    public void ChangeItweenBossSpeed(float speedScale) {
        bossMoveSpeedScale = speedScale;
        // The scale is stored even while faint is open, so the next resume uses it.
        if (robot.debuffManager.IsOpen("faint")) return;
        ResumeBossMove();
    }

    public void ResumeBossMove() {
        
        Transform[] paths=null;
        if (GameState.fightMode == GameState.FightMode.ACTIVITY_MONEY) {
            paths = FightSceneManager.instance.moneyBosspath;
        } else if (GameState.fightMode == GameState.FightMode.ACTIVITY_EXP) {
            paths = FightSceneManager.instance.expBosspath;
        }
        int closePathIndex=0;
        float minDis=float.MaxValue;

        // Finds the nearest waypoint; ties keep the earlier index.
        for (int i = 0; i < paths.Length;i++ ) {
            if(Vector3.Distance(transform.position,paths[i].position)<minDis){
                minDis=Vector3.Distance(transform.position,paths[i].position);
                closePathIndex=i;
            }
        }
        Transform[] newTrans = new Transform[paths.Length];
        for (int i = 0; i < newTrans.Length;i++ ) {
            // Rotates the route to begin at the nearest point: with 5 points and nearest index 3,
            // the order becomes 3, 4, 0, 1, 2. It is written back, so later laps shuffle the
            // rotated array.
            newTrans[i] = paths[(i + closePathIndex) % paths.Length];
        }
        // Only the money and exp modes start a move here.
        if (GameState.fightMode == GameState.FightMode.ACTIVITY_MONEY) {
            FightSceneManager.instance.moneyBosspath = newTrans;
            iTween.MoveTo(gameObject, iTween.Hash("target", gameObject,
                                        "path", newTrans, "speed", actor.robot.bossData.moveSpeed * bossMoveSpeedScale,
                "orienttopath", true, "looktime", 0, "easetype", "linear", "oncomplete", "DoMoneyBossMoveNew"));
        } else if (GameState.fightMode == GameState.FightMode.ACTIVITY_EXP) {
            FightSceneManager.instance.expBosspath = newTrans;
            iTween.MoveTo(gameObject, iTween.Hash("target", gameObject,
                                        "path", newTrans, "speed", actor.robot.bossData.moveSpeed * bossMoveSpeedScale,
                "orienttopath", true, "looktime", 0, "easetype", "linear", "oncomplete", "DoExpBossMoveNew"));
        }
    }
}
