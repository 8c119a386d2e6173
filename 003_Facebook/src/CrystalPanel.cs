/*
 * Drives the crystal battle UI: a round intro panel, then win, lose and summary panels. Each panel
 * is opened, filled with crystal slots and slid in with a TweenPosition, then slid out with
 * PlayReverse and hidden by a delayed Invoke. Round and rival labels come from the current fight
 * course cast to CourseCrystal. Slot contents come from CrystalManager's parallel id and count
 * arrays, or from the course's collected crystal dictionary for the summary. Reviving after a loss
 * spends the revive price in rmb; with too little rmb the Mill created in Start opens instead, so
 * Start must run before OpenMill.
 */
using UnityEngine;

//水晶战
public class CrystalPanel : MonoBehaviour 
{
	public UILabel roundLabel;
	public UILabel rmbLabel;
	public UILabel loadingLabel;
	private GameObject myMill;
	public UILabel playerRobotLabel;
	public UILabel playerRobotRankLabel;
	public UILabel bossRobotLabel;
	public UILabel bossRobotRankLabel;
	public CrystalItem[] crystalItems;
	public TweenPosition tp;
	public TweenPosition winPanel;
	public CrystalItem[] winCrystalItems;
	public TweenPosition losePanel;
	public CrystalItem[] loseCrystalItems;
	public UILabel reviveLabel;
	public TweenPosition summaryPanel;
	public CrystalItem[] summaryItems;

	void Start()
	{
		// The Mill prefab is instantiated once as a child here so OpenMill can show it later.
		GameObject prefab = Resources.Load("UI/prefab/home/Mill", typeof(GameObject)) as GameObject;
		myMill = NGUITools.AddChild(gameObject,prefab);
		prefab = null;

		// Result panels stay hidden until a fight outcome opens one.
		UITool.CloseUI (winPanel.gameObject);
		UITool.CloseUI (losePanel.gameObject);
		UITool.CloseUI (summaryPanel.gameObject);
	}

	public void InitCrystalPanel()
	{
		UITool.OpenUI (tp.gameObject);
		// crystalRound is zero-based, so round 0 shows as 1.
		roundLabel.text = ((FightSceneManager.instance.fightCourse as CourseCrystal).crystalRound + 1).ToString ();

		playerRobotLabel.text = Localization.Localize ("BergWheel_2").Replace ("<a>", (FightSceneManager.instance.fightCourse as CourseCrystal).GetCrystalPlayerID () + "");
		playerRobotRankLabel.text = FightSceneManager.instance.fightCourse.player.currentFightRobot.actor.robot.Fraction +"";
		bossRobotLabel.text = Localization.Localize ("BergWheel_3").Replace ("<a>", ((FightSceneManager.instance.fightCourse as CourseCrystal).crystalRound + 1) + "");
		bossRobotRankLabel.text = FightSceneManager.instance.fightCourse.enemy.currentFightRobot.actor.robot.bossName;

		SetCrystalItems (crystalItems);

		tp.Play ();
	}

	public void CloseCrystalPanel()
	{
		tp.PlayReverse ();
		// The one-second delay lets the reverse tween play before the panel is hidden.
		Invoke ("Close", 1);
	}
	
	void Close()
	{
		UITool.CloseUI (tp.gameObject);
	}

	//水晶胜利面板
	public void InitWinPanel()
	{
		UITool.OpenUI (winPanel.gameObject);
		UITool.OpenUI (winPanel.gameObject);
		SetCrystalItems (winCrystalItems);
		winPanel.Play ();
		UITool.CloseUI (loadingLabel.gameObject);
	}

	public void FlyOutWinPanel()
	{
		winPanel.PlayReverse ();
		Invoke ("CloseWinPanel", 0.5f);
	}

	public void CloseWinPanel()
	{
		UITool.CloseUI (winPanel.gameObject);
	}

	//水晶失败面板
	public void InitLosePanel()
	{
		UITool.OpenUI (losePanel.gameObject);
		UITool.OpenUI (losePanel.gameObject);
		SetCrystalItems (loseCrystalItems);
		rmbLabel.text = Player.Instance.rmb+"";
		// The price is shown negated, as a cost.
		reviveLabel.text = (-GameState.crystalReviveRmb)+"";
		losePanel.Play ();
	}

	public void FlyoutLosePanel()
	{
		losePanel.PlayReverse ();
		Invoke ("CloseLosePanel", 0.5f);
	}
	void CloseLosePanel()
	{
		UITool.CloseUI (losePanel.gameObject);
	}

	public void ReviveClick()
	{
		// Revive only when the balance covers the price.
		if (Player.Instance.rmb >= GameState.crystalReviveRmb)
		{
			rmbLabel.text = Player.Instance.rmb + "";
			FlyoutLosePanel();
			// The reported value is the balance after this deduction.
			Player.Instance.addRmb(-GameState.crystalReviveRmb, "RELIVE_BERG_WHEEL");
			(FightSceneManager.instance.fightCourse as CourseCrystal).RevivePlayer ();
			
			//数据上报，水晶战复活
			MissionMessage.INSTANCE.CrystalReviveRobot (Player.Instance.rmb);
		}
		else
		{
			OpenMill();
		}
	}

	public void GoSummary()
	{
		CloseLosePanel ();
		(FightSceneManager.instance.fightCourse as CourseCrystal).CrystalSummary ();
	}

	//结算面板
	public void InitSummaryPanel()
	{
		UITool.OpenUI (summaryPanel.gameObject);
		UITool.OpenUI (summaryPanel.gameObject);
		//获得的水晶
		int[] crystalIds = new int[(FightSceneManager.instance.fightCourse as CourseCrystal).getedCrystals.Count];
		(FightSceneManager.instance.fightCourse as CourseCrystal).getedCrystals.Keys.CopyTo(crystalIds,0);
		// Slots beyond the number of collected crystals are hidden.
		for(int i=0;i<summaryItems.Length;i++)
		{
			if(i<(FightSceneManager.instance.fightCourse as CourseCrystal).getedCrystals.Count)
			{
				UITool.OpenUI (summaryItems[i].gameObject);
				int bergid = crystalIds[i];
				summaryItems[i].InitItem(bergid,(FightSceneManager.instance.fightCourse as CourseCrystal).getedCrystals[bergid]);
			}
			else
			{
				UITool.CloseUI (summaryItems[i].gameObject);
			}
		}
		summaryPanel.Play ();
	}

	public void GoInlay()
	{
		Load.init ("Berg", false);
		//选择镶嵌
		Logic.isHome = 0;
		Player.Instance.robotPlayer.setSelectRobot(0);
		UITool.loadScreen ("load");
	}

	public void BackHomeClick()
	{
		Load.init ("home",false);
		Load.isHomeLoad = true;
		UITool.loadScreen ("load");
	}

	/// <summary>
	/// Slot i shows CrystalManager entry i. Extra slots are deactivated, and entries beyond the
	/// slot count are not shown.
	/// </summary>
	void SetCrystalItems(CrystalItem[] items)
	{
		for(int i=0;i<items.Length;i++)
		{
			if(i<CrystalManager.getCrystalIds.Length)
			{
				items[i].gameObject.SetActive(true);
				items[i].InitItemFromCrystalManager(i);
			}
			else
			{
				items[i].gameObject.SetActive(false);
			}
		}
	}

	public void OpenMill()
	{
		UITool.OpenUI (myMill);
		// SendMessage calls a method named init on the Mill's components.
		myMill.SendMessage ("init");
	}
}
