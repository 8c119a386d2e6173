/*
 * Drives a career-task panel with three views: a check page, a reward page and an end page. initUI
 * loads the current task from the player's task manager, builds its reward, and closes the end
 * page. It then opens the check page for type 0; any other type opens the reward page, runs
 * task.giveLogic and sets Home.isUpRmb. initReward fills one count label and one of two sprites,
 * and both pages use it. The task field is set only in initUI, so giveReward, closeCheck and
 * animationLogic rely on an earlier initUI call.
 */
using UnityEngine;

public class TaskUI : MonoBehaviour
{
	public GameObject checkUI;
	public GameObject rewardUI;
	public GameObject endUI;
	public UILabel titleLabel;
	public UILabel contTitlelabel;
	public UILabel contLabel;
	public UISprite getSprite;
	
	public UISprite moodSprite;
	public UISprite bergSprite;
	public UILabel numLabel;
	public UILabel contLabelReward;
	public UISprite moodSpriteReward;
	public UISprite bergSpriteReward;
	public UILabel numLabelReward;
	public GameObject newCheck;
	public GameObject contMenu;
	public UISprite menuS;
	private CareerTask task;
	private TaskReward reward;

	/// <summary>
	/// Width of the help-menu label plus 30, used as the x offset that puts menuS just after the
	/// label text.
	/// </summary>
	private int w;

	/// <summary>
	/// Content label positions: v when there is no help menu, v1 forty units lower when the
	/// help-menu row is shown.
	/// </summary>
	Vector3 v=new Vector3(-300,-50,0);
	Vector3 v1=new Vector3(-300,-90,0);

	// Use this for initialization
	void Start ()
	{
		
	}
	
