/*
 * Shows the union war result panel. Init sets the title from the manager's result, numbers the
 * results and adds one item per result to the grid before showing the panel. StatusClick asks for
 * war status and shows a loading object, which ShowWarStatusLoadOver closes before adding a status
 * list.
 */
using UnityEngine;

public class WarResultList : MonoBehaviour
{
	
	public GameObject itemPrefab;
	public GameObject itemRoot;
	public UILabel title;
	
	public WarStatusList warStatusListPrefab;
	private WarStatusList warStatusList;
	
	private GuildRoot root;
	void Start ()
	{
		// Stays hidden until Init runs.
		gameObject.SetActive (false);
	}
	public void Init (GuildRoot root)
	{
		this.root = root;
		title.text = Localization.Localize ("UnionWar23_" + GameUnionWarManager.instance.resultWin);
		
		ClearItems ();
		WarResultItem item;
		
		int idCnt = 0;
		
		foreach (GameUnionWarManager.Result each in GameUnionWarManager.instance.resultList) {
			idCnt++;
			// Ids run 1..n in list order and are rewritten on each Init.
			each.id = idCnt;
			item = NGUITools.AddChild (itemRoot, itemPrefab).GetComponent<WarResultItem> ();
			item.Init (each);
			item.gameObject.SetActive (true);
		}
		itemRoot.GetComponent<UIGrid> ().repositionNow = true;
		gameObject.SetActive (true);
	}
	
	public void ClearItems ()
	{
		foreach (Transform child in itemRoot.GetComponentsInChildren<Transform>()) {
			// GetComponentsInChildren also returns the root's own transform, so it is skipped.
			if (child.gameObject != itemRoot) {
				Destroy (child.gameObject);
			}
		}
	}
	
	public void Close ()
	{
		ClearItems ();
		gameObject.SetActive (false);
	}
	
	public void StatusClick ()
	{
		// The callback is set before the request, so the reply can call it.
		GameUnionWarManager.instance.showStatus = ShowWarStatusLoadOver;
		UnionWarMessage.INSTANCE.GetStatus ();
		UITool.OpenUI (root.syncLoadObj);
	}
	
	public void ShowWarStatusLoadOver ()
	{
		UITool.CloseUI (root.syncLoadObj);	
		GameObject go = NGUITools.AddChild1 (gameObject, warStatusListPrefab.gameObject);
		go.SetActive (true);
		warStatusList = go.GetComponent<WarStatusList> ();
		warStatusList.Init ();
	}
}
