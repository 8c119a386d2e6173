/*
 * A row in the mood list. initStart binds the row to one mood key. init reads that key's count
 * from either the player's mood map or the union's mood map. On the Donate screen it also opens
 * giveButton, and opens tishi when the union robot check passes. giveClick passes a give to the
 * Donate component on the "Logic" object, and giveOk applies a completed give to the count and the
 * record.
 */
using UnityEngine;
using System.Collections.Generic;

public class MoodContUI : MonoBehaviour {

	public UISprite icon;
	public UILabel nameLabel;

	public UILabel vLabel;

	public GameObject giveButton;

	public GameObject tishi;

	private string moodName;

	// Use this for initialization
	void Start () {
	
	}

	public void initStart(string str){
		moodName=str;
		icon.spriteName=str+"1";
		nameLabel.text=Localization.instance.Get(str);
	}

	/// <summary>
	/// Call initStart first: the indexer below throws if moodName is not a key of the chosen map.
	/// </summary>
	public void init(){
		Dictionary<string,int> moodmap=new Dictionary<string, int>();
		// The Donate screen uses the player's own map even when Logic.isUnion is set.
		if(Logic.isUnion==0||TeacherData.screen.Equals("Donate")){
			moodmap=Player.Instance.moodGame.getMoodMap();
		}else{
			moodmap=Player.Instance.myunion.myUnion.unionMood.getMoodMap();
		}
		vLabel.text=moodmap[moodName].ToString();
		if(TeacherData.screen.Equals("Donate")){
			UITool.OpenUI(giveButton);
			if(Player.Instance.myunion.myUnion.isNameSameToRobot(moodName)){
				UITool.OpenUI(tishi);
			}
		}
	}

	public void giveClick(){
		// usenum is reset to 1, so a count of 0 fails the check and shows the "breach4" tip.
		Donate.usenum=1;
		Dictionary<string,int> moodmap=Player.Instance.moodGame.getMoodMap();
		if(moodmap[moodName]>=Donate.usenum){
			Donate donate=GameObject.Find("Logic").GetComponent<Donate>();
			// With two or more units, the Donate dialog lets the player choose an amount. With
			// exactly one unit, the give is sent at once.
			if(moodmap[moodName]>1){
				donate.openMoodAdd(moodmap[moodName],5,moodName);
			}else{
				donate.sendMoneyOrMood(moodName,0L);
			}
		}else{
			TipsLogic tiplogic = TipsLogic.getTipsLogic();
			if(tiplogic != null){
				tiplogic.addTips(Localization.instance.Get("breach4"));
			}
		}
	}

	public void giveOk(){
		Dictionary<string,int> moodmap=Player.Instance.moodGame.getMoodMap();
		// Each unit records 5, so usenum 3 lowers the count by 3 and adds 15.
		moodmap[moodName]-=Donate.usenum;
		vLabel.text=moodmap[moodName].ToString();
		
		Player.Instance.myunion.addMyRecord(5*Donate.usenum);
		TipsLogic logic=TipsLogic.getTipsLogic();
		if(logic!=null){
			logic.addTips1(Localization.instance.Get("union31")+(5*Donate.usenum));
		}
	}
}
