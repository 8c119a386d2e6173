/*
 * Shows one guild invitation in detail, filling the "guildtips2" text with the union and inviter
 * names. checkClick opens that guild's view through WorldGuildManage. deletClick removes the
 * invitation's row from InvNoticeUI, closes this panel and tells the server to delete it, all
 * keyed by the union id stored in init.
 */
using UnityEngine;

public class InvCont : MonoBehaviour {

	public UILabel title;
	public UILabel cont;
	public GameObject bjObject;
	public GameObject noticObject;
	
	public GameObject waitObject;
	
	public static bool sendMessageOk = false;
	
	private long id;
	
	private float endTime;
	
	private UnionInv uv;
	
	public WorldGuildManage world;
	
	void Update()
	{
		if(NGUITools.GetActive (waitObject))
		{
			
		}
	}
	
	public void init(UnionInv inv)
	{
		id = inv.unionId;
		uv = inv;
		title.text = Localization.instance.Get("guildtips22");
		// <0> and <1> in the localized text are literal placeholders, replaced with the union name
		// and then the person's name.
		string str = Localization.instance.Get("guildtips2").Replace("<0>", inv.unionName);
		str = str.Replace("<1>", inv.personName);
		cont.text = str;
		bjObject.GetComponent<AnimUILogic>().start();
	}
	
	public void contClose()
	{
		contCloseBackKey();
	}
	
	public void contCloseBackKey()
	{
		UITool.CloseUI(gameObject);
		// Closing asks the list to refresh its "new" marks, since the row clicked to open this
		// invitation set its isRead to 1.
		noticObject.SendMessage("reInitRecord");
	}
	
	public void checkClick()
	{
		world.ViewGuildContInv(id);
	}
		
	public void deletClick(){
		noticObject.GetComponent<InvNoticeUI>().destroyNotice(id, uv);
		contClose();
		UnionMessage.INSTANCE.sendInvDel(id);
	}
}
