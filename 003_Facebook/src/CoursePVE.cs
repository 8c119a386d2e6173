/*
 * Runs a standard PVE point fight, the player's attack list against the point's boss list, with
 * DoCourse moving it each time it is polled from loading to the result. Both sides send in their
 * robots one at a time. The fight is won or lost only when a whole side is dead, and the result is
 * sent as war-end data plus the PVE mission message.
 */
using System;
using UnityEngine;

public class CoursePVE : CourseBase
{	
	public CoursePVE()
	{
	}
	
	public override void DoCourse ()
	{
		switch(fightState)
		{
		case FightState.PRE_LOAD:
			CoursePreload();
			break;
		case FightState.LOAD_RESOURCES:
			fightState = FightState.LOAD;
			atkRobots = Player.Instance.robotPlayer.atklist;
			defRobots = Player.Instance.pointManage.getBossRobotList();
			
			CreateActors(true);
			// Egg setup uses the enemy count, so it must follow CreateActors.
			EggManager.instance.InitEggs(Player.Instance.getPointEgg(), enemy.fightRobots.Count);
			// Example: a point at level 5 sets missionLevel 4.
			manager.missionLevel = Player.Instance.pointManage.getPointData(Player.Instance.pvePointId).level-1;
			break;
		case FightState.LOAD:
			CourseLoad(true);
			break;
		case FightState.START1:
			CourseStart1(true);
			break;
		case FightState.START2:
		case FightState.START3:
			
			if(manager.clicked && FightTimeManager.instance.GetTimePass("fightStateStart") > 1.0f*Time.timeScale)
			{
				DoStart4();
			}
			break;
		case FightState.START4:
			if(FightTimeManager.instance.GetTimePass("fightStateStart") > 2.5f)
			{
				DoStart5();
			}
			break;
		case FightState.READY:
			if(FightTimeManager.instance.GetTimePass("fightStateStart") > 1f)
			{
				DoStart6();
				FightSceneManager.instance.ui.warUI.changeButtons.SetIcons(player.fightRobots);
			}
			break;
		case FightState.FIGHT:
			break;
		case FightState.OVER:
			// Six seconds of outro pass before GameEnd.
			float time = 6f;
			if(FightTimeManager.instance.GetTimePass("fightStateStart") > time)
			{
				GameEnd(true);
			}
			break;
		case FightState.END1:
			if(manager.startCamera.animation[endAnim].normalizedTime >= 1f)
			{
				GameResult ();
			}
			break;
		case FightState.END2:
			break;
		}
	}
	
	protected override void SetStartActorPosition ()
	{
		float jarrd = 10f;
		
		player.JoinFight(0);
		player.currentFightRobot.ChangeState("GameStartPVE");
		// The two robots start 10 units either side of the origin, facing the centre.
		player.currentFightRobot.transform.position = -Vector3.right*jarrd;
		player.currentFightRobot.transform.LookAt(Vector3.zero);

		enemy.JoinFight(0);
		enemy.currentFightRobot.transform.position = Vector3.right*jarrd;
		enemy.currentFightRobot.transform.LookAt(Vector3.zero);
	}
	
	public override void ActorDie(bool isPlayer)
	{
		if(isPlayer)
		{
			if(player.AllDead)
			{
				GameOver(false);
			}
			else
			{
				NextPlayer();
			}
		}
		else
		{
			if(enemy.AllDead)
			{
				GameOver(true);
			}
			else
			{
				NextNpc();
			}
		}
	}

	protected override void DoGameOver (bool playerWin)
	{
		// Calls outside FIGHT are ignored; the charge tutorial UI is closed before the state
		// changes.
		if(fightState != FightState.FIGHT)return;
		ui.teachUI.xuliTeacherEnd();
		playerIsWinner = playerWin;
		ChangeState(FightState.OVER);
		if(playerWin == true)
		{
			AudioManager.PlayMusic("Music10");
			ui.warUI.OpenSuccessLabel();
            CheckWarMessage.INSTANCE.checkWar(1);
		}
		else
		{
			AudioManager.PlayMusic("Music11");
			ui.warUI.OpenLossLabel();
		}
	}
	
	// 战斗结算
	protected override void GameResult ()
	{
		string warResult = null;
		// The result string is "default" on a win and "end" on a loss.
		if(playerIsWinner) warResult = "default";
		else warResult="end";
		Player.Instance.pvpWarEnd.setWarEndData (warResult, EggManager.instance.GetPickedEgg (), 0, 0); //PVE胜利后推送任务进度
        MissionMessage.INSTANCE.SendPveWarEnd();
		ChangeState(FightState.END2);
	}
	
	protected override void SetActorsStartState ()
	{
		player.currentFightRobot.ChangeState("GameStart3");
		enemy.currentFightRobot.ChangeState("Stand");
	}
}
