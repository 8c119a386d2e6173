/*
 * Builds the mood list panel. initStart clones cloneObject into the table once per key of the
 * player's or the union's mood map. It then hides the template and asks the UITable to reposition.
 * init forwards init to every row, and moodGiveOk routes a finished give to the row for that key.
 */
using UnityEngine;
using System.Collections.Generic;

public class MoodUI : MonoBehaviour {
	public UILabel titleLabel;
	public GameObject cloneObject;
	public GameObject tabel;

	private List<GameObject> contList=new List<GameObject>();
	private Dictionary<string,int> moodmap;
	private Dictionary<string,GameObject> contmap=new Dictionary<string,GameObject>();

	private GameObject logic;

	// Use this for initialization
	void Start () {
		logic=GameObject.Find("Logic");
		if(TeacherData.screen.Equals("Donate")){
			titleLabel.text=Localization.instance.Get("union35");
		}else{
			titleLabel.text=Localization.instance.Get("moodpage");
		}
	}

	/// <summary>
	/// Call once: a second call adds the same keys to contmap again, and Dictionary.Add throws.
	/// </summary>
	public void initStart(){
		if(Logic.isUnion==0){
			moodmap=Player.Instance.moodGame.getMoodMap();
		}else{
			moodmap=Player.Instance.myunion.myUnion.unionMood.getMoodMap();
		}
		foreach(string key in moodmap.Keys){
			GameObject go=NGUITools.AddChild(tabel,cloneObject);
			go.SendMessage("initStart",key);
			contList.Add(go);
			contmap.Add(key,go);
		}
		// Only the template is closed here; the cloned rows keep their own state.
		UITool.CloseUI(cloneObject);
		tabel.GetComponent<UITable>().repositionNow=true;
	}

	public void init(){
		for(int i=0;i<contList.Count;i++){
			contList[i].SendMessage("init");
		}
	}

	public void cancelClick(){
		// On the Donate screen, Logic is not sent closeMoodUIClick.
		if(logic!=null&&!TeacherData.screen.Equals("Donate")){
			logic.SendMessage("closeMoodUIClick");
		}
		UITool.CloseUI(gameObject);
	}

	public void moodGiveOk(string mname){
		contmap[mname].SendMessage("giveOk");
	}
}
