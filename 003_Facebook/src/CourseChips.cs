/*
 * Runs a chips-mission fight as a state machine that DoCourse advances each time it is polled,
 * from preload through loading, the staged intro, the fight, a timed outro and the result. The
 * base class supplies the shared steps (CoursePreload, CreateActors, DoStart4 to DoStart6,
 * GameEnd). The overrides here place one robot per side, react to deaths and report the outcome
 * through the chips mission message.
 */
using UnityEngine;

public class CourseChips : CourseBase {

	public CourseChips(){
	}

	public override void DoCourse () {
		switch(fightState)
		{
		case FightState.PRE_LOAD:
			CoursePreload();
			break;
		case FightState.LOAD_RESOURCES:
			fightState = FightState.LOAD;
			// Attackers come from the player's attack list and defenders from the point manager's
			// boss list; both must be set before CreateActors builds the two sides.
			atkRobots = Player.Instance.robotPlayer.atklist;
			defRobots = Player.Instance.pointManage.getBossRobotList();
			
			CreateActors(true);
			
			manager.missionLevel = 0;
			break;
		case FightState.LOAD:
			CourseLoad(true);
			break;
		case FightState.START1:
			CourseStart1(true);
			break;
		case FightState.START2:
		case FightState.START3:
			// Needs both the player's click and a time since the fightStateStart mark above 1 ×
			// Time.timeScale; with timeScale 2 the threshold becomes 2.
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
			float time = 6f;
			if(FightTimeManager.instance.GetTimePass("fightStateStart") > time)
			{
				GameEnd(true);
			}
			break;
		case FightState.END1:
			// Moves on to the result only once the end camera animation has reached its end
			// (normalizedTime 1).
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
		
		// Each side's first robot joins at index 0; the two start 10 units either side of the
		// origin, facing the centre.
		player.JoinFight(0);
		player.currentFightRobot.ChangeState("GameStartPVE");
		player.currentFightRobot.transform.position = -Vector3.right*jarrd;
		player.currentFightRobot.transform.LookAt(Vector3.zero);

		enemy.JoinFight(0);
		enemy.currentFightRobot.transform.position = Vector3.right*jarrd;
		enemy.currentFightRobot.transform.LookAt(Vector3.zero);
	}
	
	public override void ActorDie(bool isPlayer)
	{	
		// A death ends the fight only when the whole side is dead; otherwise the next robot of
		// that side is brought in.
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
		// Acts only during FIGHT, so a second call after the state has moved to OVER does nothing.
		if(fightState != FightState.FIGHT)return;
		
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
		// A win is sent as "default" and a loss as "end"; GameResult runs from END1 and leaves the
		// course idle in END2.
		Player.Instance.pvpWarEnd.setWarEndData (warResult, EggManager.instance.GetPickedEgg (), 0, 0);
        MissionMessage.INSTANCE.ChipsMissionWarEnd(GameState.ChipMissionId, playerIsWinner);
		ChangeState(FightState.END2);
	}
	
	protected override void SetActorsStartState()
	{
		player.currentFightRobot.ChangeState("GameStart3");
		enemy.currentFightRobot.ChangeState("Stand");
	}
}
