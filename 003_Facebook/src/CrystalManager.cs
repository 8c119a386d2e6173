/*
 * Drives the crystal activity screen from static state: six level and count slots, and the passes
 * used against the total. MainButtonClick either starts the next fight or, once every pass is
 * used, charges resetRmb to reset the passes. SetButtonText redraws the labels to match. GoFight
 * counts a pass and enters the crystal fight mode. The GameActivityRoot object, found in Start,
 * handles return and shop requests.
 */
using UnityEngine;
using System.Collections.Generic;
using GameEnum;

public class CrystalManager : MonoBehaviour {

	/// <summary>
	/// Read by index 0–5 in SetButtonText; each entry goes into the matching level label.
	/// </summary>
	[HideInInspector]
	public static int[] crystalLevels = new int[6];
	[HideInInspector]
	public static int[] crystalNums = new int[6];
	/// <summary>
	/// Compared with totalTimes to choose between fighting and resetting; GoFight increments it.
	/// </summary>
	public static int passTimes = 0;
	public static int totalTimes = 0;
	public static Robot bossRobot = null;

	public static int[] getCrystalIds = null;
	public static int[] getCrystalNums = null;
	
	public static bool firstLoad = false;
	
	public UILabel okLabel;
	public UILabel resetLabel;
	public UILabel pageText;
	public UILabel[] levelLabels;
	public UILabel rmbText;
	
	void Start () {
		SetButtonText();
		rootObj = GameObject.Find ("GameActivityRoot");
	}
	
	void Update () {
		rmbText.text = Player.Instance.rmb.ToString();
	}
	
	private GameObject rootObj = null;
	public void millClick(){
		rootObj.SendMessage("OpenShopClick");
	}

	public static int resetRmb = 0;
	public void MainButtonClick(){
		// When the activity costs stamina, at least three robots must be in the attack list after
		// it is rebuilt. Otherwise warTishi is shown and nothing starts.
		if(passTimes < totalTimes){
			if(Player.Instance.activBergWear > 0){
				Player.Instance.robotPlayer.initAtkList(0,0);
				Player.Instance.robotPlayer.initWarHp();
				List<Robot> atkList = Player.Instance.robotPlayer.atklist;
				if(atkList.Count < 3){
					UITool.OpenUI(warTishi);
					warTishi.SendMessage("startDH");
					return;
				}
			}
			GameState.crystalReviveRmb = GameResources.fightDataBase.reviveCrystalGem;
			Player.Instance.robotPlayer.InitAtkListAll();//初始化战斗列表
			Player.Instance.robotPlayer.setWarBufferList();

			// Set just before the next-level request for level 0.
			firstLoad = true;
			MissionMessage.INSTANCE.CrystalNextLevel(0);
		}else{
			// With every pass used, paying resetRmb sets passTimes to 0, redraws the buttons and
			// reports the remaining rmb.
			if(Player.Instance.rmb >= resetRmb){
				Player.Instance.addRmb(-resetRmb ,"RESET_BERG_WHEEL");
				passTimes = 0;
				SetButtonText();
				MissionMessage.INSTANCE.CrystalResetMission(Player.Instance.rmb);
			}else{
				millClick();
			}
		}
	}
	public void Return(){
		rootObj.SendMessage ("OpenGameActivityUI");
	}
	//复活按钮中会调用
	public static void GoFight(){
		passTimes++;
		UITool.inFight (true,null,GameState.FightMode.ACTIVITY_CRYSTAL);
	}
	private void SetButtonText(){
		if(passTimes < totalTimes){
			pageText.text = Localization.instance.Get("BergWheel_4");
			pageText.color = Color.white;
			UITool.OpenUI(okLabel.gameObject);
			UITool.CloseUI(resetLabel.gameObject);
			// The pass count, such as "(1/3)", appears only when there is more than one pass;
			// otherwise okLabel keeps its earlier text.
			if(totalTimes > 1){
				okLabel.text = Localization.Localize("BergWheel_8") + string.Format("({0}/{1})", passTimes, totalTimes);
			}
			
			
			if(Player.Instance.activBergWear != 0){
				UITool.OpenUI(usePowerLabel.gameObject);
				usePowerLabel.text = "-" + Player.Instance.activBergWear.ToString();
			}else{
				UITool.CloseUI(usePowerLabel.gameObject);
			}
		}else{
			pageText.text = Localization.instance.Get("BergWheel_5");
			pageText.color = Color.red;
			UITool.OpenUI(resetLabel.gameObject);
			resetLabel.text = resetRmb.ToString();
			UITool.CloseUI(okLabel.gameObject);
			UITool.CloseUI(usePowerLabel.gameObject);
		}

		// For i = 0 the level tag becomes 1, followed by crystalLevels[0] and crystalNums[0]
		// placed into their own templates.
		for(int i = 0; i < 6; i++){
			levelLabels[i].text = Localization.Localize("BergWheel_7").Replace("<a>",(i+1).ToString()) + ":" + Localization.Localize("BergWheel_11").Replace("<a>",crystalLevels[i].ToString()) + Localization.Localize("BergWheel_11_1").Replace("<a>",crystalNums[i].ToString());
		}
	}
	
	public UILabel usePowerLabel;
	public GameObject warTishi;
}
