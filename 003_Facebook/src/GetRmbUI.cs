/*
 * Shows a reward popup. init reads a job's reward array and shows either a diamond amount or a row
 * of item icons, and initIll shows diamonds only. clickEnd tweens the panel away and refreshes any
 * open achievement or daily job window so they show the claimed state.
 */
using UnityEngine;

public class GetRmbUI : MonoBehaviour {

	public GameObject cont;
	public UILabel label;
	public UILabel numLabel;
	public GameObject rmb;
	public GameObject berg;
	public UISprite[] bergList;
	public UILabel[] berNumList;

	public void init(Job job)
	{
		cont.transform.localScale=Vector3.one;
		label.text=Localization.instance.Get("getreward");
		// A reward[0] of "1" selects the item layout; any other value is treated as diamonds, with
		// the amount in reward[1].
		if(!job.reward[0].Equals("1"))
		{
			UITool.OpenUI(rmb);
			UITool.CloseUI(berg);

			numLabel.text="X"+job.reward[1];
		}
		else
		{
			UITool.CloseUI(rmb);
			UITool.OpenUI(berg);
			// Items are id/count pairs starting at index 2, and pair i fills slot (i-2)/2. For
			// example, {"1", x, "7", "3"} puts the picture of id 7 with "X3" in slot 0, so
			// bergList must have a slot for every pair.
			for (int i=2; i < job.reward.Length; i+=2) {
				bergList[(i-2)/2].spriteName=Player.Instance.bergGame.dataMap[int.Parse(job.reward[i])].picture;
				berNumList[(i-2)/2].text="X"+job.reward[i+1];
			}
		}


		// The rmb tween is started in both branches, including when rmb was just closed.
		TweenScale tw=rmb.GetComponent<TweenScale>();
		TweenScale.MyStart(tw,-1);

	}

	public  void initIll(int num)//纯钻石，为了疾病的钻石
	{
		cont.transform.localScale=Vector3.one;
		label.text=Localization.instance.Get("getreward");
		UITool.OpenUI(rmb);
		UITool.CloseUI(berg);
		
		numLabel.text="X"+num;

		TweenScale tw=rmb.GetComponent<TweenScale>();
		TweenScale.MyStart(tw,-1);
		
	}

	public void clickEnd()
	{
		TweenScale tw=cont.GetComponent<TweenScale>();
		TweenScale.MyStart(tw,-1);
		GameObject go2=GameObject.Find("Achieve(Clone)");
		GameObject go1=GameObject.Find("DailyJobUI(Clone)");
		// The Find calls return null when those windows are not open, so each refresh is skipped
		// on its own.
		if(go2!=null)
		{
			AchieveUI achieveUI=go2.GetComponent<AchieveUI>();
			achieveUI.ShowCompleted();
		}
		if(go1!=null)
		{
			DailyJobUI dailyJobUI=go1.GetComponent<DailyJobUI>();
			dailyJobUI.ShowCompleted();
		}
	}
	
	public void closeLogic()
	{
		UITool.CloseUI(gameObject);
	}
}
