/*
 * Shows one guild-war roster row and lets the player deploy that member. A member with a positive
 * warPosition shows the current point label instead of the deploy button.
 */
using UnityEngine;

public class WarPersonItem : MonoBehaviour {
	public int id;
	public UILabel rank;
	//已入队列
	public UILabel name;
	public UILabel score;
	//未入队列
	public GameObject button;
	public UILabel currentPoint;
	//当前部署点
	public GameUnionWarManager.WarPerson warPerson;
	//部署人
	public UILabel unionwarState;
	//公会战状态
	public UILabel setUnionWarPeopleLabel;
	//布置玩家按钮文字
	public UISprite setUnionWarBtnSprite;
	//布置玩家按钮颜色
	
	public void Init(int id,GameUnionWarManager.WarPerson warPerson)
	{
		this.id=id;
		name.text=warPerson.name;
		score.text=warPerson.rank.ToString();
		// id is zero-based, so the displayed rank is id+1.
		rank.text=(id+1).ToString();
		this.warPerson=warPerson;
		if(warPerson.warPosition>0)
		{
			SetButtonActive(false);
		}
		else
		{
			SetButtonActive(true);
		}
	}

	/// <summary>
	/// Reports the id to UnionWarMap before hiding this button and closing the roster list.
	/// </summary>
	public void ButtonClick()
	{
		UnionWarMap.map.WarPersonListButtonClick(id);
		SetButtonActive(false);
		UnionWarMap.map.CloseWarPersonList();
	}

	/// <summary>
	/// The button and the point label are mutually exclusive, so one is always shown and the other
	/// hidden.
	/// </summary>
	public void SetButtonActive(bool active)
	{
		button.SetActive(active);
		currentPoint.gameObject.SetActive(!active);
	}
	
	//设置作战队员状态 布置玩家按钮文字、颜色改变
	public void SetSelected(bool selected)
	{
		// Switches the status text, its colour, the button caption and the button sprite and size
		// between the deployed and not-deployed styles.
		if(selected)//已派遣
		{
			unionwarState.text=Localization.instance.Get("havedjoinunionwar");
			unionwarState.color=Color.green;
			setUnionWarPeopleLabel.text=Localization.instance.Get("changedefensepeople");
			setUnionWarBtnSprite.spriteName="constant11";
			setUnionWarBtnSprite.width=115;
			setUnionWarBtnSprite.height=55;
		}
		else//未派遣
		{
			unionwarState.text=Localization.instance.Get("nohavedjoinunionwar");
			unionwarState.color=Color.white;
			setUnionWarPeopleLabel.text=Localization.instance.Get("UnionWar3");
			setUnionWarBtnSprite.spriteName="constant13";
			setUnionWarBtnSprite.width=120;
			setUnionWarBtnSprite.height=65;
		}
	}
}
