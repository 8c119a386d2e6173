using UnityEngine;

/// <summary>
/// Enemy side of the info panel: InitChild shows the opponent's name only in the two PVP modes and
/// opens one of three sub-panels by fight mode. SetRobotImage shows the current enemy robot's
/// weapon icon and the robots after it.
/// </summary>
public class RoleMessageUIEnemy : RoleMessageUI {

	public GameObject EnemyUIPV2;
	public GameObject EnemyUICommon;
	public UILabel EnemyUIPVM;
	
	public UISprite pv2Image1;
	public UISprite pv2Image2;
	
	public UISprite[] nextImages;
	
	public override void MpAnim (float num, bool resetV)
	{
	}
	public override void InitChild ()
	{
		if(GameState.fightMode == GameState.FightMode.PVP || GameState.fightMode == GameState.FightMode.UNION_WAR_PVP){
			roleName.text = Player.Instance.otherData.name;
		}else
			UITool.CloseUI(roleName.gameObject);
		UITool.CloseUI(this.EnemyUIPV2);
		UITool.CloseUI(this.EnemyUICommon);
		UITool.CloseUI(this.EnemyUIPVM.gameObject);
		if(GameState.fightMode == GameState.FightMode.PV2)
		{
			UITool.OpenUI(this.EnemyUIPV2);
			// PV2 mode expects at least two enemy fight robots.
			pv2Image1.spriteName = "icon_"+FightSceneManager.instance.fightCourse.enemy.fightRobots[0].actor.weaponType.ToLower();
			pv2Image2.spriteName = "icon_"+FightSceneManager.instance.fightCourse.enemy.fightRobots[1].actor.weaponType.ToLower();
		}else if(GameState.fightMode == GameState.FightMode.PVM)
		{			
			UITool.OpenUI(this.EnemyUIPVM.gameObject);
		}else
		{
			UITool.OpenUI(this.EnemyUICommon);
		}
	}



	public override void SetRobotImage()
	{
		// Skipped while the panel is inactive.
		if(!this.gameObject.activeSelf)
		{
			return;
		}
		roleImage.spriteName = "icon_"+FightSceneManager.instance.fightCourse.enemy.currentFightRobot.actor.weaponType.ToLower();
		// The current robot's ID plus one is used as an index into fightRobots. With ID 0 and
		// three robots, the next slots show robots 1 and 2, and any further slot is hidden; hidden
		// slots are not re-shown here.
		int next = FightSceneManager.instance.fightCourse.enemy.currentFightRobot.ID + 1;
		for (int i = 0; i < nextImages.Length; i++) {
			if(next<FightSceneManager.instance.fightCourse.enemy.fightRobots.Count){
				nextImages[i].spriteName = "icon_"+FightSceneManager.instance.fightCourse.enemy.fightRobots[next].actor.weaponType.ToLower();
				next++;
			}else{
				nextImages[i].gameObject.SetActive(false);
			}
		}
		
	}
	
	public void UpdatePVMUI(int n, int t)
	{
		// Produces the localized prefix followed by, for example, " 3/10".
		EnemyUIPVM.text = Localization.Localize("PvmNumber") + " " + n + "/" + t;
	}
	
	/// <summary>
	/// 展示pv2敌方教学提示
	/// </summary>
	public void ShowPv2Message(bool show)
	{		
		if(show == true)
			FightSceneManager.instance.ui.teachUI.SetCenterLabel("Pv2Message", 2);
		else
			FightSceneManager.instance.ui.teachUI.SetCenterLabel(null, 0);
	}
}
