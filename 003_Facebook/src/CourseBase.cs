/*
 * Base for a fight course, run as a state machine that subclasses drive through DoCourse. It loads
 * resources, plays the intro camera and entry animations, runs the fight and shows the end scene.
 * Its protected steps move fightState from PRE_LOAD and LOAD_RESOURCES through START1 to START4,
 * then READY and FIGHT, and GameEnd sets END1. Each ChangeState resets the time scale and restarts
 * the fightStateStart timer that the skip check reads. Init links the player and enemy operators
 * as each other's opponents. Subclasses supply actor placement, start states, death handling and
 * results.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class CourseBase {
    public enum FightState {
        READY,  //预打载准备

        PRE_LOAD,                   //Load，准备
        LOAD_RESOURCES,             //加载公共资源及最小场景
        LOAD,                       //Load，资源
        FIGHT,                      //战斗
        OVER,                       //战斗结束
        END1,                       //AI胜利
        END2,                       //玩家胜利
        START1,                     //开始动画1
        START2,                     //开始动画2
        START3,                     //开始动画3
        START4,                     //开始动画4
        START5,                     //断点准备状态（面板缓冲用）

        CRYSTAL_WIN,                //水晶活动胜利
        CRYSTAL_LOSE,               //水晶活动失败

        CRYSTAL_SUMMARY,            //水晶活动总结界面

        TREASURE_WAIT,              //寻宝题目界面，准备状态

        TREASURE_EXP_NPC,           //NPC在寻宝战斗
        TREASURE_SUMMARY,           //寻宝总结界面
    }

    /// <summary>
    /// Set in this class only through ChangeState, so the timer restart comes with each change.
    /// </summary>
    public FightState fightState;

    protected FightSceneManager manager;

    public FightOperatorPlayer player;
    public FightOperatorEnemy enemy;

    public bool playerIsWinner;

    private string startAnim;
    protected string endAnim;

    #region Public Functions
    /// <summary>
    /// ChangeState runs before ui is assigned, which works because PRE_LOAD does not touch ui.
    /// </summary>
    public void Init(FightSceneManager manager) {
        this.manager = manager;
        ChangeState(FightState.PRE_LOAD);
        FightTeach.ReloadFightTeach();
        player = new FightOperatorPlayer();
        enemy = new FightOperatorEnemy();
        player.SetOppActor(enemy);
        enemy.SetOppActor(player);
        ui = manager.ui;
    }

    public List<Robot> atkRobots;
    public List<Robot> defRobots;

    public abstract void DoCourse();
    #endregion

    #region 基本战斗流程
    /// <summary>
    /// Only the defending side can be created as a boss.
    /// </summary>
    protected void CreateActors(bool isBoss) {
        //最小阶段的游戏准备
        //创建人物
        player.CreateRobots(atkRobots, false);
        enemy.CreateRobots(defRobots, isBoss);
    }

    /// <summary>
    /// Takes the player's next robot and may start it fighting and select its button by ID. Motion
    /// blur is turned off either way.
    /// </summary>
    public void NextPlayer(bool startFight = true) {
        GameTool.GC();
        ActorController ac = player.NextFightRobot();

        if (startFight) {
            ac.StartFight();
            ui.warUI.changeButtons.SetSelect(ac.ID);
        }
        CameraMoveNew.instance.GetComponent<MotionBlur>().enabled = false;
    }

    public void NextNpc(bool startFight = true) {
        // Here garbage collection runs only under the LD setting, while NextPlayer always runs it.
        if (GameSetting.LD)
            GameTool.GC();
        ActorController ac = enemy.NextFightRobot();
        
        if (startFight) {
            ac.StartFight();
        }
        CameraMoveNew.instance.GetComponent<MotionBlur>().enabled = false;
    }
    #endregion
    #region 战斗状态控制
    protected void CoursePreload() {
        // Returns without changing state until ResourceLoader is done, then moves to
        // LOAD_RESOURCES.
        manager.gamePause = false;
        if (!ResourceLoader.IsDone)
            return;

        ChangeState(FightState.LOAD_RESOURCES);
        InitBackground();
    }

    void InitBackground() {
        // The instance is not kept.
        GameObject back =
            (GameObject)GameObject.Instantiate(GameResources.background);
    }

    protected void CourseLoad(bool openSkip) {
        // Waits for every part skin to load and destroys the parts root before the intro.
        if (PartSkinLoader.instance.AllPartsLoaded) {
            manager.DestoryPartsRoot();
            DoStart1(openSkip);
        }
    }

    /// <summary>
    /// 播放开始动画1，允许跳过
    /// </summary>
    protected void CourseStart1(bool canskip) {
        AnimationState state = manager.startCamera.animation[startAnim];
        // Moves on when the intro clip ends, or on a click after at least 1 s in this state when
        // skipping is allowed.
        if (state.normalizedTime >= 1f ||
            (manager.clicked && FightTimeManager.instance.GetTimePass("fightStateStart") > 1f && canskip)) {
            DoStart2();
        }
    }

    /// <summary>
    /// The pvp field uses clip start2 and the others use start1. A background name containing "tu"
    /// gets Music_pl. Under LD the intro camera is skipped: actors are placed and START4 is entered
    /// directly.
    /// </summary>
    protected void DoStart1(bool openSkip) {
        //启动
        ui.BlackIn();
        //播放声音
        if (GameState.inPvpField) {
            AudioManager.PlayMusic("Music_pvp");
            startAnim = "start2";
        } else {
            //背景音乐
            if (GameResources.backgroundName.Contains("tu")) {
                AudioManager.PlayMusic("Music_pl");
            } else {
                AudioManager.PlayMusic("Music_" + GameResources.backgroundMusicName);
            }
            startAnim = "start1";
        }

        if (GameSetting.LD) {
            SetStartActorPosition();
            DoStart4();
        } else {
            manager.startCamera.animation.Play(startAnim);
            ChangeState(FightState.START1);
            manager.startCamera.gameObject.SetActive(true);
            if (openSkip)
                ui.OpenSkip();
        }
        
    }

    protected void DoStart2() {
        manager.clicked = false; //清理掉其他界面的上一次点击(被玩家操作界面使用)
        ChangeState(FightState.START2);
        // Actors are placed before the camera switch and the player's entry animation.
        SetStartActorPosition();
        //控制跳转
        manager.startCamera.animation.Stop();
        manager.startCamera.gameObject.SetActive(false);
        manager.cameraMove.gameObject.SetActive(true);

        player.ShowStartAnim();
    }

    protected void DoStart3() {
        manager.clicked = false; //清理掉其他界面的上一次点击(被玩家操作界面使用)
        ChangeState(FightState.START3);
        manager.cameraMove.gameObject.SetActive(true);

        enemy.ShowStartAnim();
        enemy.currentFightRobot.ChangeState("GameStart1_R");
    }

    /// <summary>
    /// 当两个人再入场之后出现的提示
    /// </summary>
    protected void DoStart4() {
        GameTool.GC();
        FightSceneManager.instance.InitFieldEffect();
        ChangeState(FightState.START4);
        manager.clicked = false; //清理掉其他界面的上一次点击(被玩家操作界面使用)
        FightTimeManager.instance.SetTimeScale(1f);

        player.currentFightRobot.skillManager.ClearCamera();
        enemy.currentFightRobot.skillManager.ClearCamera();

        manager.cameraMove.CameraStart();

        ui.CloseSkip();
        ui.OpenWarUI();
        ui.BlackIn();
        ui.warUI.updatePvpEggNum(0);

        //******************************同步触发
        //2dview在此显示
        ui.FlyIn();
        ui.warUI.ShowTeamBuffers();
        ui.warUI.ReadyStart();
        // The loop below refreshes each actor's HP and MP bars with zero changes, so they show
        // current values.
        SetActorsStartState();
        foreach (ActorController ac in FightSceneManager.instance.actors) {
            ac.ResumeCurrentAnimation();
            ac.actor.UpdateHpUI(0);
            ac.actor.MpChange(0f);
        }

        FightSceneManager.instance.ui.warUI.playerUI.updateMpUI(0f);
        FightSceneManager.instance.ui.warUI.enemyUI.updateMpUI(0f);
    }

    protected void DoStart5() {
        // Enters READY and triggers GoStart; FIGHT only begins in DoStart6.
        ChangeState(FightState.READY);
        
        ui.warUI.GoStart();
    }

    protected void DoStart6() {
        ui.BlackActive(false);
        GameState.isSupering = false;
        // The fight clock starts before every actor is told to start fighting.
        FightTimeManager.instance.TimeStart();
        FightTimeManager.instance.SetTimeScale(1f);
        ui.warUI.WarStart();
        ui.warUI.CloseTeamBuffers();
        ChangeState(FightState.FIGHT);
        foreach (ActorController ac in manager.actors) {
            ac.StartFight();
        }   //开始打
        
    }

    /// <summary>
    /// 这个由战斗操作类调用，恢复Opponent的操作
    /// </summary>
    public void NextStartStep() {
        // START2 goes to START3 only in the pvp field or the first teaching fight, and otherwise
        // straight to START4. START3 always leads to START4, and any other state is ignored.
        if (fightState == FightState.START2) {
            //直接到第三回合
            if (GameState.inPvpField || GameState.fightMode == GameState.FightMode.FIRST_TEACH) {
                DoStart3();
            } else {
                DoStart4();
            }
        } else if (fightState == FightState.START3) {
            DoStart4();
        }
    }

    protected void ChangeState(FightState state) {
        fightState = state;
        switch (state) {
            case FightState.OVER: {
                    ui.teachUI.CloseAllTeach();
                    break;
                }
        }

        // Every state change resets the time scale to 1 and restarts fightStateStart.
        FightTimeManager.instance.SetTimeScale(1f);
        FightTimeManager.instance.SetStartTime("fightStateStart");
    }

    protected void GameEnd(bool hasEffect) {
        // END1 is set whoever wins; the winner only picks the end clip, end1 or end2.
        ChangeState(FightState.END1);
        foreach (ActorController ac in enemy.fightRobots) {
            // Null slots are skipped; every other enemy robot leaves the fight.
            if (ac != null) {
                ac.LeftFight();
            }
        }
        manager.startCamera.gameObject.SetActive(true);
        manager.cameraMove.gameObject.SetActive(false);
        GameOverShow(player.fightRobots, playerIsWinner);

        if (playerIsWinner) {//玩家获胜 1
            endAnim = "end1";
            // Fireworks and flowers play only on a player win when hasEffect is set.
            if (hasEffect) {
                EffectManager.instance.CreateLiHua();
                EffectManager.instance.CreateFlowers();
            }
        } else {//2
            endAnim = "end2";
        }
        manager.startCamera.transform.rotation = Quaternion.identity;
        manager.startCamera.animation.Play(endAnim);
    }
    #endregion
    #region 战斗结束后的状态
    
    public void GameOverShow(List<ActorController> fightRobots,bool playerIsWinner) {
        //生成随机
        int[] etcend = new int[] { 1, 2, 3 };
        for (int i = 0; i < etcend.Length; i++) {
            int j = Random.Range(0, etcend.Length);
            int temp = etcend[i];
            etcend[i] = etcend[j];
            etcend[j] = temp;
        }
        int count = 0;
        foreach (ActorController ac in fightRobots) {
            // With more than three robots, the first is hidden and skipped.
            if (fightRobots.Count > 3 && ac == fightRobots[0]) {
                ac.gameObject.SetActive(false);
                continue;
            }

            ac.JoinFight();
            GameTool.RescaleParticleSystem(ac.gameObject,1);
            ac.InitBufferEffect();
            ac.GetComponentInChildren<Animation>().enabled = true;
            if (playerIsWinner) {
                ac.ChangeState("COMMON_Victory" + etcend[count]);
            } else {
                ac.ChangeState("COMMON_Failure" + etcend[count]);
            }
            switch (count) {
                case 0: {
                        ac.gameObject.transform.position = Vector3.zero;
                        break;
                    }
                case 1: {
                        // Vector3.left times -3 is x = +3, so the second robot stands right of the
                        // origin and the third at x = -3.
                        ac.gameObject.transform.position = Vector3.zero + Vector3.left * -3f;
                        break;
                    }
                case 2: {
                        ac.gameObject.transform.position = Vector3.zero + Vector3.left * 3f;
                        break;
                    }
            }
            ac.currentAnimation.speed = 1f;
            ac.gameObject.transform.rotation = Quaternion.identity;
            // Each robot ends up turned 180 degrees about y at unit scale.
            ac.gameObject.transform.rotation = Quaternion.Euler(new Vector3(0f, 180f, 0f));
            ac.gameObject.transform.localScale = Vector3.one;
            count++;
        }

        //2Dview取消
        ui.CloseWarUI();
    }
    #endregion
    #region small UITilities
    protected War2DUILogic ui;
    #region start

    public abstract void ActorDie(bool isPlayer);

    protected abstract void DoGameOver(bool playerWin);
    protected void GameOver(bool playerWin) {
        // Field effects are removed before the subclass handles the result.
        FightSceneManager.instance.DestoryFieldEffect();
        DoGameOver(playerWin);
    }

    protected abstract void GameResult();
    #endregion
    #endregion

    protected abstract void SetStartActorPosition();
    protected abstract void SetActorsStartState();
}
