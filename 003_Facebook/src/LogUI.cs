/*
 * Shows the player's battle log in three tabs: defense (select 0), attack (1) and hired-by-friends
 * (2). Each list comes from Player.Instance.logManage. initLogRecord builds one prefab row per
 * record under the grid and hands the record to it through SendMessage("init"). Each tab handler
 * destroys the current rows and rebuilds them from its own list. The static isSendMessage flag is
 * shared with the rows' revenge button, and Start resets it each time the window opens.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 2012-08-14
/// 敌方记录ui
/// </summary>
public class LogUI : MonoBehaviour {
	/// <summary>
	/// RecordUI.attackClick sets this to true after sending a revenge request, which blocks further
	/// requests; Start clears it so a newly opened log allows one again.
	/// </summary>
	public static bool isSendMessage = false;
	/// <summary>
	/// Holds the rows made by initLogRecord so the tab handlers can close and destroy them before a
	/// rebuild.
	/// </summary>
	public List<GameObject> recordList = new List<GameObject>();//单个记录list
	public UIPanel dragPanel;
	public GameObject tweenObject;
	public GameObject contLogObject;
	public GameObject gridObject;

	/// <summary>
	/// menuList and spriteList are indexed in parallel by select, so spriteList needs at least as
	/// many entries as menuList.
	/// </summary>
	public List<UILabel> menuList;
	public List<UISprite> spriteList;

	private UIGrid grid;
	private UIPanel panel;
	
	Color activitColor = Color.white;//文字激活颜色
	Color noColor = new Color(195f/255f, 219f/255f, 251f/255f);
	Color activitBjColor = new Color(81f/255f, 129f/255f, 209f/255f);//背景激活颜色
	Color noBjColor = new Color(52f/255f, 85f/255f, 138f/255f);

	/// <summary>
	/// Starts at 0, so Start shows defList and defClick does nothing until another tab has been
	/// chosen.
	/// </summary>
	private int select;

	LogRecordManage log;
	
	/// <summary>
	/// Captured once in Start and restored on every tab switch, which scrolls the list back to its
	/// starting view.
	/// </summary>
	Vector4 myClipRange;

	
	TweenScale[] tween;//选中时放大

	GameObject myHome;

	
	/// <summary>
	/// Read in Awake, before any scrolling, so initDragPanel can restore the original vertical clip
	/// offset.
	/// </summary>
	float y;
	void Awake(){
		y = dragPanel.clipRange.y;
	}
	void Start () {
		// The first build runs before panel is fetched; initLogRecord does not touch panel, so
		// this order works.
		log = Player.Instance.logManage;
		initLogRecord(log.defList);

		panel = contLogObject.GetComponent<UIPanel>();
		myClipRange = panel.clipRange;

		isSendMessage = false;
		
		UITool.closeNetConnect();
		
		// May be null; cancelClickBackKey checks it before use.
		myHome = GameObject.Find("homeMain2D");
	}
	/// <summary>
	/// 2012-08-14
	/// 初始化记录ui
	/// <param name="list">记录数据list</param>
	/// </summary>
	public void initLogRecord(List<LogRecord> list){
		// The empty notice is hidden first and reopened only if the new list turns out empty.
		UITool.CloseUI(noHaveLog.gameObject);
		// Clear only drops references; the tab handlers destroy the old rows before calling here.
		recordList.Clear();//重新初始化list
		
		GameObject log = Resources.Load("UI/prefab/home/logRecord",typeof(GameObject)) as GameObject;
		for(int i = 0;i<list.Count;i++){
			GameObject record = NGUITools.AddChild(gridObject,log);
			record.name = i.ToString();
			// Each row is named by its index ("0", "1", ...) and receives its LogRecord through
			// the "init" message, which RecordUI.init handles.
			record.SendMessage("init",list[i]);
			recordList.Add(record);
		}
		if(grid == null){
			grid = gridObject.GetComponent<UIGrid>();
		}
		// Asks UIGrid to lay out the freshly added children on its next update.
		grid.repositionNow = true;
		changeMenuLabel();

		ChangeLabels();

		//暂无记录信息显示
		if(list.Count == 0){
			UITool.OpenUI(noHaveLog.gameObject);
			// Tabs 0 and 1 share the pvp empty text, and tab 2 uses the rent text.
			switch (select)
			{ 
			case 0:
			case 1:
				noHaveLog.text = Localization.instance.Get("lognohavepvp");
				break;
			case 2:
				noHaveLog.text = Localization.instance.Get("lognohaverent");
				break;
			default:
				break;
			}
		}
	}
	/// <summary>
	/// 2012-08-14
	/// 初始化拖动panel
	/// </summary>
	public void initDragPanel(){
		// Resets x to 0 and keeps the clip size; for example, clip (35, 80, 480, 320) with a
		// cached y of 0 becomes (0, 0, 480, 320).
		dragPanel.gameObject.transform.localPosition = Vector3.zero;
		Vector4 dragClip = dragPanel.clipRange;
		dragPanel.clipRange = new Vector4(0,y,dragClip.z,dragClip.w);
		
		initTips();

		// Registers cancelClickBackKey with CloseManager, so the back key closes this window the
		// same way as the cancel button, minus DoTuchClose.
		CloseManager.BackEvent back = new CloseManager.BackEvent(cancelClickBackKey);
		CloseManager.PushEvent(back);
	}

	public UILabel labelLeft;
	public UILabel labelRight;

	//暂无记录信息显示
	public UILabel noHaveLog;

	public GameObject defTip;//防守记录的tip
	
	/// <summary>
	/// 2012-08-14
	/// 防守记录按钮
	/// </summary>
	public void defClick(){
		// Clicking the active tab is ignored, so its rows are not rebuilt.
		if(select!=0){
			select = 0;
			changeMenuLabel();	
			contLogObject.transform.localPosition = Vector3.zero;
			panel.clipRange = myClipRange;
			
			for(int i = 0;i<recordList.Count;i++){
				UITool.CloseUI(recordList[i]);
				Destroy(recordList[i]);
			}
			initLogRecord(log.defList);
		}
	}
	/// <summary>
	/// 2012-08-14
	/// 攻击记录按钮
	/// </summary>
	public void atkClick(){
		if(select!=1){
			select = 1;
			changeMenuLabel();	
			contLogObject.transform.localPosition = Vector3.zero;
			panel.clipRange = myClipRange;

			for(int i = 0;i<recordList.Count;i++){
				UITool.CloseUI(recordList[i]);
				Destroy(recordList[i]);
			}
			grid.repositionNow = true;
			initLogRecord(log.atkList);
		}
	}
	/// <summary>
	/// 2012-08-14
	/// 被友军雇佣的按钮
	/// </summary>
	public void letClick(){
		if(select!=2){
			select = 2;
			changeMenuLabel();	
			contLogObject.transform.localPosition = Vector3.zero;
			panel.clipRange = myClipRange;

			for(int i = 0;i<recordList.Count;i++){
				UITool.CloseUI(recordList[i]);
				Destroy(recordList[i]);
			}
			initLogRecord(log.letList);

		}
	}
	/// <summary>
	/// 2012-08-14
	/// 对选中的按钮修改其样式 改变文字和背景颜色
	/// </summary>
	void changeMenuLabel(){
		// Only the index equal to select gets white text and the brighter blue background; every
		// other entry gets the muted colors.
		for(int i = 0;i<menuList.Count;i++){
			if(i == select){//选中
				menuList[i].color = activitColor;
				spriteList[i].color = activitBjColor;
			}else{//未选中
				menuList[i].color = noColor;
				spriteList[i].color = noBjColor;
			}
		}
	}
	/// <summary>
	/// 2012-08-14
	/// 取消按钮
	/// </summary>
	public void cancelClick(){
		// The back-key path calls cancelClickBackKey alone; the cancel button adds DoTuchClose
		// after it.
		cancelClickBackKey();
		CloseManager.DoTuchClose();
	}
	public void cancelClickBackKey(){
		Player.Instance.tempRecodId = -1;//发送战斗中心跳的background信息保存复仇id为-1
		
		// Reopens the home screen before closing this window and clearing the notify state.
		if(myHome != null){
			myHome.SendMessage("openHome");
		}
		
		UITool.CloseUI(gameObject);

		Player.Instance.isShowNotify = 0;
	}
	public void end(){

	}
	/// <summary>
	/// 2012-08-14
	/// 初始化tips显示
	/// </summary>
	void initTips(){
		// The tip is shown only once, because the flag is cleared right after the first showing.
		if(Player.Instance.tipsState.isNewDefLog){//是否显示tips
			UITool.OpenUI(defTip);
			Player.Instance.tipsState.isNewDefLog = false;
		}else{
			UITool.CloseUI(defTip);
		}

	}
	
	void ChangeLabels()
	{
		// The defense and attack tabs use the same column headings; the hire tab shows a friends
		// heading and leaves the right heading empty.
		switch (select)
		{
			case 0:
				labelLeft.text = Localization.instance.Get("logopponent");
				labelRight.text = Localization.instance.Get("logresult");
				break;
			case 1:
				labelLeft.text = Localization.instance.Get("logopponent");
				labelRight.text = Localization.instance.Get("logresult");
				break;
			case 2:
				labelLeft.text = Localization.instance.Get("logfriends");
				labelRight.text = string.Empty;
				break;
			default:
				break;
		}
	}
}
