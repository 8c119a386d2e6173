/*
 * Shows one notice in detail and handles claiming its attached reward. init fills the text,
 * replaces "<a>" with a remaining-minutes string for type 5 notices, and switches to the reward
 * layout for type 6. giveClick sends the claim and opens waitObject. Update then polls the public
 * static sendMessageOk flag and, once it is true, removes the notice from NoticeUI and
 * NoticeManage, closes the panel and shows a tip.
 */
using UnityEngine;

public class NoticeContUI : MonoBehaviour {

	public UILabel title;
	public UILabel cont;
	public GameObject bjObject;
	public GameObject noticUI;
	public GameObject noticObject;
	public GameObject giveButton;
	
	public GameObject waitObject;
	
	public static bool sendMessageOk = false;
	
	private long id;
	
	private float endTime;
	
	public GameObject contwz;
	public GameObject contwz6;
	public GameObject reward;
	public UILabel cont6;
	
	void Update()
	{
		if(NGUITools.GetActive (waitObject))
		{
			
			if(sendMessageOk)
			{
				Home.isUpRmb = true;
				UITool.CloseUI(waitObject);
				sendMessageOk = false;
				
				noticObject.GetComponent<NoticeUI>().destroyNotice(id);
				Player.Instance.noticeManage.deleteNotice(id);
				contCloseBackKey();
				CloseManager.DoTuchClose();
				
				TipsLogic tips = TipsLogic.getTipsLogic();
                if (tips != null)
                {
                    tips.addTips1(Localization.instance.Get("giftui2"));
                }
				
			}
			else if(!BeelzebubRpcClient.getIsNet())
			{
				if(Time.time >= endTime)
				{
					sendMessageOk = true;
				}
			}
		}
	}
	
	public void init(Notice notice)
	{
		UITool.OpenUI(contwz);
		UITool.CloseUI(contwz6);
		UITool.CloseUI(reward);
		id = notice.id;
		title.text = notice.title;
		string s = notice.cont;
		if(notice.type == 5)
		{
			// Remaining time is clamped to at least 60 seconds and then cut to whole minutes: 150
			// seconds gives 2, and 20 seconds gives 1.
			int ss = (int)(notice.noServerTime - Time.realtimeSinceStartup);
			if(ss<60)
			{
				ss = 60;
			}
			string time = UITool.TimeToStringMinute(ss/60, 0);
			s = notice.cont.Replace("<a>", time);
		}
		cont.text = s;
		bjObject.GetComponent<AnimUILogic>().start();
		// Registers contCloseBackKey with CloseManager so the back key closes this panel.
		CloseManager.BackEvent back = new CloseManager.BackEvent(contCloseBackKey);
		CloseManager.PushEvent(back);
		if(notice.rawardCont != null && notice.rawardCont.Length > 0)
		{
			UITool.OpenUI(giveButton);
		}
		else{
			UITool.CloseUI(giveButton);
		}
		// Type 6 overrides the earlier choices: the text moves to cont6, the reward list opens,
		// and the give button is shown even without rawardCont.
		if(notice.type == 6)
		{
			UITool.CloseUI(contwz);
			UITool.OpenUI(contwz6);
			UITool.OpenUI(reward);
			UITool.OpenUI(giveButton);
			cont6.text = s;
			reward.GetComponent<NoticeRewardUI>().init(notice);
		}
	}
	
	public void contClose()
	{
		contCloseBackKey();
		CloseManager.DoTuchClose();
	}
	
	public void contCloseBackKey()
	{
		UITool.OpenUI(noticUI);
		UITool.CloseUI(gameObject);
		noticObject.SendMessage("reInitRecord");
	}
	
	public void giveClick(){
		DownloadMessage.INSTANCE.SendNoticeGive(id);
		UITool.OpenUI(waitObject);
		// Resetting the flag means a true left over from an earlier claim cannot finish this one;
		// endTime is only read by the offline branch of Update.
		sendMessageOk = false;
		endTime = Time.time+2.0f;
	}
}
