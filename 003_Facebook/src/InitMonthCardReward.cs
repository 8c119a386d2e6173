/*
 * Drives the month-card reward panel. init shows the claim layout when getMonthCount is 0 or the
 * countdown layout when it is 1, and always refreshes the days-left and daily-gold labels. Update
 * counts down to PromotionManage.nextTimeSec against Time.realtimeSinceStartup. When the countdown
 * reaches zero, Update sets getMonthCount back to 0 and reruns init with the card stored by the
 * last init, so init must run before Update reaches that point.
 */
using UnityEngine;
using System;
using GameNotification;

public class InitMonthCardReward : MonoBehaviour
{
	public GameObject rewardObj;
	public GameObject rewardNextObj;
	public UILabel nextTime;
	public UILabel leftDays;
	public UILabel everyDays;
	public UILabel getReward;  //领取钻石
	
	private MonthCardData monthGood;

    public UILabel noTimeObj;
    public GameObject yesTimeObj;
    public GameObject tip;
	
	// Use this for initialization
	public void init(MonthCardData goods)
    {
		monthGood = goods;
		// Any other getMonthCount value leaves both reward objects as they were, and only the two
		// lower labels are updated.
		if(Player.Instance.promotionManage.getMonthCount == 0)
		{
			UITool.OpenUI(rewardObj);
			UITool.CloseUI(rewardNextObj);
			string s=Localization.instance.Get("monthcardrewardget");
			getReward.text = string.Format(s,goods.goldEveryDay.ToString());
            UITool.OpenUI(tip);
		}
		else if(Player.Instance.promotionManage.getMonthCount == 1)
		{
			UITool.OpenUI(rewardNextObj);
			UITool.CloseUI(rewardObj);
            // isReturnTime decides whether a live countdown is shown; when it is false, the fixed
            // "monthcardrewardnotime" text takes its place.
            if (Player.Instance.promotionManage.isReturnTime)
            {
                UITool.OpenUI(yesTimeObj.gameObject);
                UITool.CloseUI(noTimeObj.gameObject);
                // Remaining seconds are truncated to int: nextTimeSec 100.7 with realtime 40.2
                // gives 60.
                nextTime.text = SecondToTime((int)(Player.Instance.promotionManage.nextTimeSec - Time.realtimeSinceStartup));
            }
            else
            {
                UITool.OpenUI(noTimeObj.gameObject);
                UITool.CloseUI(yesTimeObj);
                noTimeObj.text = Localization.instance.Get("monthcardrewardnotime");
            }
            UITool.CloseUI(tip);
		}
		string s1=Localization.instance.Get("monthcardrewardleft");
		leftDays.text = string.Format(s1,Player.Instance.promotionManage.leftDays.ToString());
		string s2=Localization.instance.Get("monthcardrewardeveryday");
		everyDays.text = string.Format(s2,goods.goldEveryDay.ToString());
	}
	
	void Update()
	{
		// Runs every frame, even in the claim layout where nextTime is hidden; a past nextTimeSec
		// gives a negative ss, which SecondToTime shows as zero.
		int ss = (int)(Player.Instance.promotionManage.nextTimeSec - Time.realtimeSinceStartup);;
		nextTime.text = SecondToTime(ss);
		if(ss <= 0)
		{
			Player.Instance.promotionManage.getMonthCount = 0;
			init(monthGood);
		}
	}
	
	/// <summary>
	/// Negative input is clamped to 0. Hours come from TotalHours, so they do not wrap at 24: 90061
	/// seconds gives 25 hours, 1 minute, 1 second, each number followed by its localized unit.
	/// </summary>
	private string  SecondToTime(int  seconds)  
	{
        if (seconds <= 0 ) { seconds = 0; }
		TimeSpan   ts  =  new  TimeSpan(0,0,seconds);
		string str = (int)ts.TotalHours+Localization.instance.Get("hour")+
						ts.Minutes+Localization.instance.Get("minute")+
						ts.Seconds+Localization.instance.Get("second");
		
		return    str;   

	}

    private void initBj()
    {

    }
}
