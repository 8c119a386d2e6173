using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The daily jobs panel of home (UI/prefab/home/DailyJobUI). HomeLogic.openMission opens it and
/// sends init; one row (UI/prefab/home/JobRecord) is made per job, showing its text, progress and
/// reward, with a get button while the job is done and its reward not yet taken. Taking it shows
/// the reward view of home and gives the reward (Job.giveJobRmb, which tells the server).
/// </summary>
public class DailyJobUI : MonoBehaviour {

	public GameObject gridObject;
	private List<GameObject> recordList = new List<GameObject>();
	private List<Job> list;
	private GameObject myHome;

	void Start() {
		myHome = GameObject.Find("homeMain2D");
	}

	public void init() {
		list = Player.Instance.jobManage.getJobList();
		for (int i = 0; i < recordList.Count; i++) {
			Destroy(recordList[i]);
		}
		recordList.Clear();
		GameObject prefab = UITool.LoadPrefab("UI/prefab/home/JobRecord");
		for (int i = 0; i < list.Count; i++) {
			GameObject go = NGUITools.AddChild(gridObject, prefab);
			go.name = i.ToString();
			UIEventListener.Get(go.transform.Find("getButton").gameObject).onClick = getRewardClick;
			recordList.Add(go);
		}
		UIGrid grid = gridObject.GetComponent<UIGrid>();
		if (grid != null) {
			grid.repositionNow = true;
		}
		ShowCompleted();
		CloseManager.BackEvent backEvent = new CloseManager.BackEvent(cancelClickBackKey);
		CloseManager.PushEvent(backEvent);
	}

	/// <summary>
	/// Brings every row up to date with its job, e.g. after the reward view has closed.
	/// </summary>
	public void ShowCompleted() {
		for (int i = 0; i < recordList.Count; i++) {
			Job job = list[i];
			Transform t = recordList[i].transform;
			t.Find("cont").GetComponent<UILabel>().text = Localization.instance.Get(job.cont);
			t.Find("value").GetComponent<UILabel>().text = job.value + "/" + job.getComplteValue();
			t.Find("reward").GetComponent<UILabel>().text = "X" + job.reward[1];
			if (job.state == 1) {
				UITool.OpenUI(t.Find("getButton").gameObject);
			} else {
				UITool.CloseUI(t.Find("getButton").gameObject);
			}
		}
	}

	/// <summary>
	/// The row's name is its job's place in the list.
	/// </summary>
	public void getRewardClick(GameObject button) {
		Job job = list[int.Parse(button.transform.parent.name)];
		if (job.state != 1) {
			return;
		}
		if (myHome != null) {
			myHome.SendMessage("openGetRmbUI", job);
		}
		job.giveJobRmb();
		ShowCompleted();
	}

	public void cancelClick() {
		cancelClickBackKey();
		CloseManager.DoTuchClose();
	}

	public void cancelClickBackKey() {
		if (myHome != null) {
			myHome.SendMessage("openHome");
		}
		UITool.CloseUI(gameObject);
	}
}
