/*
 * Per-call state machine for a timed event; only type 1 (notice events) has any logic. State 0
 * requests notices unless the id is already known, state 1 waits for the id to appear, state 2
 * shows a tip, and state 3 is final. NoticReward is a plain holder that Notice fills with reward
 * amounts and paired berg lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class HeartEvent
{
    public int type;//1通知事件
    public long id;
    public int v;//时间
    public int state;
    public string cont;
    
    public HeartEvent()
    {
    
    }
    public void startLogic()
    {
        if (type == 1)
        {
            if (state == 0)
            {
                if (Player.Instance.noticeManage.isIdToNotice(this.id))
                {
                    state = 2;
                }
                else
                {
                    DownloadMessage.INSTANCE.SendDownLoadNotice();
                    state = 1;
                }
            }
            else if (state == 1)
            {
                if (Player.Instance.noticeManage.isIdToNotice(this.id))
                {
                    state = 2;
                }
            }
            else if (state == 2)
            {
				// Only notices of type 5 produce a tip; any other type finishes the event straight
				// away.
				if(Player.Instance.noticeManage.noticeMap[id].type!=5)
				{
					state=3;
					return;
				}
				TishiEventLogic tiEnLogic=TishiEventLogic.getTishiEventLogic();
				
				// If the tip logic is missing or a label is open, state stays 2 and the tip is
				// retried on a later call.
				if(tiEnLogic!=null&&(!tiEnLogic.isopenLabel()))
				{
					if(Player.Instance.noticeManage.noticeMap[id].type==5)
					{
						// When v is above 15 the tip is dropped; otherwise v is formatted as
						// minutes into the <a> placeholder of the stop-server text.
						if(v>15)
						{
							state=3;
							return;
						}
						string servCont=Localization.instance.Get("eventStopServer");
						string tS=UITool.TimeToStringMinute(v,0);
						cont=servCont.Replace("<a>",tS);
	
					}
					tiEnLogic.addEvent(cont);
					state = 3;
				}
            }
        }
    }
}

public class NoticReward
{
    public int rmbNum;
    public int moneyNum;
    public List<Berg> bergList = new List<Berg>();
    public List<int> bergNum = new List<int>();
	public NoticReward()
	{
		
	}
}
