/*
 * Runs a three-round union war PVP fight as a per-frame state machine in DoCourse, from preload
 * through timed intro steps, timed rounds and the final result. ActorDie and the round clock call
 * GameOver. DoGameOver ignores calls outside FIGHT; otherwise it records the round winner in
 * playerWinTimes or npcWinTimes and moves to OVER. After the OVER delay, PvpRoundNext resets both
 * robots and restarts at DoStart4 until three rounds are recorded. Then GameEnd runs and
 * GameResult reports playerWinTimes to UnionWarMessage.
 */
using UnityEngine;

public class CourseUnionWarPVP : CourseBase
{
	/// <summary>
	/// Whole round seconds already pushed to the timer display. READY resets it to 0 when a round
	/// begins.
	/// </summary>
	int passedSeconds;
	public int playerWinTimes;//玩家胜负标记
	public int npcWinTimes;

	/// <summary>
	/// Real-time clock reading at round start. It is unaffected by Time.timeScale and backs the
	/// hard limit checked in FIGHT.
	/// </summary>
	private float realRoundStartTime;
		
	public CourseUnionWarPVP ()
	{

	}

	public override void DoCourse ()
	{
		switch (fightState) {
		case FightState.PRE_LOAD:
			CoursePreload ();
			break;
		case FightState.LOAD_RESOURCES:
			fightState = FightState.LOAD;
			// Both lineups come from the attack lists of the own and the other robot player.
			atkRobots = Player.Instance.robotPlayer.atklist;
			defRobots = Player.Instance.robotOtherPlayer.atklist;
			CreateActors (false);
			break;
		case FightState.LOAD:
			CourseLoad (true);
			break;
		case FightState.START1:
			CourseStart1 (true);
			break;
		case FightState.START2:
		case FightState.START3:
			// Waits for a click and for more than one second, scaled by Time.timeScale, on the
			// "fightStateStart" timer.
			if (manager.clicked && FightTimeManager.instance.GetTimePass ("fightStateStart", null) > 1f * Time.timeScale) {
				DoStart4 ();
			}
			break;
		case FightState.START4:
			if (FightTimeManager.instance.GetTimePass ("fightStateStart", null) > 2.5f) {
				DoStart5 ();
			}
			break;
		case FightState.READY:
			if (FightTimeManager.instance.GetTimePass ("fightStateStart", null) > 1f) {
				DoStart6 ();
				manager.airWallPVP.SetActive (true);
				FightTimeManager.instance.SetStartTime ("roundStart", true, this);
				realRoundStartTime = Time.realtimeSinceStartup;
				passedSeconds = 0;
			}
			break;
		case FightState.FIGHT:
			// Past realRoundLimitTime of real time, this sets NetError.netError to 99, logs, and
			// returns every frame without advancing the round.
			if (Time.realtimeSinceStartup - realRoundStartTime > GameResources.fightDataBase.realRoundLimitTime) {
				//红警
				NetError.netError = 99;
				Debug.LogError ("time out");
				return;
			}
			// With pvpRoundTime 60 the display counts 60 down to 0, leaving passedSeconds at 61.
			// On the next frame 61 > 60 triggers GameOver(false), so a timeout counts as a player
			// loss.
			if (passedSeconds > GameResources.fightDataBase.pvpRoundTime) {
				GameOver (false);
			} else if (FightTimeManager.instance.GetTimePass ("roundStart", this) > passedSeconds) {
				ui.warUI.SetTime (GameResources.fightDataBase.pvpRoundTime - passedSeconds, GameResources.fightDataBase.pvpAlertTime, false);
				passedSeconds++;
			}
			break;
		case FightState.OVER:
			float endTime = 6;
			if (FightTimeManager.instance.GetTimePass ("fightStateStart", null) > endTime) {
				ui.warUI.CloseCenterLabel ();
				// Fewer than three recorded rounds starts another round. At three the match ends
				// and the majority decides the winner.
				if (playerWinTimes + npcWinTimes < 3) {
					PvpRoundNext (playerIsWinner);
				} else {
					playerIsWinner = (playerWinTimes > npcWinTimes);
					// GameEnd receives true only when the opponent won no round.
					GameEnd (npcWinTimes == 0);
					if (playerIsWinner) {
						AudioManager.PlayMusic ("Music10");
					} else {
						AudioManager.PlayMusic ("Music11");
					}
				}
			}
			break;
		case FightState.END1:
			// END1 holds until the camera's endAnim clip has finished.
			if (manager.startCamera.animation [endAnim].normalizedTime >= 1f) {
				GameResult ();
			}
			break;
		case FightState.END2:
			break;
		}
	}
	
