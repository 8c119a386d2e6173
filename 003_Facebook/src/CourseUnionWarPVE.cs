/*
 * Runs a union challenge against one boss that starts at the current health stored in
 * GameUnionWarManager. The player cycles through its robots as they die. The fight is lost when
 * all of them are dead or when the unionWarPveTime countdown runs out, and won when the enemy side
 * is all dead. A real-time guard stops round logic once wall-clock time since READY passes
 * realRoundLimitTime. GameResult sends the boss's remaining health, and UnionWarEnd opens the end
 * panel with the star count and the winner flag.
 */
using UnityEngine;

//工会挑战
public class CourseUnionWarPVE : CourseBase
{
  private int passedSeconds;
  //获取动态时长的变量，用于替换　fightDataBase.pvpRoundTime　当上个回合快速结束时，会跳过下一个回合的开始数字时间　重置并赋值为　realtimeSinceStartup　timeScale为0时会被重置
  float realRoundStartTime;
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
        defRobots.Add(GameUnionWarManager.instance.bossRobot);
        CreateActors(true);
        // Must follow CreateActors, which fills enemy.fightRobots; this overwrites the boss's
        // starting health with the stored value.
        enemy.fightRobots[0].actor.currentHp = GameUnionWarManager.instance.bossCurrentHp;
        // Monster level is fixed at 0 for this mode.
        manager.missionLevel = 0;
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
        if (manager.clicked && FightTimeManager.instance.GetTimePass("fightStateStart") > 1 * Time.timeScale)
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
          FightSceneManager.instance.ui.warUI.changeButtons.SetIcons(player.fightRobots);
          // Uses its own timer name, roundStartTime, which is read back in FIGHT.
          FightTimeManager.instance.SetStartTime("roundStartTime", true, this);
          realRoundStartTime = Time.realtimeSinceStartup;
        }
        break;
      case FightState.FIGHT:
        // Once past this limit, every frame only returns, so the countdown and the time-out loss
        // stop running.
        if (Time.realtimeSinceStartup - realRoundStartTime > GameResources.fightDataBase.realRoundLimitTime)
        {
          NetError.netError = 99;
          Debug.LogError("time out"); //有些情况下　roundtime　快速跳动，也就是说服务器端时间过快，最终导致　客户端超时
          return;
        }
        // The check is strict: with unionWarPveTime 90 the display shows 90 down to 0, and the
        // fight is lost once passedSeconds reaches 91.
        if (passedSeconds > GameResources.fightDataBase.unionWarPveTime)
        { // 时间到判负
          GameOver(false);
        }
        else if (FightTimeManager.instance.GetTimePass("roundStartTime", this) > passedSeconds)
        {
          ui.warUI.SetTime(GameResources.fightDataBase.unionWarPveTime - passedSeconds, 5, false);
          passedSeconds++; ;

        }
        break;
      case FightState.OVER:
        float overTime = 6;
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
    enemy.currentFightRobot.transform.position = Vector3.right * range;
    enemy.currentFightRobot.transform.LookAt(Vector3.zero);

  }
  public override void ActorDie(bool isPlayer)
  {
    if (isPlayer)
    { // player挂了
      if (player.AllDead)
      {
        GameOver(false);
      }
      else
      {
        NextPlayer(true);
      }
    }
    else
    {// npc挂了
      if (enemy.AllDead)
      {
        GameOver(true);
      }
      else
      {
        // Brings in the next enemy while any enemy remains alive.
        NextNpc(true);
      }
    }
  }
  protected override void DoGameOver(bool playerWin)
  {
    if (fightState != FightState.FIGHT) return;
    ui.teachUI.xuliTeacherEnd();
    playerIsWinner = playerWin;
    ChangeState(FightState.OVER);
    if (playerWin)
    {
      AudioManager.PlayMusic("Music10");
      ui.warUI.OpenSuccessLabel();//加胜利图片

      CheckWarMessage.INSTANCE.checkWar(1);
    }
    else
    {
      AudioManager.PlayMusic("Music11");
      ui.warUI.OpenLossLabel();
    }
  }

  protected override void GameResult()
  {
    ChangeState(FightState.END2);
    // Sends the boss's remaining health rather than a win flag.
    UnionWarMessage.INSTANCE.PveOver(enemy.currentFightRobot.actor.currentHp);

  }

  public void UnionWarEnd(int stars)
  {
    // Array order is false, the star count, then whether the player won.
    ui.endUI.Init(WarEndUI.PanelType.UNIONWAR, new object[] { false,stars,playerIsWinner });
  }
  protected override void SetActorsStartState()
  {
    player.currentFightRobot.ChangeState("GameStart3");
    enemy.currentFightRobot.ChangeState("Stand");
  }
}
