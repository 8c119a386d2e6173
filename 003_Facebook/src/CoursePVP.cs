/*
 * Runs a three-round player-versus-player fight as a per-frame state machine driven by DoCourse.
 * Each round ends when ActorDie or the round timer calls GameOver, and DoGameOver adds the round
 * to playerWinTimes or npcWinTimes. In the OVER state the course either resets both robots for
 * another round through PvpRoundNext or, once three rounds are counted, picks the winner by
 * majority and ends the game. A real-time guard stops round logic when wall-clock time since READY
 * passes realRoundLimitTime. GameResult sends both win counts with the result.
 */
using UnityEngine;

// pvp 战斗课程，3个回合除非有死亡2+1就算结束
public class CoursePVP : CourseBase
{	
	/// <summary>
	/// Whole seconds of the round already shown on the countdown. Reset to zero when READY
	/// completes.
	/// </summary>
	private int passedSeconds;
	
	public int playerWinTimes=0;
	public int npcWinTimes=0;

  //获取动态时长的变量，用于替换　fightDataBase.pvpRoundTime　当上个回合快速结束时，会跳过下一个回合的开始数字时间　重置并赋值为　realtimeSinceStartup　timeScale为0时会被重置
  float realRoundStartTime;

//保存上次战斗获得的杯子类型，结算时使用
	public int lastTimeCupType;
	
	public override void DoCourse ()
	{
		switch(fightState){
		case FightState.PRE_LOAD:
			CoursePreload();
			break;
		case FightState.LOAD_RESOURCES:
			fightState = FightState.LOAD;
			atkRobots = Player.Instance.robotPlayer.atklist;
			// The opposing side is built from the other player's attack list rather than from
			// bosses.
			defRobots = Player.Instance.robotOtherPlayer.atklist;
			CreateActors(false);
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
			if(manager.clicked&&FightTimeManager.instance.GetTimePass("fightStateStart")>1 * Time.timeScale){
				DoStart4();
			}
			
			break;
		case FightState.START4:
			if(FightTimeManager.instance.GetTimePass("fightStateStart")>2.5f){
				DoStart5();
			}
			break;
		case FightState.READY: // 全UI淡入
			if(FightTimeManager.instance.GetTimePass("fightStateStart")>1) {
        if (GameResources.backgroundName != "pvp")
        {
          // Turned on only when the loaded background is not named "pvp".
          manager.airWallPVP.SetActive(true);
         
        }
                DoStart6();
                FightTimeManager.instance.SetStartTime("roundStart", true, this);
                realRoundStartTime = Time.realtimeSinceStartup;
                passedSeconds = 0;
			}
			break;
		case FightState.FIGHT:
      // realtimeSinceStartup ignores timeScale. Once the limit is passed, the error code is set
      // and the return skips the rest of this branch on every later frame as well.
      if (Time.realtimeSinceStartup - realRoundStartTime > GameResources.fightDataBase.realRoundLimitTime)
      {
        NetError.netError = 99;
        Debug.LogError("time out"); //有些情况下　roundtime　快速跳动，也就是说服务器端时间过快，最终导致　客户端超时
        return;
      }
			// Ticks once per second. With pvpRoundTime 60 the display shows 60 down to 0 and
			// passedSeconds becomes 61, so the next frame's check gives the round to the opponent.
			if(passedSeconds > GameResources.fightDataBase.pvpRoundTime) { // 时间到判负
				GameOver(false);
			}else if(FightTimeManager.instance.GetTimePass("roundStart", this)> passedSeconds){
				ui.warUI.SetTime(GameResources.fightDataBase.pvpRoundTime-passedSeconds, GameResources.fightDataBase.pvpAlertTime, false);
        passedSeconds++; ;
				
			}
			break;
		case FightState.OVER:
			float overTime= 6;
			if(FightTimeManager.instance.GetTimePass("fightStateStart")>overTime){
        ui.warUI.CloseCenterLabel();
        // Every round adds exactly one win to one side, so the match always plays three rounds
        // before this branch ends it.
        if (playerWinTimes + npcWinTimes < 3)
        {
          PvpRoundNext(playerIsWinner);
            return;
        }
        else
        {
          // Majority of three, so a 2 to 1 score makes the player the winner. GameEnd gets true
          // only for a 3 to 0 player sweep.
          playerIsWinner = (playerWinTimes > npcWinTimes);
          GameEnd(npcWinTimes==0);

          if (playerIsWinner)
          {
            AudioManager.PlayMusic("Music10");
          }
          else
          {
            AudioManager.PlayMusic("Music11");
          }
        }
			}
			break;
		case FightState.END1:
			if(manager.startCamera.animation[endAnim].normalizedTime >= 1){
				GameResult();
			}
			break;
		case FightState.END2:
			break;

		}
	}
	protected override void SetStartActorPosition ()
	{
		float range = 5f; //每次回合两个玩家起始位置
		player.JoinFight(0);
		player.currentFightRobot.ChangeState("GameStart1");
		player.currentFightRobot.transform.position = -Vector3.right * range;
		player.currentFightRobot.transform.LookAt(Vector3.zero);  
		enemy.JoinFight(0);
		enemy.currentFightRobot.transform.position = Vector3.right * range;
		enemy.currentFightRobot.transform.LookAt(Vector3.zero);  
    
	}
	public override void ActorDie (bool isPlayer)
	{
		if(isPlayer){ // player挂了
			// Any player robot death loses the round, because each side fights with one robot.
			GameOver(false);
		}else{
			// 看战报用到roles 十二个，这里记录怪物死亡
			Player.Instance.achieveGame.achieveNum.pvpDestroyRobotLogic(enemy.currentFightRobot.actor.robot);
			GameOver(true);
		}

		
	}
	protected override void DoGameOver(bool playerWin){
		if(fightState!=FightState.FIGHT) return;
		// Recorded every time a round ends, so the value from the last round is what remains.
		lastTimeCupType = Player.Instance.cupType;
		playerIsWinner = playerWin;
		ChangeState(FightState.OVER);
    if (playerWin)
    {
      // Receives the win count before this round is added, so the first win passes 0.
      ui.warUI.updateMoneyRobot(playerWinTimes);
      playerWinTimes++;
    }
    else
    {
      npcWinTimes++;
    }
		ui.warUI.SetWinMarks(playerWinTimes, npcWinTimes);
		if (playerWin)
		{  
      ui.warUI.OpenSuccessLabel();//加胜利图片
			
			CheckWarMessage.INSTANCE.checkWar(1);
		}
		else
		{
			ui.warUI.OpenLossLabel();
		}
	}
	
