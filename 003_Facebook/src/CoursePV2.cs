/*
 * Runs a PVE fight against two bosses at once: only the first two robots of the point's boss list
 * are used, and both join the field on either side of the player. Enemy deaths are counted down
 * with npcIndex rather than by checking the whole side. After the first death, the enemies still
 * fighting get a "crazyhp" debuff and a message is shown for 5 s; the second death wins the fight.
 * Player deaths follow the usual rule of bringing in the next robot or ending the game.
 */
using System;
using UnityEngine;
public class CoursePV2 : CourseBase
{
	/// <summary>
	/// Time the message was shown; a negative value means none is pending, so FIGHT skips the hide
	/// check.
	/// </summary>
	private float showMessageTime = -1000f;
	/// <summary>
	/// Enemies still to defeat; starts at 2 to match the two bosses loaded.
	/// </summary>
	private int npcIndex = 2;
	
	public CoursePV2()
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
			defRobots = new System.Collections.Generic.List<Robot>();
			int i = 0;
			foreach(Robot robot in Player.Instance.pointManage.getBossRobotList())
			{
				defRobots.Add(robot);
				i++;
				// Stops after two bosses.
				if(i >= 2)break;
			}
			
			CreateActors(true);
			EggManager.instance.InitEggs(Player.Instance.getPointEgg(), enemy.fightRobots.Count);
			// Mission level is the point level minus one, e.g. level 3 gives 2.
			manager.missionLevel = Player.Instance.pointManage.getPointData(Player.Instance.pvePointId).level-1;
			ui.warUI.enemyUI.ShowPv2Message(false);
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
			if( showMessageTime > 0f && GameState.GetTimePass(showMessageTime) > 5.0f)
			{
				showMessageTime = -1000f;
				ui.warUI.enemyUI.ShowPv2Message(false);
			}
			break;
		case FightState.OVER:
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
		// The player stands at the origin, nudged 0.01 forward so that LookAt toward the origin
		// has a direction to face.
		player.currentFightRobot.transform.position = Vector3.zero+Vector3.forward*0.01f;
		player.currentFightRobot.transform.LookAt(Vector3.zero);

		// Each enemy is placed right after its JoinFight, using currentFightRobot at that moment:
		// index 0 at +10 and index 1 at -10, both facing the player.
		enemy.JoinFight(0);
		enemy.currentFightRobot.transform.position = Vector3.right*jarrd;
		enemy.currentFightRobot.transform.LookAt(Vector3.zero);
		
		enemy.JoinFight(1);
		enemy.currentFightRobot.transform.position = Vector3.right*-jarrd;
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
			npcIndex--;
			// Example: the first enemy death leaves 1 and shows the message; the second leaves 0
			// and wins the fight.
			if(npcIndex <= 0)
			{
				GameOver(true);
				ui.warUI.enemyUI.ShowPv2Message(false);
			}
			else
			{
				ui.warUI.enemyUI.ShowPv2Message(true);
				showMessageTime = Time.time;
				foreach(ActorController actor in enemy.fightRobots)
				{
					// Only enemies still in the FIGHT state get the debuff.
					if(actor.actor.actorState != ActorState.FIGHT)continue;
					actor.debuffManager.AddArgs("crazyhp", new object[2]{"open", "alltime"});
				}
			}
		}
	}

	protected override void DoGameOver (bool playerWin)
	{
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
