/*
 * Runs the chip mission screen through a static state machine: NEW (choosing chips on panel1),
 * CHOICED (panel2 with question marks), SPINING, and SPINED. Start builds the chip icon grid from
 * the buffer name list, then restores the panels that match missionState. ItemClicked tracks up to
 * three selected chip names. ChipsChoiced and Spin move the state forward. Spin in the SPINED
 * state charges resetRmb and returns to selection. DoReturn steps back one state or hands control
 * to the GameActivityRoot object, which also opens the shop.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChipsMission : MonoBehaviour {

    	//筹码选择阶段，筹码抽取阶段
	public enum State{NEW,CHOICED,SPINING,SPINED};
	/// <summary>
	/// Static, so every instance shares it and it keeps its value between instances; Start uses it
	/// to pick which panels to show.
	/// </summary>
	public static State missionState = State.NEW;
	
	public GameObject panel1;
	public GameObject panel2;
	public GameObject linePrefab;
	public ChipIconItem itemPrefab;
	public UIGrid chipsGrids;
	private List<ChipIconItem> iconItems;

	public UILabel selectedChips;

	public GameObject[] Qmarks;
	public ChipMissionRow[] rows;
	public UILabel[] rankTexts;
	public UILabel[] chipTexts;
	
	public UISprite[] buttons;
	public UILabel[] buttonTexts;
	public GameObject[] bottomButtons;//选中后片选阶段的重置、流水选项、体力图标
	public GameObject spinObj;
	
	public GameObject resetObj;
	public UILabel resetNum;
	
	private GameObject myMill;
	private GameObject myMood;
	public GameObject UI;
	public UILabel rmbText;
	public GameObject rmbObj;
	
	/// <summary>
	/// The rmb cost that Spin charges to go from SPINED back to chip selection; it is also shown in
	/// resetNum.
	/// </summary>
	public static int resetRmb = 0;
	
	// Use this for initialization
	void Awake(){
		// Both prefabs are disabled so they act only as templates; each clone is activated
		// explicitly in Start.
		linePrefab.SetActive(false);
		itemPrefab.gameObject.SetActive(false);
	}
	
	void Start () {
		GameObject prefab = Resources.Load ("UI/prefab/assemble/MoodUI", typeof(GameObject)) as GameObject;
		myMood = NGUITools.AddChild (UI, prefab);
		myMood.SendMessage("initStart");
		closeMoodUI();
		prefab = null;
		
		// Starting at 1000 makes the first name create a line. After that, each line holds six
		// items, so 14 names give lines of 6, 6 and 2.
		int num = 1000;
		iconItems = new List<ChipIconItem>();
		GameObject line = null;
		foreach(string s in Player.Instance.bufferDataManage.nameList){
			if(num >= 6){
				num = 0;
				line = Instantiate(linePrefab) as GameObject;
				line.SetActive(true);
				line.transform.parent = chipsGrids.transform;
				line.transform.localScale = Vector3.one;
			}
			
			GameObject itemObj = NGUITools.AddChild(line, itemPrefab.gameObject);
			itemObj.SetActive (true);
			ChipIconItem itemScript = itemObj.GetComponent<ChipIconItem>();
			itemScript.chipName = s;
			iconItems.Add(itemScript);
			num++;
		}
		chipsGrids.Reposition();
		resetNum.text = resetRmb.ToString();
		
		SetChoicedText();
		// The selection is always cleared on Start, including when the state is CHOICED or SPINED.
		choiceChips = new List<string>();
		choiceNum = 0;
		
		// SPINING has no case here, so neither panel is toggled when the screen starts in that
		// state.
		switch(missionState){
		case State.NEW:
			Debug.LogError("new !!!!!!!!!");
			UITool.OpenUI(panel1);
			UITool.CloseUI(panel2);
			break;
		case State.CHOICED:
			Debug.LogError("Choiced !!!!!!!!!");
			OpenChoicedPanel();
			break;
		case State.SPINED:
			Debug.LogError("Spined !!!!!!!!!");
			UITool.OpenUI(panel2);
			UITool.CloseUI(panel1);
			CloseQmarks();
			UITool.CloseUI(spinObj);
			UITool.OpenUI(resetObj);
			UITool.OpenUI(rmbObj);
			int i = 0;
			foreach(ChipMissionRow row in rows){
				row.Init(i);
				i++;
			}
			break;
		}
		
		rmbText.text = Player.Instance.rmb.ToString();
		rootObj = GameObject.Find ("GameActivityRoot");
		
		// Each power label shows the chip stamina cost, such as "-5", or is hidden when that cost
		// is zero.
		foreach(UILabel l in usePowerLists){
			if(Player.Instance.activChipWear != 0){
				UITool.OpenUI(l.gameObject);
				l.text = "-" + Player.Instance.activChipWear.ToString();
			}else{
				UITool.CloseUI(l.gameObject);
			}
		}
	}

	void Update () {
		rmbText.text = Player.Instance.rmb.ToString();
	}
	
	private void SetChoicedText(){
		// Shows the count as, for example, "2/3": the chips chosen over chipMissonTotalChoice.
		selectedChips.text = Localization.Localize("selectedChip") + " " + string.Format("{0}/{1}", choiceNum, GameResources.fightDataBase.chipMissonTotalChoice);
	}
	
	public void ItemClicked(ChipIconItem item){
		// An unchosen item is added only while fewer than three are chosen. Clicking a chosen item
		// removes it. A click on a fourth unchosen item changes only the text refresh.
		if(choiceNum < 3  && !item.choiced){
			item.SetOkActive(true);
			choiceNum++;
			choiceChips.Add(item.chipName);
		}else if(item.choiced){
			item.SetOkActive(false);
			choiceNum--;
			choiceChips.Remove(item.chipName);
		}
		SetChoicedText();
	}
	
	private List<string> choiceChips = null;
	private int choiceNum = 0;
	
	public void ChipsChoiced(){
		OpenChoicedPanel();
		// DoReturn is pushed as the back action, so back leaves CHOICED for NEW.
		missionState = State.CHOICED;
		CloseManager.PushEvent (new  CloseManager.BackEvent(DoReturn));
	}
	private void OpenChoicedPanel(){
		resetNum.text = resetRmb.ToString();
		UITool.CloseUI(panel1);
		UITool.OpenUI(panel2);
		OpenQmarks();
		UITool.OpenUI (spinObj);
		UITool.CloseUI(resetObj);
		UITool.CloseUI (rmbObj);
	}
	
	private GameObject rootObj = null;
	
	public void Return(){
		DoReturn();
	}
	
	public void DoReturn(){
		// Going back from CHOICED only swaps the panels and resets the state; choiceChips and
		// choiceNum are kept.
		if(missionState == State.CHOICED){
			UITool.CloseUI(panel2);
			UITool.OpenUI(panel1);
			missionState = State.NEW;
		}else{
			rootObj.SendMessage("OpenGameActivityUI");
			Debug.LogError("real return");
		}
		CloseManager.DoTuchClose ();
	}

	public void Detils(){
		UITool.OpenUI(myMood);
		myMood.SendMessage("init");
		CloseManager.PushEvent (new  CloseManager.BackEvent(closeMoodUI));
	}
	
	public void closeMoodUI(){
		UITool.CloseUI(myMood);
	}
	
	public void Spin(){
		//开始选择筹码 
		if(missionState == State.CHOICED){
			missionState = State.SPINING;
			MissionMessage.INSTANCE.ChipsChoiced(1);

			foreach(GameObject obj in bottomButtons){
				UITool.CloseUI(obj);
			}		
			CloseQmarks();
			for (int i = 0; i<rows.Length; i++) {
				rows[i].StartSpin(i);
			}
		}else if(missionState == State.SPINED){
			//重新选择筹码
			if(Player.Instance.rmb >= resetRmb){
				missionState = State.NEW;
				Player.Instance.addRmb(-resetRmb ,"RESET_DEATHWHEEL");
				UITool.CloseUI(panel2);
				UITool.OpenUI(panel1);
				foreach(ChipIconItem item in iconItems){
					item.SetOkActive(false);
				}
				choiceChips = new List<string>();
				choiceNum = 0;
				SetChoicedText();
				MissionMessage.INSTANCE.ChipsMissionReChioce();
			}else{
				millClick();
			}
		}
	}
	public void millClick(){
		rootObj.SendMessage("OpenShopClick");
	}
	
	private void OpenQmarks(){
		foreach(GameObject mark in Qmarks){
			UITool.OpenUI (mark);
		}
		foreach(UILabel lal in rankTexts){
			lal.text = Localization.Localize("iconcontpower");
		}
		for(int j = 0; j < chipTexts.Length; j++){
			chipTexts[j].text = Localization.Localize("chips");
		}
		foreach(UISprite but in buttons){
			UITool.CloseUI(but.gameObject);
		}
		int i = 0;
		foreach(ChipMissionRow row in rows){
			// Each row is prepared with its index and then hidden, so rows appear only after
			// spinning.
			row.SetSpin(i);
			i++;
			UITool.CloseUI(row.gameObject);
		}
	}

	private void CloseQmarks(){
		foreach(GameObject mark in Qmarks){
			UITool.CloseUI (mark);
		}
	}
	
	/// <summary>
	/// Reverses the hiding done by Spin and OpenChoicedPanel: it shows the bottom, reset, rmb and
	/// row buttons, and hides the spin control.
	/// </summary>
	public void OpenBottomButtons(){
		foreach(GameObject obj in bottomButtons){
			UITool.OpenUI(obj);
		}
		UITool.CloseUI(spinObj);
		UITool.OpenUI(resetObj);
		UITool.OpenUI(rmbObj);
		foreach(UISprite but in buttons){
			UITool.OpenUI(but.gameObject);
		}
	}
	public List<UILabel> usePowerLists;
	
}
