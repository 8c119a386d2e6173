/*
 * Builds a scrolling list of achievement records from the player's achievement data, one prefab
 * instance per entry, then scrolls to the first completed one. Start calls init, which
 * instantiates the records into a grid, and initRecordData later refreshes them by index against
 * the same list. While the scroll tween runs, LateUpdate keeps the panel's clip region in step
 * with its position. Every frame it also shows the name of the current title achievement.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AchieveUI : MonoBehaviour {

	public UIPanel dragPanel;
	public static string titleAchieve = string.Empty;
	public GameObject gridObject;
	public GameObject tweenObject;
	
	private List<GameObject> recordList = new List<GameObject>();
	
	private Player player;
	private AchieveGame achieveGame;
	
	private List<Achieve> list;
	
	private UIGrid grid;
	private TweenScale[] tween;
	
	private GameObject myHome;
	public GameObject getCupNameUI;
	public UILabel getCupNameLabel;
	private float y;
	public UILabel nowCupName;
	
	void Awake() {
		// Caches the starting clip centre so initDragPanel can restore it after scrolling has
		// shifted the clip.
		y = dragPanel.clipRange.y;
	}

	// Use this for initialization
	void Start () {
		init();
		
		myHome = GameObject.Find("homeMain2D");
	}
	
	public void init() {
		player = Player.Instance;
		achieveGame = player.achieveGame;
		list = achieveGame.getList();
		
		initAchieveRecord();
		
		initBj();
	}
	
	public void initDragPanel() {
		// check add BackEvent.
		CloseManager.BackEvent backevent = new CloseManager.BackEvent(cancelClickBackKey);
		// Registers the back-key handler, so closing by back key also reopens home and closes this
		// UI.
		CloseManager.PushEvent(backevent);
		
		// Resets the panel's position and the clip's x to zero, keeping the cached y and the
		// current size.
		dragPanel.transform.localPosition = Vector3.zero;
		Vector4 clipRange = dragPanel.clipRange;
		// adjust clip region
		dragPanel.clipRange = new Vector4(0, y, clipRange.z, clipRange.w);
	}
	
	public void initAchieveRecord() {
		Object obj = Resources.Load("UI/prefab/home/AchieveRecord", typeof(GameObject));
		GameObject prefab = obj as GameObject;
		for(int i = 0; i < list.Count; i++) {
			GameObject go = NGUITools.AddChild(gridObject, prefab);
			go.name = i.ToString();
			go.SendMessage("initUI", list[i]);
			recordList.Add(go);
		}
		if(grid == null) {
			grid = gridObject.GetComponent<UIGrid>();
		}
		grid.repositionNow = true;
		
		ShowCompleted();
	}
	
	public void initRecordData() {
		for(int i = 0; i < recordList.Count; i++) {
			// Matches records to entries by index, so list needs at least as many entries as
			// recordList.
			recordList[i].SendMessage("initUI", list[i]);
		}		
	}
	
	public void cancelClick() {
		cancelClickBackKey();
		CloseManager.DoTuchClose();
	}
	
	public void cancelClickBackKey() {
		if(myHome != null) {
			myHome.SendMessage("openHome");
		}
		UITool.CloseUI(this.gameObject);	
	}
	
	public void cancelEnd() {
		
	}
	
	// 滚动到完成的成就处
	public void ShowCompleted() {
		for(int i = 0; i < recordList.Count; i++) {
			if(recordList[i].GetComponent<AchieveRecord>().GetIsComplete()) {
				// Each row is taken as 130 units high, so a first completed entry at index 3 moves
				// the parent to y = 390.
				float moveHeight = i * 130;
				isChanging = true;
				iTween.MoveTo(grid.transform.parent.gameObject, iTween.Hash("position", new Vector3(0f, moveHeight, 0f), 
					"easetype", iTween.EaseType.easeOutQuad, "time", 0.8f, "islocal", true,
					"oncomplete", "ChangingComplete", "oncompletetarget", gameObject));
				break;
			}
		}
	}
	
	IEnumerator ChangingComplete() {
		// Waits one frame before clearing the flag, so LateUpdate adjusts the clip once more at
		// the final position.
		yield return 1;
		isChanging = false;
	}
	
	private bool isChanging = false;
	
	void LateUpdate() {
		if(isChanging) {
			// The clip centre follows the parent's position: at y = 390 it becomes -420, keeping
			// the visible window over the scrolled rows.
			grid.transform.parent.gameObject.GetComponent<UIPanel>().clipRange = new Vector4(0f, -(grid.transform.parent.localPosition.y+30f), 900f, 500f);
		}
		NowCupName();
	}
	
	private void initBj() {
	}	
	
	//显示成就名
	public void ShowGetCupName(Achieve achieve) {
		// The level is 1-based and is shifted to compare against the Achieve.Level values.
		int iLevel = achieve.level - 1;
		string CupnameTxt;
		switch (iLevel)
		{
		case (int)Achieve.Level.Great:
			CupnameTxt = Localization.instance.Get("cupnamegreat") +" "+ achieve.nameStr;
			break;
		case (int)Achieve.Level.Legend:
			CupnameTxt = Localization.instance.Get("cupnamelegend") +" "+ achieve.nameStr;
			break;
		default:
			CupnameTxt = achieve.nameStr;
			break;
		}
		TipsLogic.getTipsLogic().addTips1(string.Format(Localization.Localize("achieveNamed"), CupnameTxt));
	}
	
	//当前成就
	public void NowCupName() {
		if(titleAchieve != string.Empty) {
			try{
				// Only the text before the first dash is parsed as the id. A parse failure is
				// swallowed and leaves the label unchanged.
				string[] tStr = titleAchieve.Split('-');
				int idd = int.Parse(tStr[0]);
				
				foreach(Achieve achieve in Player.Instance.achieveGame.achieveMap.Values)
				{
					if (idd == achieve.id) {
						nowCupName.text = Player.Instance.achieveGame.GetAchieveCupStr(achieve);
					}
				}
			}catch(System.Exception) {
			}
		}
		else {
			nowCupName.text = Localization.instance.Get("null");
		}
	}
}
