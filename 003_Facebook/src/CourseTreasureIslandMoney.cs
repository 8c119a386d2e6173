/*
 * Runs a gold boss stage in which player robots take timed turns against one boss, and the result
 * reports the boss's remaining health. Each turn lasts TreasureLandManager.roundTime counted
 * seconds. When a turn runs out, the current robot is removed with a teleport effect and, after a
 * one-second TREASURE_WAIT, NextPlayer brings in the next one. The fight ends as a player win
 * either when every player robot has used its turn or when the boss dies. GameResult then sends
 * the boss's currentHp.
 */
using UnityEngine;

//藏宝岛财神金币副本
public class CourseTreasureIslandMoney : CourseBase
{
  /// <summary>
  /// Counted seconds of the current turn. Reset when a turn expires.
  /// </summary>
  private int passedSeconds;
  public override void DoCourse()
  {
    switch (fightState)
    {
      case FightState.PRE_LOAD:
        CoursePreload();
        break;
      case FightState.LOAD_RESOURCES:
        fightState = FightState.LOAD;
        atkRobots = Player.Instance.robotPlayer.atklist;
        defRobots = new System.Collections.Generic.List<Robot>();
        defRobots.Add(TreasureLandManager.bossRobot);
        CreateActors(true);
        break;
      case FightState.LOAD:
        CourseLoad(true);
        break;
      case FightState.START1:
        CourseStart1(true);
        break;
      case FightState.START2:
        goto case FightState.START3;
      case FightState.START3:
        if (manager.clicked && FightTimeManager.instance.GetTimePass("fightStateStart") > 1f * Time.timeScale)
        {
          DoStart4();
        }
        break;
      case FightState.START4:
        if (FightTimeManager.instance.GetTimePass("fightStateStart") > 2.5f)
        {
          DoStart5();
        }
        break;
      case FightState.READY: // 全UI淡入
        if (FightTimeManager.instance.GetTimePass("fightStateStart") > 1)
        {
          DoStart6();
          // Started without an owner argument, and FIGHT reads it back the same way.
          FightTimeManager.instance.SetStartTime("roundStart");
        }
        break;
      case FightState.FIGHT:
        if (passedSeconds > TreasureLandManager.roundTime)
        {
          // 播放瞬移动画
          EffectManager.instance.SetEffect("shunyixiaoshi", player.currentFightRobot.playerCenter.position, Quaternion.identity,player.currentFightRobot.actor.scale, player.currentFightRobot.transform);
          player.currentFightRobot.Die();
          player.ReleaseCameraFocus();
          ui.warUI.CloseTimeAlert();
          if (player.AllDead)
          {
            GameOver(true);
          }
          else
          {
            ChangeState(FightState.TREASURE_WAIT);
            passedSeconds = 0;
            FightTimeManager.instance.SetStartTime("roundStart");
          }
        }
        else if (FightTimeManager.instance.GetTimePass("roundStart") > passedSeconds)
        {
          // The remaining time shown goes from roundTime down to 0, and the turn expires on the
          // next frame.
          ui.warUI.SetTime(TreasureLandManager.roundTime - passedSeconds, 5, !player.AllDead);
          passedSeconds++;
        }
        break;
      case FightState.TREASURE_WAIT:
        if (FightTimeManager.instance.GetTimePass("fightStateStart") > 1f)
        {
          ChangeState(FightState.FIGHT);
          NextPlayer(true);
        }
        break;
      case FightState.OVER:
        float overTime = 1;
        if (FightTimeManager.instance.GetTimePass("fightStateStart") > overTime)
        {
          GameEnd(true);
        }
        break;
      case FightState.END1:
        if (manager.startCamera.animation[endAnim].normalizedTime >= 1)
        {
          GameResult();
        }
        break;
      case FightState.END2:
        break;
    }
  }
  protected override void SetStartActorPosition()
  {
    float range = 10f; //每次回合两个玩家起始位置
    player.JoinFight(0);
    player.currentFightRobot.ChangeState("GameStartPVE");
    player.currentFightRobot.transform.position = -Vector3.right * range;
    player.currentFightRobot.transform.LookAt(Vector3.zero);

    enemy.JoinFight(0);
    // The boss starts at point 7 of moneyBosspath.
    enemy.currentFightRobot.transform.position = manager.moneyBosspath[7].position;
    enemy.currentFightRobot.transform.LookAt(Vector3.zero);

  }
  public override void ActorDie(bool isPlayer)
  {
    if (isPlayer)
    { // player挂了
    }
    else
    {
      // Stops the boss's tweened movement, then ends the fight at once as a player win.
      iTween.Stop(enemy.currentFightRobot.gameObject);
      // 财神有动画
      GameOver(true);
    }

  }
  protected override void DoGameOver(bool playerWin)
  {
    if (fightState != FightState.FIGHT) return;
    playerIsWinner = playerWin;
    ChangeState(FightState.OVER);
    enemy.currentFightRobot.ChangeState("Stand");
    UnityEngine.Object.Destroy(enemy.currentFightRobot.GetComponent<iTween>());
  }
  protected override void GameResult()
  {
    ChangeState(FightState.END2);
    // Read after the fight, so the value is the boss's health at that moment; a killed boss
    // reports whatever its health was then.
    MissionMessage.INSTANCE.TreasrueMoneyEnd(enemy.currentFightRobot.actor.currentHp);
  }
  protected override void SetActorsStartState()
  {
    player.currentFightRobot.ChangeState("GameStart3");
    enemy.currentFightRobot.ChangeState("Stand");
  }
}