	private void PvpRoundNext(bool playerWin)
	{
    AudioManager.ClearLoopSounds();
    enemy.currentFightRobot.NextRound();
    player.currentFightRobot.NextRound();
    NextPlayer(false);
    NextNpc(false);

		// Uses the same 5-unit offsets as SetStartActorPosition, so each round restarts from the
		// opening layout.
		player.currentFightRobot.transform.position = -Vector3.right * 5f;
		player.currentFightRobot.transform.LookAt(Vector3.zero);  
		enemy.currentFightRobot.transform.position = Vector3.right * 5f;
		enemy.currentFightRobot.transform.LookAt(Vector3.zero);  
    AudioManager.ClearLoopSounds();
		// Re-enters the start sequence at DoStart4 instead of reloading actors.
		DoStart4();
	}



	protected override void GameResult ()
	{
		string winType=null;
		if(playerIsWinner){
			winType = "default"; //胜场  
		}else{
			winType = "end"; //败场  
		}


		CheckWarMessage.INSTANCE.checkWar(0);
		// Unlike the PVE courses, the real round win counts are sent.
		Player.Instance.pvpWarEnd.setWarEndData(winType, EggManager.instance.GetPickedEgg(), playerWinTimes, npcWinTimes);
		PvpEndMessage.INSTANCE.SendPvpEnd();
		ChangeState(FightState.END2);

	}
	protected override void SetActorsStartState ()
	{
		player.currentFightRobot.ChangeState("GameStart3");
		enemy.currentFightRobot.ChangeState("GameStart3");
	}

}
