/*
 * Runs the crystal challenge, a series of rounds against the single boss robot held by
 * CrystalManager, with DoCourse advancing it each time it is polled. Winning a round (RoundEnd)
 * adds that round's crystals to the player and to getedCrystals, raises crystalRound and enters
 * CRYSTAL_WIN. CRYSTAL_WIN then either waits for the boss part skins that NextRound loads or,
 * after the last round, closes the win panel and ends the game through CrystalSummary. Losing a
 * round enters CRYSTAL_LOSE, and RevivePlayer can return from there to FIGHT.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CourseCrystal : CourseBase
{	
	/// <summary>
	/// Number of rounds won; compared with fightDataBase.crystalTotalRound to choose between
	/// another round and the final summary.
	/// </summary>
	public int crystalRound;
	
	/// <summary>
	/// Crystal id to the total amount gained in this run; recreated on each PRE_LOAD.
	/// </summary>
	public Dictionary<int, int> getedCrystals;
	
	/// <summary>
	/// Part names of the boss loaded by the last NextRound, kept so the next call can clear those
	/// assets.
	/// </summary>
	private List< string> lastNpcParts = new List<string>();
	
	/// <summary>
	/// Set by NextRound; CRYSTAL_WIN watches the part loading only while this is true.
	/// </summary>
	private bool loadingBossParts = false;
	
	public CourseCrystal()
	{
	}

	public override void DoCourse ()
	{
		switch(fightState)
		{
		case FightState.PRE_LOAD:
			CoursePreload();
			getedCrystals = new Dictionary<int, int>();
			break;
		case FightState.LOAD_RESOURCES:
			ChangeState(FightState.LOAD);
			atkRobots = Player.Instance.robotPlayer.atklist;
			
			defRobots = new List<Robot>();
			// The defenders list holds just the one crystal boss.
			defRobots.Add(CrystalManager.bossRobot);
			
			CreateActors(false);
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
				
				ui.ShowCrystalPanel();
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
				ui.CloseCrystalPanel();
			}
			break;
		case FightState.FIGHT:
			break;
		case FightState.OVER:
			// OVER waits 2.5 s here before RoundEnd settles the round.
			float time = 2.5f;
			if(FightTimeManager.instance.GetTimePass("fightStateStart") > time)
			{
				RoundEnd();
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
		case FightState.CRYSTAL_WIN:
			if(crystalRound < GameResources.fightDataBase.crystalTotalRound)
			{
				if(loadingBossParts)
				{
					// With rounds left, the course advances once all part skins are loaded and
					// more than 10 s have passed since loadingStart. If that has not happened by
					// 30 s, it clears the loader, restarts the timer and requests every boss part
					// again.
					if(PartSkinLoader.instance.AllPartsLoaded && FightTimeManager.instance.GetTimePass("loadingStart", this) > 10f)
					{
						DoNextRound();
					}
					else if(FightTimeManager.instance.GetTimePass("loadingStart", this) > 30f)
					{
						PartSkinLoader.instance.AllClear();
						
						FightTimeManager.instance.SetStartTime("loadingStart", false, this);
						
						foreach(Parts parts in CrystalManager.bossRobot.getPartsMap().Values)
						{
							PartSkinLoader.instance.LoadPartSkin(PartSkinLoader.UseType.ROBOT, manager.partsRoot, CrystalManager.bossRobot, parts );
						}
					}
				}
			}
			else
			{
				// After the last round the win panel stays up until 10 s have passed since
				// loadingStart, then the summary runs.
				if(FightTimeManager.instance.GetTimePass("loadingStart", this) > 10f)
				{
					ui.warUI.crystalPanel.CloseWinPanel();
					CrystalSummary();
				}
			}
			break;
		}
	}
	
	protected override void SetStartActorPosition ()
	{
		// The two robots start 5 units either side of the origin.
		float jarrd = 5f;
		
		player.JoinFight(0);
		enemy.JoinFight(0);
		
		enemy.currentFightRobot.ChangeState("Stand");
		
		player.currentFightRobot.ChangeState("GameStart1");

		player.currentFightRobot.transform.position = -Vector3.right*jarrd;
		enemy.currentFightRobot.transform.position = Vector3.right*jarrd;
	}
	
	public override void ActorDie(bool isPlayer)
	{
		// Either death stops the fight at once; the round's winner is stored for RoundEnd.
		if(isPlayer)
		{
			playerIsWinner = false;
			ChangeState(FightState.OVER);
		}
		else
		{
			playerIsWinner = true;
			fightState = FightState.OVER;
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
		
		ui.ShowCrystalSummary();
		ChangeState(FightState.END2);
	}

	protected override void SetActorsStartState ()
	{
		player.currentFightRobot.ChangeState("GameStart3");
		enemy.currentFightRobot.ChangeState("GameStart3");
	}
	
	private void RoundEnd()
	{
		if(!playerIsWinner)
		{
			ChangeState(FightState.CRYSTAL_LOSE);
			ui.ShowCrystalLose();
		}
		else
		{
			ChangeState(FightState.CRYSTAL_WIN);
			GetCrystal();
			
			ui.ShowCrystalWin();
			
			// Crystals are granted before the counter rises. Example with crystalTotalRound 3: the
			// first win makes crystalRound 1, which is below 3, so CrystalNextLevel(1) is sent.
			// The third win makes it 3 and sends nothing, so CRYSTAL_WIN takes the final-summary
			// branch.
			crystalRound++;
			
			UITool.OpenUI(ui.warUI.crystalPanel.loadingLabel.gameObject);
			if(crystalRound < GameResources.fightDataBase.crystalTotalRound)
			{
				MissionMessage.INSTANCE.CrystalNextLevel(crystalRound);
			}
		}
	}
	
	public void NextCirclePlayer()
	{
	}
	
	public int GetCrystalPlayerID()
	{
		// Cycles through the attack list by round and gives 1-based ids: with 2 attackers, round 3
		// gives 3 % 2 + 1 = 2. Needs a non-empty attack list.
		return (crystalRound % Player.Instance.robotPlayer.atklist.Count)+1;
	}
	
	private void GetCrystal()
	{
		// getCrystalIds and getCrystalNums are read as parallel arrays by index, so the nums array
		// must be at least as long. Repeated ids add up: ids {5, 5} with nums {2, 3} leave
		// getedCrystals[5] at 5.
		for(int i=0;i<CrystalManager.getCrystalIds.Length;i++)
		{
			int id = CrystalManager.getCrystalIds[i];
			int num = CrystalManager.getCrystalNums[i];
			Player.Instance.bergGame.addBerg(id, num);
			
			if(getedCrystals.ContainsKey(id))
			{
				getedCrystals[id]+= num;
			}
			else
			{
				getedCrystals.Add(id, num);
			}
		}
	}
	
	public void CrystalSummary()
	{	
		// Forces a win result before GameEnd, because the summary follows a won final round.
		playerIsWinner = true;
		GameEnd(true);
	}
	
	public void RevivePlayer()
	{
		player.currentFightRobot.Revive();
		ChangeState(FightState.FIGHT);
	}
	
	public void NextRound()
	{
		// clear parts assets
		PartSkinLoader.instance.AllClear();
		// Releases the previous boss's part assets before the new ones are loaded.
		PartSkinLoader.instance.ClearAssets(lastNpcParts);
		lastNpcParts.Clear();
		GameTool.GC();
		
		loadingBossParts = true;
		FightTimeManager.instance.SetStartTime("loadingStart", false, this);

		// The new parts root is a fresh copy of robotBase placed 10000 units below the origin, and
		// the part skins load under it.
		manager.partsRoot = UnityEngine.Object.Instantiate(manager.robotBase) as GameObject;
		manager.partsRoot.transform.position = new Vector3(0f, -10000f, 0f );
		manager.partsRoot.name = "PartsRoot";
		
		lastNpcParts = new List<string>();
		
		foreach(Parts parts in CrystalManager.bossRobot.getPartsMap().Values)
		{
			// Each part name is recorded so the following NextRound can clear it.
			lastNpcParts.Add(parts.name);
			PartSkinLoader.instance.LoadPartSkin(PartSkinLoader.UseType.ROBOT, manager.partsRoot, CrystalManager.bossRobot, parts );
		}
	}
	
	private void DoNextRound()
	{
	}
}
