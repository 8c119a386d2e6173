/*
 * One row of the invitation list, showing a "new" marker while its invitation is unread. clickRead
 * marks the invitation read locally before asking the list to open its detail, so the later
 * initNew call from reInitRecord hides the marker.
 */
using UnityEngine;

public class InvRecord : MonoBehaviour
{
	public GameObject newObject;
	public GameObject noticeObject;
	public UILabel titleLabel;
	public UISprite titleSprite;
	
	private UnionInv inv;
	private long id;
	
	void Start()
	{
		
	}
	public void init(UnionInv myinv)
	{
		inv = myinv;
		id = myinv.unionId;
		if(myinv.isRead == 1)
		{
			UITool.CloseUI(newObject);
		}
		titleLabel.text = Localization.instance.Get("guildtips22");
		if(inv.isRead == 1)
		{
			UITool.CloseUI(newObject);
		}
		else{
			UITool.OpenUI(newObject);
		}
		
	}
	public void initNew()
	{
		if(inv.isRead == 1)
		{
			UITool.CloseUI(newObject);
		}
		else{
			UITool.OpenUI(newObject);
		}
	}
	public void clickRead()
	{
		inv.isRead = 1;
		noticeObject.SendMessage("openContObject", inv);
	}
}
