/*
 * Lists all notices from Player.Instance.noticeManage, cloning one noticeRecord row per notice and
 * keeping the rows by notice id. Rows send openContObject, and the detail panel calls reInitRecord
 * when it closes and destroyNotice after a claim. closeBackKey returns to the home screen through
 * the homeMain2D object found in Start, and init registers it with CloseManager so the back key
 * closes the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class NoticeUI : MonoBehaviour {
	public GameObject contObject;
	public GameObject tweenObject;
	public GameObject gridObject;
	public GameObject noticeRecord;
	public GameObject bj;
	private NoticeManage noticMange;
	private GameObject myHome;
	
	public GameObject noNoticeLabel;
	
	
	private Dictionary<long, GameObject> notifyRecordList = new Dictionary<long, GameObject>();
	
	// Use this for initialization
	void Start () {
		myHome = GameObject.Find("homeMain2D");
	}
	
	public void init(){
		noticMange = Player.Instance.noticeManage;
		// Old rows are destroyed before rebuilding so repeated init calls do not stack rows; a
		// repeated notice id would make Dictionary.Add throw.
		foreach(GameObject obj in notifyRecordList.Values)
		{
			Destroy(obj);
		}
		notifyRecordList.Clear();
		for (int inInv = 0; inInv < noticMange.noticeList.Count; inInv++)
		{
			GameObject temp = NGUITools.AddChild(gridObject, noticeRecord);
			UITool.OpenUI(temp);
			temp.name = inInv.ToString ();
			temp.SendMessage("init", noticMange.noticeList[inInv]);
			notifyRecordList.Add(noticMange.noticeList[inInv].id,temp);
		}
		bj.GetComponent<AnimUILogic>().start();
		UIGrid table = gridObject.GetComponent<UIGrid>();
		if (table != null)
		{
			table.repositionNow = true;
		}
		if(notifyRecordList == null || notifyRecordList.Count == 0)
		{
			UITool.OpenUI(noNoticeLabel);
		}
		else{
			UITool.CloseUI(noNoticeLabel);
		}
		CloseManager.BackEvent back = new CloseManager.BackEvent(closeBackKey);
		CloseManager.PushEvent(back);
	}
	public void reInitRecord(){
		foreach(GameObject obj in notifyRecordList.Values)
		{
			obj.SendMessage("initNew");
		}
		
		// When all rows are gone the list closes itself, which also runs CloseManager.DoTuchClose.
		if(notifyRecordList == null || notifyRecordList.Count == 0)
		{
			UITool.CloseUI(noNoticeLabel);
			close();
		}
	}
	
	/// <summary>
	/// Only the row is removed here; the caller removes the notice from NoticeManage itself.
	/// </summary>
	public void destroyNotice(long id)
	{
		UITool.CloseUI(notifyRecordList[id]);
		Destroy(notifyRecordList[id]);
		notifyRecordList.Remove(id);
		UIGrid table = gridObject.GetComponent<UIGrid>();
		if (table != null)
		{
			table.repositionNow = true;
		}
	}
	public void close(){
		closeBackKey();
		CloseManager.DoTuchClose();
	}
	public void closeBackKey()
	{
        // myHome stays null if homeMain2D was not found in Start, which is why both messages are
        // guarded.
        if (myHome != null)
        {
            myHome.SendMessage("openHome");
        }
		UITool.CloseUI(gameObject);
        Player.Instance.isShowNotify = 0;
		bj.GetComponent<AnimUILogic>().close();
        
        if (myHome != null)
            myHome.SendMessage("OpenSecretMillBtn");
	}
	public void openContObject(Notice notice)
	{
		// tweenObject is hidden while the detail panel is shown.
		UITool.CloseUI(tweenObject);
		UITool.OpenUI(contObject);
		contObject.SendMessage("init", notice);
	}
}