	protected  override void SetStartActorPosition ()
	{
		float dis = 5f;
		// Both robots join at index 0 and are placed 5 units left and right of the origin, facing
		// it.
		player.JoinFight (0);
		player.currentFightRobot.ChangeState ("GameStart1");
		
		player.currentFightRobot.transform.position = -Vector3.right * dis;
		player.currentFightRobot.transform.LookAt (Vector3.zero);
		
		enemy.JoinFight (0);
		enemy.currentFightRobot.transform.position = Vector3.right * dis;
		enemy.currentFightRobot.transform.LookAt (Vector3.zero);
	}

	public override void ActorDie (bool isPlayer)
	{
		if (isPlayer) {
			GameOver (false);
		} else {
			GameOver (true);
		}
	}

	protected override void DoGameOver (bool playerWin)
	{
		// Only the first result within a round counts. A later death or timeout call while in OVER
		// is dropped.
		if (fightState != FightState.FIGHT) {
			return;
		}
		
		playerIsWinner = playerWin;
		ChangeState (FightState.OVER);

		if (playerWin) {
			playerWinTimes ++;
		} else {
			npcWinTimes ++;
		}
		ui.warUI.SetWinMarks (playerWinTimes, npcWinTimes);
		
		if (playerWin) {
			ui.warUI.OpenSuccessLabel ();
			CheckWarMessage.INSTANCE.checkWar(1);
		} else {
			ui.warUI.OpenLossLabel ();
		}
	}

	private void PvpRoundNext (bool playerWin)
	{
		// Skips loading and the click wait by resetting both robots, restoring their start
		// positions, clearing input and jumping straight to DoStart4.
		AudioManager.ClearLoopSounds ();
		//人物状态重置
		enemy.currentFightRobot.NextRound ();
		player.currentFightRobot.NextRound ();
		
		NextPlayer (false);//重置玩家
		NextNpc (false);//重置怪
		
		iTween.CameraFadeAdd ();
		//人物位置复位
		float dis = 5f;
		player.currentFightRobot.transform.position = -Vector3.right * dis;
		player.currentFightRobot.transform.LookAt (Vector3.zero);
		
		enemy.currentFightRobot.transform.position = Vector3.right * dis;
		enemy.currentFightRobot.transform.LookAt (Vector3.zero);
		player.currentFightRobot.actor.currentInputState = GameState.InputState.NONE;
		enemy.currentFightRobot.actor.currentInputState = GameState.InputState.NONE;
		DoStart4 ();
	}
	
	protected override void GameResult ()
	{
		string endStr = null;
		if (playerIsWinner) {
			endStr = "default";
		} else {
			endStr = "end";
		}

		// END2 is left idle by DoCourse once the result has been sent.
		ChangeState(FightState.END2);

		UnionWarMessage.INSTANCE.PvpOver(playerWinTimes);
	}

	//公会战 返回公会战UI
	public void UnionWarEnd(int stars)
	{
		// Panel arguments are true, the given stars and whether the player won.
		ui.endUI.Init (WarEndUI.PanelType.UNIONWAR, new object[]{ true, stars, playerIsWinner});
	}

	protected override void SetActorsStartState()
	{
		player.currentFightRobot.ChangeState ("GameStart3");
		enemy.currentFightRobot.ChangeState ("GameStart3");
	}
}
