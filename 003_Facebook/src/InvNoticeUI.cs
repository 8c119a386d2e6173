/*
 * Lists the player's guild invitations. init destroys the previous rows, clones noticeRecord under
 * the grid once per entry of Player.Instance.myunion.invList, and keys each row by unionId in
 * notifyRecordList. Rows call back into openContObject, and the detail panel calls reInitRecord on
 * close and destroyNotice on delete. All of them rely on this dictionary as their shared state.
 */
using UnityEngine;
using System.Collections.Generic;

public class InvNoticeUI : MonoBehaviour {
	public GameObject contObject;
	public GameObject tweenObject;
	public GameObject gridObject;
	public GameObject noticeRecord;
	public GameObject bj;
	private GameObject myHome;
	
	public GameObject noNoticeLabel;
	
	public WorldGuildManage world;
	
	
	private Dictionary<long, GameObject> notifyRecordList = new Dictionary<long, GameObject>();
	

	// Use this for initialization
	void Start () {
	
		
	}
	
	public void init(){
		
		List<UnionInv> list = Player.Instance.myunion.invList;
		
		foreach(GameObject obj in notifyRecordList.Values)
		{
			Destroy(obj);
		}
		notifyRecordList.Clear();
		// Dictionary.Add throws on a repeated unionId, so a second invitation from the same union
		// stops the loop there.
		for (int inInv = 0; inInv < list.Count; inInv++)
		{
			GameObject temp = NGUITools.AddChild(gridObject, noticeRecord);
			UITool.OpenUI(temp);
			temp.name = inInv.ToString ();
			temp.SendMessage("init", list[inInv]);
			notifyRecordList.Add(list[inInv].unionId,temp);
		}
		bj.GetComponent<AnimUILogic>().start();
		// Setting repositionNow makes the UIGrid lay out its children again; destroyNotice does
		// the same so the gap left by a removed row closes.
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
	}
	public void reInitRecord(){
		foreach(GameObject obj in notifyRecordList.Values)
		{
			obj.GetComponent<InvRecord>().initNew();
		}
		
		// When every row has been deleted, the list closes itself, and close also refreshes the
		// guild screen's invitation hint.
		if(notifyRecordList == null || notifyRecordList.Count == 0)
		{
			UITool.CloseUI(noNoticeLabel);
			close();
		}
	}
	
	/// <summary>
	/// A row must exist for id, or the indexer throws; the invitation is removed from the player's
	/// data before its row is destroyed.
	/// </summary>
	public void destroyNotice(long id, UnionInv uv)
	{
		Player.Instance.myunion.delInv(uv) ;
		UITool.CloseUI(notifyRecordList[id]);
		Destroy(notifyRecordList[id]);
		notifyRecordList.Remove(id);
		UIGrid table = gridObject.GetComponent<UIGrid>();
		if (table != null)
		{
			table.repositionNow = true;
		}
	}
	public void close()
	{
        world.initInvLogTishi();
		closeBackKey();
	}
	public void closeBackKey()
	{
		UITool.CloseUI(gameObject);
		bj.GetComponent<AnimUILogic>().close();
	}
	public void openContObject(UnionInv inv)
	{
		UITool.OpenUI(contObject);
		contObject.SendMessage("init", inv);
		// Opening a detail reports the invitation as read to the server.
		UnionMessage.INSTANCE.sendInvRead(inv.unionId);
	}
}
