/*
 * Lays out a notice's reward. The rmb and money icons appear only for positive amounts, and up to
 * bergSList.Count item slots are filled from reward.bergList with their counts.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class NoticeRewardUI : MonoBehaviour {

	public GameObject once;
	public UISprite bj;
	public GameObject money;
	public GameObject rmb;
	public UILabel moneyLabel;
	public UILabel rmbLabel;
	
	public List<UISprite> bergSList;
	
	public List<UILabel> bergNumList;
	
	private Vector3 v = new Vector3(-40, -30, 0);
	
	
	public void init(Notice notice)
	{
		UITool.CloseUI(money);
		UITool.CloseUI(rmb);
		for (int i = 0; i < bergSList.Count; i++) 
		{
			UITool.CloseUI(bergSList[i].gameObject);
		}
		if(notice.reward.rmbNum > 0 )
		{
			UITool.OpenUI(rmb);
			rmbLabel.text = "x"+notice.reward.rmbNum;
		}
		if(notice.reward.moneyNum > 0 )
		{
			UITool.OpenUI(money);
			moneyLabel.text = "x"+notice.reward.moneyNum;
		}
		// Items beyond the number of slots are skipped, and bergNumList is indexed with the same i
		// as bergSList.
		for (int i = 0; i < notice.reward.bergList.Count; i++) 
		{
			if(i < bergSList.Count)
			{
				UITool.OpenUI(bergSList[i].gameObject);
				bergSList[i].spriteName = notice.reward.bergList[i].picture;
				bergNumList[i].text = "x"+notice.reward.bergNum[i];
			}
		}
		// With items, the background is 150 tall and the `once` group sits at its origin; without
		// items, the background shrinks to 130 and the group moves to (-40, -30, 0).
		if(notice.reward.bergList.Count > 0)
		{
			bj.height = 150;
			once.transform.localPosition = Vector3.zero;
		}
		else{
			bj.height = 130;
			once.transform.localPosition = v;
		}
	}
}
