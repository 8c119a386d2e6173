/*
 * Runs the first tutorial fight: the usual load, intro, fight and outro states, while FightTeach
 * steps through scripted tutorial states. In FIGHT, FightTeachCourse is polled and looks at the
 * current tutorial state name. Depending on it, it waits for an actor state, a timer or the end of
 * a dialogue, repositions robots, or changes HP or MP, then calls FightTeach.NextStep.
 * WaitNextStep holds a step back for a set time, and while that wait is pending nothing else in
 * FightTeachCourse runs. ActorDie also feeds the tutorial: during two steps an enemy death
 * advances it instead of bringing in the next enemy.
 */
using UnityEngine;

public class CourseFirstTeach : CourseBase
{	
	public CourseFirstTeach()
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
			// The tutorial is initialised before the actors are created.
			FightTeach.instance.InitFightTeach();
			fightState = FightState.LOAD;
			atkRobots = Player.Instance.robotPlayer.atklist;
			defRobots = Player.Instance.pointManage.getBossRobotList();
			
			CreateActors(true);
			// Eggs are set up after CreateActors because the count comes from the enemy robots
			// just built.
			EggManager.instance.InitEggs(Player.Instance.getPointEgg(), enemy.fightRobots.Count);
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
				
				// As the fight begins, the tutorial moves to its first fighting step.
				FightTeach.instance.NextStep();
			}
			break;
		case FightState.FIGHT:
			
			FightTeachCourse();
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
		// The two robots start 15 units either side of the origin, facing the centre.
		float jarrd = 15f;
		
		player.JoinFight(0);
		player.currentFightRobot.ChangeState("GameStart1");
		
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
				// While the tutorial is in "xuli" or "dobreak", an enemy death only advances the
				// tutorial; the next enemy comes in later, from the tutorial steps that call
				// NextNpc.
				if(FightTeach.instance.IsState("xuli"))
				{
					FightTeach.instance.NextStep();
				}
				else if(FightTeach.instance.IsState("dobreak"))
				{
					FightTeach.instance.NextStep();
				}
				else
				{
					NextNpc();
				}
			}
		}
	}

	protected override void DoGameOver (bool playerWin)
	{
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
		Player.Instance.pvpWarEnd.setWarEndData (warResult, EggManager.instance.GetPickedEgg (), 0, 0); //PVE胜利后推送任务进度
        MissionMessage.INSTANCE.SendPveWarEnd();
		ChangeState(FightState.END2);
	}
	
	protected override void SetActorsStartState ()
	{
		player.currentFightRobot.ChangeState("GameStart3");
		enemy.currentFightRobot.ChangeState("GameStart3");
	}
	
	/// <summary>
	/// True from WaitNextStep until its delay has passed; while true it blocks every other tutorial
	/// check.
	/// </summary>
	private bool waitingNextStep = false;
	
	/// <summary>
	/// Delay in seconds for the pending step, measured from this course's waitingStart mark.
	/// </summary>
	private float waitTime = 0f;
	
	private void FightTeachCourse()
	{
		// A pending wait takes priority. When the delay has passed the flag is cleared and the
		// tutorial advanced, and the method returns either way.
		if(waitingNextStep)
		{
			if(FightTimeManager.instance.GetTimePass("waitingStart", this) > waitTime)
			{
				waitingNextStep = false;
				FightTeach.instance.NextStep();
			}
			return;
		}
		if(FightTeach.instance.IsState("duihua1") || FightTeach.instance.IsState("duihua2"))
		{
			// Dialogue steps advance once the teacher is no longer talking, fade the screen in and
			// hold the next step for 1.1 s.
			if(!TeacherData.isTalk)
			{
				FightTeach.instance.NextStep();
				ui.BlackIn();
				
				WaitNextStep(1.1f);
			}
		}
		else if(FightTeach.instance.IsState("waitmovepoint1") || FightTeach.instance.IsState("waitmovepoint2"))
		{
			// Movement steps finish once the player's robot is back in Stand.
			if(player.currentFightRobot.actor.IsState("Stand"))
			{
				FightTeach.instance.NextStep();
			}
		}
		else if(FightTeach.instance.IsState("waitstand"))
		{
			if(player.currentFightRobot.actor.IsState("Stand") 
				|| player.currentFightRobot.actor.IsState("Move") )
			{
				FightTeach.instance.NextStep();
			}
		}
		else if(FightTeach.instance.IsState("dofangun"))
		{
			if(enemy.currentFightRobot.actor.IsState("Stand"))
			{
				FightTeach.instance.NextStep();
			}
		}
		else if(FightTeach.instance.IsState("blackOutTime") 
			|| FightTeach.instance.IsState("blackInTime") )
		{
			// The fade steps last 2 s, measured from the tutorial step's own start mark.
			if(FightTimeManager.instance.GetTimePass("teachStepStartTime", FightTeach.instance) > 2f)
			{
				FightTeach.instance.NextStep();
			}
		}
		else if(FightTeach.instance.IsState("boss2Attack"))
		{
			if(FightTimeManager.instance.GetTimePass("teachStepStartTime", FightTeach.instance) > 0.7f)
			{
				// 0.7 s into the boss attack, both robots' current animations are paused before
				// the next step.
				enemy.currentFightRobot.PauseCurrentAnimation(-1f);
				player.currentFightRobot.PauseCurrentAnimation(-1f);
				FightTeach.instance.NextStep();
			}
		}
		else if(FightTeach.instance.IsState("fangunbaifang"))
		{
			// keep player and enemy near
			NextNpc();
			// After NextNpc brings in the next enemy, both robots are set to Stand and placed 3
			// units either side of the origin. The step runs only once, because NextStep follows
			// in the same call.
			player.currentFightRobot.ChangeState("Stand");
			player.currentFightRobot.transform.position = -Vector3.right*3f;
			player.currentFightRobot.transform.LookAt(Vector3.zero);
			enemy.currentFightRobot.ChangeState("Stand");
			enemy.currentFightRobot.transform.position = Vector3.right*3f;
			enemy.currentFightRobot.transform.LookAt(Vector3.zero);
			
			FightTeach.instance.NextStep();
			
			CameraMoveNew.instance.CameraReset();
		}
		else if(FightTeach.instance.IsState("xuli"))
		{
			// The charge hint shows index 2 while the XA state plays, 1 while the charge is not
			// full, and 0 once it is full.
			if(player.currentFightRobot.actor.IsState("XA"))
			{
				FightSceneManager.instance.ui.teachUI.xuliTeacherUIchange(2);
			}
			else if(player.currentFightRobot.actor.xlState != Actor.XLState.FULL)
			{
				FightSceneManager.instance.ui.teachUI.xuliTeacherUIchange(1);
			}
			else
			{
				FightSceneManager.instance.ui.teachUI.xuliTeacherUIchange(0);
			}
		}
		else if(FightTeach.instance.IsState("bossChuchang"))
		{
			// keep player and enemy near
			NextNpc();
			player.currentFightRobot.ChangeState("Stand");
			player.currentFightRobot.transform.position = -Vector3.right*5f;
			player.currentFightRobot.transform.LookAt(Vector3.zero);
			player.currentFightRobot.actor.currentInputState = GameState.InputState.NONE;

			// The boss's entrance super targets the player's robot, whose input was just turned
			// off for the entrance.
			enemy.currentFightRobot.skillManager.SetSuper("Start", enemy.currentFightRobot);
			enemy.currentFightRobot.skillManager.SetHitedActor(player.currentFightRobot);
			
			enemy.currentFightRobot.ChangeState("juxingBOSSdengchang");

			enemy.currentFightRobot.transform.position = Vector3.right*5f;
			enemy.currentFightRobot.transform.LookAt(Vector3.zero);
			
			CameraMoveNew.instance.CameraReset();
			
			ui.BlackIn();
			
			FightTeach.instance.NextStep();
		}
		else if(FightTeach.instance.IsState("boss30"))
		{
			ui.BlackActive(false);
			// Once the boss's HP drops to fightDataBase.teachBossHp or below, it is set back to
			// exactly that value, the HP bar is refreshed and the poison is removed, so the boss
			// survives this step.
			if(enemy.currentFightRobot.actor.currentHp <= GameResources.fightDataBase.teachBossHp)
			{
				FightTeach.instance.NextStep();
				enemy.currentFightRobot.actor.currentHp = GameResources.fightDataBase.teachBossHp;
				enemy.currentFightRobot.actor.UpdateHpUI(0);
				enemy.currentFightRobot.debuffManager.CloseDebuff("poison");
			}
		}
		else if(FightTeach.instance.IsState("dazhaobaifang"))
		{
			player.currentFightRobot.ChangeState("Stand");
			player.currentFightRobot.transform.position = -Vector3.right*3f;
			player.currentFightRobot.transform.LookAt(Vector3.zero);
			enemy.currentFightRobot.ChangeState("Stand");
			// Here the enemy stands 1 unit from the origin, closer than the player at 3 units.
			enemy.currentFightRobot.transform.position = Vector3.right;
			enemy.currentFightRobot.transform.LookAt(Vector3.zero);
			
			// Supers are allowed from this step on.
			FightTeach.instance.noSuper = false;
			CameraMoveNew.instance.CameraReset();
			
			ui.BlackIn();
			
			FightTeach.instance.NextStep();
		}
		else if(FightTeach.instance.IsState("nuqi"))
		{
			FightSceneManager.instance.firstSuper = true;
			
			// For the first second the MP passed grows with elapsed time: with totalMp 100, 0.5 s
			// in gives MpChange(50). After that the full amount is passed, the step advances and
			// the next one waits 1.5 s.
			if(FightTimeManager.instance.GetTimePass("teachStepStartTime", FightTeach.instance) < 1f)
			{
				player.currentFightRobot.actor.MpChange((int)(player.currentFightRobot.actor.totalMp*FightTimeManager.instance.GetTimePass("teachStepStartTime", FightTeach.instance)/1f));
			}
			else
			{
				player.currentFightRobot.actor.MpChange(player.currentFightRobot.actor.totalMp);
				FightTeach.instance.NextStep();
                WaitNextStep(
                    1.5f);
			}
		}
		else if(FightTeach.instance.IsState("supering"))
		{
			// Any input state other than NORMAL or NONE counts as the player entering the super.
			if(player.currentFightRobot.actor.currentInputState != GameState.InputState.NORMAL
				&& player.currentFightRobot.actor.currentInputState != GameState.InputState.NONE)
			{
				ui.teachUI.openBsAddUI();
				FightTeach.instance.NextStep();
			}
		}
	}
	
	private void WaitNextStep(float time)
	{
		// Resets this course's waitingStart mark, so the delay is measured from now.
		waitingNextStep = true;
		FightTimeManager.instance.SetStartTime("waitingStart", false, this);
		waitTime = time;
	}
}
