/*
 * Base for a fighter's info panel. Init shows the panel, clears the win marks, lets the subclass
 * fill side-specific parts and empties the energy bar. updateMpUI caps energy at 1, tracks whether
 * the full state changed, and passes that change to the subclass through MpAnim.
 */
using UnityEngine;
using System.Collections.Generic;

//角色信息界面
public abstract class RoleMessageUI : MonoBehaviour {
	
	public List<LifeBarUI> lifeBars;
	public UILabel roleName;                       //角色名
	public UISprite[] winMarks;                    //角色胜利标记
	public BuffIcons buffIcons;
	public UISprite mpSprite;
	public UISprite roleImage;
	
	/// <summary>
	/// 角色能量是否满
	/// </summary>
	public bool fullShowed;
	
	public abstract void InitChild();
	public abstract void SetRobotImage();
	public abstract void MpAnim(float num, bool resetV);
	
	
	void Awake () {
	}
	
	void Update () {
	}
	
	//初始化　所有角色信息界面
	public void Init () {
		this.gameObject.SetActive(true);
		SetWinMark(0);
		InitChild();
		updateMpUI(0f);
	}
	

	//设置角色的胜利标记
	public void SetWinMark(int n)
	{
		// Marks with an index below n are shown; for example, n = 2 shows the first two marks.
		for (int i = 0; i < winMarks.Length; i++) {
			if(i<n)
			{
				winMarks[i].gameObject.SetActive(true);
			}else
			{
				winMarks[i].gameObject.SetActive(false);
			}
		}
	}
	
	// 转圈 与能量条
	public void updateMpUI(float num){
		if(num > 1)num = 1;
		//DH
		bool r = false;
		// The full effect fires only on reaching exactly 1 from below; leaving full clears the
		// flag. Either change makes MpAnim reset its animation.
		if(!fullShowed && num == 1)
		{
			FightSceneManager.instance.ui.superUI.ShowFull(roleImage.transform.position);
			fullShowed = true;
			r = true;
		}else if(fullShowed && num < 1)
		{
			fullShowed = false;
			r = true;
		}
		
		MpAnim(num, r);
		mpSprite.fillAmount = num;
	}
}
