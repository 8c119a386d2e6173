/*
 * Runs a player-versus-monsters fight as a per-frame state machine: DoCourse is called repeatedly
 * and moves fightState from loading through start-up, fighting, over and result. Loading fills
 * defRobots with boss robots picked at random, one per pvmMax slot of the current point, and
 * SetStartActorPosition places four of them on a square around the origin. ActorDie counts down
 * liveNpc, brings in waiting enemies while enough remain, and ends the fight through GameOver;
 * DoGameOver acts only in the FIGHT state. After the over delay and the camera end animation,
 * GameResult reports the outcome and leaves the course idle in END2.
 */
using UnityEngine;
using System.Collections.Generic;

public class CoursePVM : CourseBase
{
	/// <summary>
	/// Enemies still alive. Set to the full enemy count at load and decremented by each enemy death
	/// in ActorDie.
	/// </summary>
	private int liveNpc;
	public override void DoCourse ()
	{
		switch(fightState){
		case FightState.PRE_LOAD:
			CoursePreload();
			break;
		case FightState.LOAD_RESOURCES:
			// Assigned directly, so the next frame goes to LOAD and this loading branch runs only
			// once.
			fightState = FightState.LOAD;
			atkRobots = Player.Instance.robotPlayer.atklist;
			defRobots = new List<Robot>();
			int bossNum = Player.Instance.pointManage.getBossRobotList().Count;
			for(int i = 0; i < Player.Instance.pointManage.getPointData(Player.Instance.pvePointId).pvmMax; ++i)
			{
				// Random.Range with int arguments excludes the upper bound, so indexes run from 0
				// to bossNum-1, and the same boss can be picked more than once.
				int tmpidx=Random.Range(0, bossNum);
				defRobots.Add(Player.Instance.pointManage.getBossRobotList()[tmpidx]);
			}
			CreateActors(true);
			foreach(ActorController npc in enemy.fightRobots)
			{
				npc.actor.isEndure = false;
				EffectManager.instance.AddHudHp( npc.playerCenter, npc.actor.scale);
			}
			// Eggs are set up from the point's egg data and the number of enemies created.
			EggManager.instance.InitEggs(Player.Instance.getPointEgg(), enemy.fightRobots.Count);
			// 怪物等级
			manager.missionLevel = Player.Instance.pointManage.getPointData(Player.Instance.pvePointId).level - 1;  //这里从0开始计数
			ui.warUI.enemyUI.UpdatePVMUI(0, enemy.fightRobots.Count);
			liveNpc = enemy.fightRobots.Count;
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
			// The wait scales with Time.timeScale: at timeScale 0.5 the threshold is 0.5 instead
			// of 1.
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
			// Set on every frame spent waiting in READY, before the one-second check.
			FightSceneManager.instance.lowEffect = true;
			if(FightTimeManager.instance.GetTimePass("fightStateStart")>1) {
				DoStart6();
				FightSceneManager.instance.ui.warUI.changeButtons.SetIcons(player.fightRobots);                  
				EffectManager.instance.hudHpShow = true;
			}
			break;
		case FightState.FIGHT:
			break;
		case FightState.OVER:
			float overTime= 6;
			if(FightTimeManager.instance.GetTimePass("fightStateStart")>overTime){
				GameEnd(true);
			}
			break;
		case FightState.END1:
			// normalizedTime reaches 1 once the end animation has played through once.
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
		float range = 10f;
		
		// Four enemies join at indexes 0 to 3, placed 10 units right, left, ahead and behind, all
		// facing the centre where the player stands.
		player.JoinFight(0);
		player.currentFightRobot.ChangeState("GameStartPVE");
		player.currentFightRobot.transform.position = Vector3.zero + Vector3.forward * 0.01f;
		player.currentFightRobot.transform.LookAt(Vector3.zero);
		
		enemy.JoinFight(0);
		enemy.currentFightRobot.transform.position = Vector3.right * range;
		enemy.currentFightRobot.transform.LookAt(Vector3.zero);  
		
		enemy.JoinFight(1);
		enemy.currentFightRobot.transform.position = Vector3.right * -range;
		enemy.currentFightRobot.transform.LookAt(Vector3.zero);  
		
		enemy.JoinFight(2);
		enemy.currentFightRobot.transform.position = Vector3.forward * range;
		enemy.currentFightRobot.transform.LookAt(Vector3.zero);  
		
		enemy.JoinFight(3);
		enemy.currentFightRobot.transform.position = Vector3.forward * -range;
		enemy.currentFightRobot.transform.LookAt(Vector3.zero);  
	}
	public override void ActorDie (bool isPlayer)
	{
		if(isPlayer){ // player挂了
			if(player.AllDead) {
				GameOver(false);
			}else{
				NextPlayer(true);
			}
		}else{// npc挂了
			liveNpc--;
			if(liveNpc <= 0){
				GameOver(true);
			}else if(liveNpc >= 4){
				NextNpc(true);
				enemy.currentFightRobot.transform.position = GameTool.PositionY0(Random.insideUnitSphere * (GameState.BATTLEFIELD_RANGE-10));
			}
			// Shows kills out of the total: with six enemies and liveNpc at 5 this is 1 of 6.
			ui.warUI.enemyUI.UpdatePVMUI(enemy.fightRobots.Count-liveNpc, enemy.fightRobots.Count);
		}
	}
	protected override void DoGameOver(bool playerWin){
		// Only the first call during FIGHT counts, so a second death or a later call after the
		// fight has ended does nothing.
		if(fightState!=FightState.FIGHT) return;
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
	protected override void GameResult ()
	{
		string winType=null;
		if(playerIsWinner){
			winType = "default"; //胜场  
		}else{
			winType = "end"; //败场  
		}
		// PVE results carry no round wins, so both counts are zero.
		Player.Instance.pvpWarEnd.setWarEndData(winType, EggManager.instance.GetPickedEgg(), 0, 0);
		MissionMessage.INSTANCE.SendPveWarEnd();
		ChangeState(FightState.END2);
	}
	protected override void SetActorsStartState ()
	{
		player.currentFightRobot.ChangeState("GameStart3");
		enemy.currentFightRobot.ChangeState("Stand");
	}
}
