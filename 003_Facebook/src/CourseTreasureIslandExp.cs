/*
 * Runs a boss experience stage in which player robots take turns against one boss, each turn
 * limited to TreasureLandManager.roundTime counted seconds. When a turn runs out, the current
 * robot is removed with a teleport effect and, after a one-second TREASURE_WAIT, the next robot
 * fights. When no robots remain, the fight ends as a player win. Each boss death adds to getCount,
 * and the boss is revived two seconds later by a check that runs after the state switch on every
 * frame. GameResult sends the kill count.
 */
using System;

using UnityEngine;



//藏宝岛点头目经验副本



public class CourseTreasureIslandExp:CourseBase{

	int passedSeconds;

  public string treasureSummaryNum;
	
  /// <summary>
  /// Set by a boss death and cleared when the revive fires.
  /// </summary>
  private bool waitingNpcRevive;

  /// <summary>
  /// Boss kills in this run. Reset when READY completes and multiplied by bossExpNum for display.
  /// </summary>
  private int getCount;

  



	public override void DoCourse ()
	{
		switch(fightState){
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
				DoStart6();
                getCount=0;
				FightTimeManager.instance.SetStartTime("roundStart", true, this);
			}
			break;
		case FightState.FIGHT:
			
			
			// The check is strict, so with roundTime 30 the robot fights through 31 counted
			// seconds before this fires.
			if(passedSeconds > TreasureLandManager.roundTime) {
				// 播放瞬移动画
				
				EffectManager.instance.SetEffect("shunyixiaoshi", player.currentFightRobot.playerCenter.position, Quaternion.identity,player.currentFightRobot.actor.scale,player.currentFightRobot.transform);
				player.currentFightRobot.Die();
				player.ReleaseCameraFocus();
				ui.warUI.CloseTimeAlert();
				if(player.AllDead)
				{
					// Running out of robots still ends as a win here. GameResult sends only
					// getCount, not the winner flag.
					GameOver(true);
				}
				else
				{
					ChangeState(FightState.TREASURE_WAIT);
					// Resetting both the counter and the timer gives the next robot a full turn.
					passedSeconds = 0;
					FightTimeManager.instance.SetStartTime("roundStart", true, this);
                    
				}
			}else if(FightTimeManager.instance.GetTimePass("roundStart", this)> passedSeconds){
                    ui.warUI.SetTime(TreasureLandManager.roundTime - passedSeconds, 5, !player.AllDead);
				passedSeconds++;
			}
			break;
		case FightState.TREASURE_WAIT:
			// Waits one second on the fightStateStart timer before the next robot comes in.
			if(FightTimeManager.instance.GetTimePass("fightStateStart")> 1f){
				ChangeState(FightState.FIGHT);
				// 使用下一个，到这里肯定人物没死
				NextPlayer(true);
			}
			
			break;
		case FightState.OVER:
			float overTime= 1;
			if(FightTimeManager.instance.GetTimePass("fightStateStart")>overTime){
				GameEnd(true);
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
		
		// Placed outside the switch, so the revive fires in any state, including after the fight
		// has ended.
		if(waitingNpcRevive&&FightTimeManager.instance.GetTimePass("startWaiting", this)>2){
			waitingNpcRevive = false;
			NpcRevive();
		}
		
	}
	
	protected override void SetStartActorPosition ()
	{
		float range = 10f; //每次回合两个玩家起始位置
		player.JoinFight(0);
		player.currentFightRobot.ChangeState("GameStartPVE");
		player.currentFightRobot.transform.position = -Vector3.right * range;
		player.currentFightRobot.transform.LookAt(Vector3.zero);
		
		enemy.JoinFight(0);
        // The boss starts at point 5 of expBosspath instead of a fixed offset.
        enemy.currentFightRobot.transform.position = manager.expBosspath[5].position;
		enemy.currentFightRobot.transform.LookAt(Vector3.zero); 
		
	}
	public override void ActorDie (bool isPlayer)
	{
		if(isPlayer){ // player挂了
			// 都死了放到player函数里scrrent
		}else{
            iTween.Stop(enemy.currentFightRobot.gameObject);
			waitingNpcRevive = true;
			FightTimeManager.instance.SetStartTime("startWaiting", true, this);
            getCount++;
            // For example, three kills with bossExpNum 100 shows 300.
            manager.ui.warUI.updateExpNum(getCount * TreasureLandManager.bossExpNum);
		}
		
	}
	
	private void NpcRevive(){
		enemy.currentFightRobot.Revive();
		enemy.SetCameraFocus();
	}
	
	
	
	
	protected override void DoGameOver(bool playerWin){
		if(fightState!=FightState.FIGHT) return;
		playerIsWinner = playerWin;
		ChangeState(FightState.OVER);
		enemy.currentFightRobot.ChangeState("Stand");
		
		// Removes the boss's iTween component so no tween keeps driving it after the fight.
		UnityEngine.Object.Destroy(enemy.currentFightRobot.GetComponent<iTween>());
	}
	protected override void GameResult ()
	{
		ChangeState(FightState.END2);
		MissionMessage.INSTANCE.TreasrueExpEnd(getCount);
		
	}
	protected override void SetActorsStartState ()
	{
		player.currentFightRobot.ChangeState("GameStart3");
		enemy.currentFightRobot.ChangeState("Stand");
	}
}
