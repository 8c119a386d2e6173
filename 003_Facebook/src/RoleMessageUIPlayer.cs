using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Player side of the info panel. MpAnim shapes and turns the energy sprite v according to the
/// skill of the current robot in the attack list. While energy is full, Update spins v's fill.
/// </summary>
public class RoleMessageUIPlayer : RoleMessageUI {

	public UISprite[] nextImages;
	public UISprite v;
	
	private bool isChangeButtonShow;
	
	private int mpDhCount;
	private float vTime;
	private int vCount;
	private int skill;
	
	//图片的旋转角度
	Vector3 vv1 = new Vector3(0, 0, 90);
	Vector3 vv2 = new Vector3(0, 0, 180);
	Vector3 vv3 = new Vector3(0, 180, 90);
	
	public override void MpAnim(float num, bool resetV)
	{
        UITool.OpenUI(v.gameObject);
        List<Robot> rList = Player.Instance.robotPlayer.atklist;//获取队伍
		// Reads the skill from the attack list at the fight's current index; a skill outside 0 to
		// 4 leaves v as it was last set.
		skill = rList[FightSceneManager.instance.fightCourse.player.currentIndex].getSkill();
		
		if(skill == 0)
		{
			v.spriteName = "V";
			v.transform.localEulerAngles = Vector3.zero;	
			v.fillDirection = UISprite.FillDirection.Horizontal;			
			v.invert = false;
		}else if(skill == 1)
		{
			v.spriteName = "V";
			v.fillDirection = UISprite.FillDirection.Horizontal;
			v.transform.localEulerAngles = vv1;		
			v.invert = true;
		}else if(skill == 2)
		{
			v.spriteName = "V";
			v.fillDirection = UISprite.FillDirection.Horizontal;
			v.transform.localEulerAngles = vv2;
			v.invert = true;
		}else if(skill == 3)
		{
			v.spriteName = "V";
			v.fillDirection = UISprite.FillDirection.Horizontal;
			v.transform.localEulerAngles = vv3;		
			v.invert = true;
		}else if(skill == 4)
		{
			v.spriteName = "O";
			v.fillDirection = UISprite.FillDirection.Radial360;
			v.transform.localEulerAngles = Vector3.zero;		
			v.invert = true;
		}
		
		// A change in the full state restarts the fill from 0.
		if(resetV){
			mpDhCount = 0;
			vCount = 0;
			v.fillAmount = 0;
		}
	}
	
	public override void InitChild()
	{
		// Players below home level 11 get a localized prefix before their name.
		if(Player.Instance.levelHome < 11)
		{
			roleName.text = Localization.instance.Get("usernamefront") + " " + Player.Instance.name;
		}else
		{
			roleName.text = Player.Instance.name;
		}
	}
	
	public override void SetRobotImage()
	{
		roleImage.spriteName = "icon_"+FightSceneManager.instance.fightCourse.player.currentFightRobot.actor.weaponType.ToLower();
		int next = FightSceneManager.instance.fightCourse.player.currentFightRobot.ID + 1;
		for (int i = 0; i < nextImages.Length; i++) {
			// Following robots are shown only in the PVP field or on the treasure island; other
			// slots are hidden.
			if((GameState.inPvpField || GameState.isTreasureIsland) && next<FightSceneManager.instance.fightCourse.player.fightRobots.Count){
				nextImages[i].spriteName = "icon_"+FightSceneManager.instance.fightCourse.player.fightRobots[next].actor.weaponType.ToLower();
				next++;
			}else{
				nextImages[i].gameObject.SetActive(false);
			}
		}
	}
	
	// 转圈加满
	void Update()
	{
			if(fullShowed)
			{
				//暂停的时候不会转动
				if(Time.timeScale == 0)
				{
					return;
				}
				v.fillAmount += FightTimeManager.instance.DetalTime / Time.timeScale / 1f;
				//返回0到v.fillAmount之间
				v.fillAmount = v.fillAmount % 1f;
			}
	}
}