	public void initUI (int type)
	{
		task = Player.Instance.taskManage.getCurrentMap ();
		// The reward is rebuilt on every initUI call, before giveLogic runs, so the reward page
		// shows these values.
		reward = task.initReWard ();
		if (type == 0) {
			UITool.OpenUI (checkUI);
			UITool.CloseUI (rewardUI);
			initCheckTask ();
		} else {
			UITool.CloseUI (checkUI);
			UITool.OpenUI (rewardUI);
			initRewarTask ();
			task.giveLogic ();
			initNewCheck ();
			Home.isUpRmb=true;
		}
		UITool.CloseUI (endUI);
	}
	// 第一页数据显示
	public void initCheckTask ()
	{
		titleLabel.text = Localization.instance.Get ("careerTask0") + task.indexShow;
		contLabel.text = Localization.instance.Get ("careerTask_info" + task.id);
		if(task.helpMenu==null){
			contLabel.gameObject.transform.localPosition=v;
			UITool.CloseUI(contMenu);
		}
		else{
			contLabel.gameObject.transform.localPosition=v1;
			UITool.OpenUI(contMenu);
			UILabel label=contMenu.GetComponent<UILabel>();
			label.text=Localization.instance.Get("careerTaskBotton");
			w=label.width+30;
			menuS.gameObject.transform.localPosition=new Vector3(w,-5,0);
			menuS.spriteName=task.helpMenu;
		}
		// A state of 2 or more gets the careerTask4 title in green with sprite constant13, while
		// lower states get careerTask3 in white; giveReward only accepts a state of exactly 2.
		if (task.state >= 2) {
			contTitlelabel.text = Localization.instance.Get ("careerTask4") + " " + Localization.instance.Get ("careerTask_title" + task.id);
			contTitlelabel.color = new Color (0f, 1f, 0.4f);
			getSprite.spriteName = "constant13";
			getSprite.width = 150;
			getSprite.height = 65;
		} else {
			contTitlelabel.text = Localization.instance.Get ("careerTask3") + " " + Localization.instance.Get ("careerTask_title" + task.id);
			contTitlelabel.color = Color.white;
			getSprite.spriteName = "constant15";
			getSprite.width = 160;
			getSprite.height = 60;
		}
		initReward (numLabel, moodSprite, bergSprite);
	}
	//初始化奖励
	public void initReward (UILabel rewardNum, UISprite rewardSprite1, UISprite rewardSprite2)
	{
		// There are two independent chains: rmb, money or exp first, then mood, colour, part or
		// berg. A hit in the second chain overwrites the first, so rmbNum 5 with moodNum 3 ends as
		// samename1 "x3". If no case matches, the widgets keep their previous contents.
		if (reward.rmbNum > 0) {
			UITool.OpenUI (rewardSprite1.gameObject);
			UITool.CloseUI (rewardSprite2.gameObject);
			rewardSprite1.spriteName = "rmb";
			rewardNum.text = "x" + reward.rmbNum;
			rewardSprite1.width = 50;
			rewardSprite1.height = 45;
		} else if (reward.moneyNum > 0) {
			UITool.OpenUI (rewardSprite1.gameObject);
			UITool.CloseUI (rewardSprite2.gameObject);
			rewardSprite1.spriteName = "money";
			rewardNum.text = "x" + reward.moneyNum;
			rewardSprite1.width = 50;
			rewardSprite1.height = 52;
		} else if (reward.expNum > 0) {
			UITool.OpenUI (rewardSprite1.gameObject);
			UITool.CloseUI (rewardSprite2.gameObject);
			rewardSprite1.spriteName = "expcube";
			rewardNum.text = "x" + reward.expNum;
			rewardSprite1.width = 60;
			rewardSprite1.height = 64;
		}
		if (reward.moodNum > 0) {
			UITool.OpenUI (rewardSprite1.gameObject);
			UITool.CloseUI (rewardSprite2.gameObject);
			rewardSprite1.spriteName = "samename1";
			rewardNum.text = "x" + reward.moodNum;
			rewardSprite1.width = 60;
			rewardSprite1.height = 58;
		} else if (reward.colorNum > 0) {
			UITool.OpenUI (rewardSprite1.gameObject);
			UITool.CloseUI (rewardSprite2.gameObject);
			rewardNum.text = "x" + reward.colorNum;
			rewardSprite1.spriteName = "sameColor";
			rewardSprite1.width = 30;
			rewardSprite1.height = 60;
		} else if (reward.samePartstr != null) {
			UITool.OpenUI (rewardSprite1.gameObject);
			UITool.CloseUI (rewardSprite2.gameObject);
			// Index 1 is a zero-based part index and index 2 is the count, so "p_0_4" shows
			// samePart1 with "x4".
			string[] str = reward.samePartstr.Split ('_');
			rewardNum.text = "x" + str [2];
			rewardSprite1.spriteName = "samePart" + (int.Parse (str [1]) + 1);
			rewardSprite1.width = 60;
			rewardSprite1.height = 60;
		} else if (reward.bergstr != null) {
			UITool.CloseUI (rewardSprite1.gameObject);
			UITool.OpenUI (rewardSprite2.gameObject);
			// Same layout, but index 1 is a berg id whose picture is shown in the second sprite
			// instead of the first.
			string[] str = reward.bergstr.Split ('_');
			rewardNum.text = "x" + str [2];
			Berg berg = Player.Instance.bergGame.getBerg (int.Parse (str [1]));
			rewardSprite2.spriteName = berg.picture;
		}
	}
	//奖励界面
	public void initRewarTask ()
	{
		contLabelReward.text = Localization.instance.Get ("careerTask7") + task.indexShow;
		initReward (numLabelReward, moodSpriteReward, bergSpriteReward);
	}
	//设置 new 标志
	public void initNewCheck ()
	{
		if (Player.Instance.taskManage.isEnd) {
			UITool.CloseUI (newCheck);
		} else {
			UITool.OpenUI (newCheck);
		}
	}
	//关闭界面
	public void closeCheck ()
	{
		// Once every task has ended, the panel stays open on the end page, and closeEndUI then
		// closes it.
		if (!Player.Instance.taskManage.isEnd) {
			UITool.CloseUI (this.gameObject);
			animationLogic ();
		} else {
			UITool.CloseUI (checkUI);
			UITool.CloseUI (rewardUI);
			UITool.OpenUI (endUI);
		}
	}
	//刷新
	public void checkNewEvent ()
	{
		initUI (0);
	}
	//点击领取
	public void giveReward ()
	{
		// After the reward page opens, Home's task menu is refreshed if a myHome object exists;
		// otherwise the careerTask9 tip is shown.
		if (task.state == 2) {
			initUI (1);
			GameObject g = GameObject.Find ("myHome");
			if (g != null) {
				g.GetComponent<Home> ().initTaskMenu ();
			}
		} else {
			TipsLogic.getTipsLogic().addTips1(Localization.instance.Get("careerTask9"));
		}
	}
	//关闭
	public void closeEndUI ()
	{
		UITool.CloseUI (this.gameObject);
		animationLogic ();
	}
	//动画逻辑
	public void animationLogic ()
	{
		// This local shadows the field: this.task is the task shown when the panel opened, and
		// task is the one current now.
		CareerTask task = Player.Instance.taskManage.getCurrentMap ();
		if (!Player.Instance.taskManage.isEnd && task!=null && task.state<2) {
			// A changed id after claiming plays PlayerAn; the same unfinished task plays OpenAn.
			if (this.task.id != task.id) {
				GameObject g = GameObject.Find ("myHome");
				if (g != null) {
					g.GetComponent<Home> ().PlayerAn ();
				}
			} else {
				GameObject g = GameObject.Find ("myHome");
				if (g != null) {
					g.GetComponent<Home> ().OpenAn ();
				}
			}
		} 
	}
}
