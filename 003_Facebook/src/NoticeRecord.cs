/*
 * One row of the notice list, showing the title and an icon chosen by type. clickRead marks the
 * notice read in NoticeManage and then routes by type. Types 1 and 2 ask the homeMain2D object to
 * open missions or the log and close the list; every other type opens the detail panel.
 */
using UnityEngine;

public class NoticeRecord : MonoBehaviour {
	public GameObject newObject;
	public GameObject noticeObject;
	public UILabel titleLabel;
	public UISprite titleSprite;
	
	private Notice notice;
	private long id;
	
	

	// Use this for initialization
	void Start () {
		
	}
	
	public void init(Notice mynotice)
	{
		notice = mynotice;
		id = notice.id;
		if(notice.isRead == 1)
		{
			UITool.CloseUI(newObject);
		}
		titleLabel.text = notice.title;
		// Types above 2 use "notice2"; types 1 and 2 use "notice1".
		if(notice.type > 2){
			titleSprite.spriteName = "notice2";
		}
		else{
			titleSprite.spriteName = "notice1";
		}
	}
	public void initNew()
	{
		// initNew only hides the marker and never shows it again.
		if(notice.isRead == 1)
		{
			UITool.CloseUI(newObject);
		}
	}
	public void clickRead()
	{
		Player.Instance.noticeManage.readNotice(id);
		// A notice of type above 2 flagged isReadClose loses its row as soon as it is read, before
		// its detail opens.
		if(notice.type > 2 && notice.isReadClose == 1){
			noticeObject.GetComponent<NoticeUI>().destroyNotice(id);
			
		}
		if(notice.type == 1){
			GameObject home = GameObject.Find("homeMain2D");
			home.SendMessage("openMission");
			UITool.CloseUI(noticeObject);
		}
		else if(notice.type == 2){
			GameObject home = GameObject.Find("homeMain2D");
			home.SendMessage("openLog");
			UITool.CloseUI(noticeObject);
		}
		else{
			noticeObject.SendMessage("openContObject", notice);
		}
	}
}
