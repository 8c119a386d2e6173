/*
 * Drives the PVP result screen from the PvpWarEnd data held on Player. Init must run first: it
 * stores that data, works out the ad reward, picks the win or lose panel and buttons by the
 * player's win count, and sets every counter label to its starting value. startLevelDH then shows
 * stars, the cup bonus and the cup upgrade, and builds the icon rows in initBergMood. Half a
 * second later AccountDH starts the LabelNumAdd counters from the lists built there. buttonClick
 * leaves for the home or eggWar scene, and a fully watched ad pays adNum and then leaves the same
 * way.
 */
using UnityEngine;
using System.Collections.Generic;

//PVP结算界面
public class PvpEndUI : MonoBehaviour, ADInterface
{
 	public GameObject winPanel;
 	public GameObject losePanel;
 	
 	//result_defender,防守阵营
	public UILabel nameDefender;
	public UILabel moneyNumDefender;
	public UILabel expNumDefender;		
	public UILabel cupNumDefender;			

	//result_attacker,进攻阵营
	public UILabel nameAttacker;
	public UILabel moneyNumAttacker;
	public UILabel expNumAttacker;
	public UILabel cupNumAttacker;

	public GameObject pvpCenter;
	
	public UILabel defenderLevelNum;
	public UILabel attackerLevelNum;
	
	/// <summary>
	/// Set only in Init and read by every later method, so calling startLevelDH, AccountDH or
	/// buttonClick before Init fails on a null reference.
	/// </summary>
	private PvpWarEnd pvpWarEnd;//结算数据
	
	//机甲和勋章
	public GameObject aBerg;
	public GameObject dBerg;
	
	public GameObject aMood;
	public GameObject dMood;
	
	/// <summary>
	/// Filled by initBergMood and index-aligned with bergsN1/bergsN2 and moodsN1/moodsN2; AccountDH
	/// pairs them by the same index.
	/// </summary>
	private List<LabelNumAdd> aBergs;
	private List<LabelNumAdd> dBergs;
	private List<LabelNumAdd> aMoods;
	private List<LabelNumAdd> dMoods;
	
	/// <summary>
	/// For each entry, the N1 lists hold 0 and the N2 lists hold the count from bergCont or
	/// moodCont. Attacker labels get (N1, N2) and defender labels get (N2, N1).
	/// </summary>
	private List<int> bergsN1 = new List<int>();
	private List<int> bergsN2 = new List<int>();
	private List<int> moodsN1 = new List<int>();
	private List<int> moodsN2 = new List<int>();
	
	public UILabel cupMoreRewardLabel;
	public UISprite cupMoreRewardIcon;
	public UILabel moneyMoreNumLabel;
	public UILabel expMoreNumLabel;
	
	//奖杯升级
	public GameObject cupUpgradeObj;
	public UILabel cupUpgradeTipMessage;
	public GameObject cupUpgradeSpriteObj;

	/// <summary>
	/// Chooses the title in Init and, in buttonClick, whether eggs can lead to the eggWar scene.
	/// </summary>
	private bool isSuccess;//是否成功
	
	
	/// <summary>
	/// The player's win count in this PVP course, which drives the panels, the buttons and the star
	/// display.
	/// </summary>
	private int stars;

	public GameObject lightPrefab;
	
	public void Init(bool isSuccess)
	{
		pvpWarEnd = Player.Instance.pvpWarEnd;
		
		// The money-ad reward is base money plus bonus money, scaled by adExtraPvpMoney and
		// truncated. For example, 200 + 50 with a factor of 0.5 gives 125.
		adNum = (int)((pvpWarEnd.moneyNum + pvpWarEnd.moneyMoreNum) * GameResources.fightDataBase.adExtraPvpMoney);
		adButtonText.text = Localization.Localize("adextrapvpmoneytext") + "\n" + adNum;
		
		// Expects the current fight course to be a CoursePVP; with any other course the cast
		// yields null and this line throws.
		stars = (FightSceneManager.instance.fightCourse as CoursePVP).playerWinTimes;
		
		this.isSuccess = isSuccess;
		//窗口打开
		winPanel.SetActive(stars > 0);
		losePanel.SetActive(stars <= 0);
		aBerg.SetActive(false);
		
		
		
			// The ad button depends on ADManager.Enabled, but it is forced off below when there
			// are no stars.
			adButton.SetActive(ADManager.Enabled);
			homeButton.SetActive(true);
		
		if (stars == 0)
		{
			adButton.SetActive(false);
		}
		
		// The update button appears for 0 or 1 stars only.
		if (stars <= 1)
		{
			updateButton.SetActive(true);
		}
		else
		{
			updateButton.SetActive(false);
		}
		
		//显示结果
		if(isSuccess){
			// A win where the NPC took no round gets the "pvpwansheng" title; any other win gets
			// "win".
			if((FightSceneManager.instance.fightCourse as CoursePVP).npcWinTimes == 0)
			{
				FightSceneManager.instance.ui.endUI.SetTitleLabel(1, "pvpwansheng");
			}else
			{
				FightSceneManager.instance.ui.endUI.SetTitleLabel(1, "win");
			}
		}else{
			if(!TeacherData.isPvpTeachOk()){//是否完成教学
				FightSceneManager.instance.ui.endUI.SetTitleLabel(0, "warFail");
			}else{
				FightSceneManager.instance.ui.endUI.SetTitleLabel(0, "warFail");
			}
		}
		
		UITool.CloseUI(cupUpgradeObj);		
		nameDefender.text = Player.Instance.otherData.name;
		// These are starting values only; AccountDH counts them toward the results. The defender's
		// exp starts at the full expNum because its counter runs from expNum down to 0.
		cupNumDefender.text = "0";
		expNumDefender.text = pvpWarEnd.expNum.ToString();
		defenderLevelNum.text = Player.Instance.otherData.level.ToString();
		
		nameAttacker.text = Player.Instance.name;
		
		moneyNumAttacker.text = "0";
		cupNumAttacker.text = "0";
		expNumAttacker.text = "0";
		
		
		expHomeLevel.text = Player.Instance.levelHome.ToString();
		expHomeExps.text = "0";
		
		attackerLevelNum.text = Player.Instance.levelHome.ToString();

		// Bonus labels stay hidden until startLevelDH checks addXI.
		UITool.CloseUI(cupMoreRewardLabel.gameObject);
		UITool.CloseUI(moneyMoreNumLabel.gameObject);
		UITool.CloseUI(expMoreNumLabel.gameObject);
	}
	
	public void initBergMood()
	{
		// Instantiates the aBerg/dBerg and aMood/dMood templates once per entry. Attacker clones
		// step 80 units to the right and defender clones step 80 units to the left. Attacker
		// labels start at "0" and defender labels start at the entry's count. The templates are
		// destroyed only when at least one clone was made from them.
		aBergs = new List<LabelNumAdd>();
		dBergs = new List<LabelNumAdd>();
		aMoods = new List<LabelNumAdd>();
		dMoods = new List<LabelNumAdd>();
		
		Berg b = null;
		
		GameObject g;
		int i = 0;
		foreach(int id in pvpWarEnd.bergCont.Keys)
		{
			g = Instantiate(aBerg) as GameObject;
			// Only the attacker clone is activated explicitly, because aBerg was hidden in Init.
			// The defender clone takes its active state from dBerg.
			g.gameObject.SetActive(true);
			g.transform.parent = aBerg.transform.parent;
			g.transform.localScale = Vector3.one;
			g.transform.localPosition = aBerg.transform.localPosition + Vector3.right*i*80;
			// One lookup supplies the picture and level for both the attacker and defender icons
			// of this id.
			b = Player.Instance.bergGame.getBerg(id);
			g.GetComponent<UISprite>().spriteName = b.picture;
			g.transform.FindChild("level").GetComponent<UILabel>().text = "Lv"+b.level;
			g.transform.FindChild("expNum").GetComponent<UILabel>().text = "0";
			aBergs.Add (g.transform.FindChild("expNum").GetComponent<LabelNumAdd>());
			
			g = Instantiate(dBerg) as GameObject;
			g.transform.parent = dBerg.transform.parent;
			g.transform.localScale = Vector3.one;
			g.transform.localPosition = dBerg.transform.localPosition + Vector3.left*i*80;
			g.GetComponent<UISprite>().spriteName = b.picture;
			g.transform.FindChild("level").GetComponent<UILabel>().text = "Lv"+b.level;
			g.transform.FindChild("expNum").GetComponent<UILabel>().text = pvpWarEnd.bergCont[id].ToString();
			dBergs.Add (g.transform.FindChild("expNum").GetComponent<LabelNumAdd>());	
			
			bergsN1.Add(0);		
			bergsN2.Add(pvpWarEnd.bergCont[id]);	
			
			i++;
		}
		i = 0;
		foreach(string s in pvpWarEnd.moodCont.Keys)
		{
			g = Instantiate(aMood) as GameObject;
			g.transform.parent = aMood.transform.parent;
			g.transform.localScale = Vector3.one;
			g.transform.localPosition = aMood.transform.localPosition + Vector3.right*i*80;
			// The sprite name is the moodCont key followed by "1".
			g.GetComponent<UISprite>().spriteName = s+"1";
			g.transform.FindChild("cupNum").GetComponent<UILabel>().text = "0";
			aMoods.Add (g.transform.FindChild("cupNum").GetComponent<LabelNumAdd>());
			
			g = Instantiate(dMood) as GameObject;
			g.transform.parent = dMood.transform.parent;
			g.transform.localScale = Vector3.one;
			g.transform.localPosition = dMood.transform.localPosition + Vector3.left*i*80;
			g.GetComponent<UISprite>().spriteName = s+"1";
			g.transform.FindChild("cupNum").GetComponent<UILabel>().text = pvpWarEnd.moodCont[s].ToString();
			dMoods.Add (g.transform.FindChild("cupNum").GetComponent<LabelNumAdd>());
			
			moodsN1.Add(0);
			moodsN2.Add(pvpWarEnd.moodCont[s]);
			
			i++;
		}
		
		if(pvpWarEnd.bergCont.Keys.Count > 0)
		{
			Destroy(aBerg);
			Destroy(dBerg);
		}
		if(pvpWarEnd.moodCont.Keys.Count > 0)
		{
			Destroy(aMood);
			Destroy(dMood);
		}
	}
	
	//判断是否奖杯升级
	private void initIsCupUpgrade()
	{
		// The popup appears only when the cup type has risen since the last fight. The required
		// cup count comes from index cupType - 1, so cupType 3 reads needCupList[2].
		if(Player.Instance.cupType > (FightSceneManager.instance.fightCourse as CoursePVP).lastTimeCupType)
	 	{
	 		UITool.OpenUI(cupUpgradeObj);	

        	int cupNum = Player.Instance.needCupList[Player.Instance.cupType - 1];
			string cupType = Localization.instance.Get("cupupgrade" + Player.Instance.cupType);
			cupUpgradeTipMessage.text= string.Format(Localization.instance.Get("cupupgradetipmessage"), cupNum, cupType);
			
			UITool.SetCupSprite(Player.Instance.cupType, cupUpgradeSpriteObj.GetComponent<UISprite>());
			
			if(GameSetting.LD)
			{	
				// The light effect is added only when GameSetting.LD is set.
				NGUITools.AddChild1(cupUpgradeSpriteObj, lightPrefab);
			}
		}
	}
	
	//开始结算动画
	public void startLevelDH()
	{
		//播放第一帧胜利特效
		if(pvpWarEnd.isSuccess.Equals("default"))
		{
			GameObject g = Resources.Load("UI/prefab/assemble/txFire", typeof(GameObject)) as GameObject;
			NGUITools.AddChild(this.gameObject, g);
			g = null;
		}
		
		FightSceneManager.instance.ui.endUI.SetStars(stars);
		FightSceneManager.instance.ui.endUI.SetFrameTitle(isSuccess);	
		UITool.OpenUI(pvpCenter);	
		int addXI = Player.Instance.addXI;

		// addXI above 10000 shows a bonus of (addXI - 10000) / 100 percent. For example, 12500
		// gives 25%. A cupType of 0 never shows the bonus.
		if(addXI > 10000 &&  Player.Instance.cupType!=0)
		{
			UITool.OpenUI(cupMoreRewardLabel.gameObject);
			UITool.OpenUI(moneyMoreNumLabel.gameObject);
			UITool.OpenUI(expMoreNumLabel.gameObject);

			float more = (addXI - 10000)/100f;
			cupMoreRewardLabel.text = Localization.instance.Get("pvpcupmore")+" " + more + "%";
			moneyMoreNumLabel.gameObject.SetActive(true);
			moneyMoreNumLabel.text = "(+"+pvpWarEnd.moneyMoreNum+")";
			expMoreNumLabel.gameObject.SetActive(true);
			expMoreNumLabel.text = "(+"+pvpWarEnd.expMoreNum+")";
			UITool.SetCupSprite(Player.Instance.cupType, cupMoreRewardIcon);
		}else
		{
			UITool.CloseUI(cupMoreRewardLabel.gameObject);
			UITool.CloseUI(moneyMoreNumLabel.gameObject);
			UITool.CloseUI(expMoreNumLabel.gameObject);
		}
		
		// initBergMood must finish before AccountDH runs, since AccountDH reads the lists it
		// fills.
		initIsCupUpgrade();		
		initBergMood();
		// Invoke is called by method name, so renaming AccountDH would silently stop the counters.
		Invoke("AccountDH", 0.5f);
	}
	
	//账户结算
	private void AccountDH()
	{		
		// Each first argument matches the text the label was given earlier: 0 for attacker
		// figures, expNum for the defender's exp.
		moneyNumAttacker.GetComponent<LabelNumAdd>().init(0, pvpWarEnd.moneyNum);
		expNumDefender.GetComponent<LabelNumAdd>().init(pvpWarEnd.expNum, 0);
		expNumAttacker.GetComponent<LabelNumAdd>().init(0, pvpWarEnd.expNum);
		cupNumDefender.GetComponent<LabelNumAdd>().init(0, pvpWarEnd.defNum);
		cupNumAttacker.GetComponent<LabelNumAdd>().init(0, pvpWarEnd.cupNum);
		
		// dBergs and dMoods have the same length as aBergs and aMoods because each pair is filled
		// in the same loop.
		for(int i=0; i<aBergs.Count; i++)
		{
			aBergs[i].init(bergsN1[i], bergsN2[i]);
			dBergs[i].init(bergsN2[i], bergsN1[i]);
		}
		for(int i=0; i<aMoods.Count; i++)
		{
			aMoods[i].init(moodsN1[i], moodsN2[i]);
			dMoods[i].init(moodsN2[i], moodsN1[i]);
		}
		
		expHomeExps.GetComponent<LabelNumAdd>().init(0, pvpWarEnd.homeExpNum);
	}
	
	//点击下一步
	public void buttonClick()
	{
		// Goes to eggWar only after a success with at least one egg; everything else returns home.
		// Only the home path sets Load.isHomeLoad.
		if(!isSuccess || pvpWarEnd.eggNum <= 0)
		{
			//回到主场景
			Load.init("home");
			Load.isHomeLoad = true;
			// An existing bjScreenPanel is told to play endDH; without one, a new loading screen
			// is opened.
			GameObject g = GameObject.Find("bjScreenPanel");
			if(g == null){
				UITool.loadScreen("load");
			}else{
				g.SendMessage("endDH");
			}
		}else
		{
			//获取得到的虫蛋
			Load.init("eggWar");
			GameObject g = GameObject.Find("bjScreenPanel");
			if(g == null){
				UITool.loadScreen("load");
			}else{
				g.SendMessage("endDH");
			}
		}
	}
	
	public void FbSharePVP()
	{
		// Looks up the share UI by object name and opens it with the value 5.
		GameObject TotalLogic = GameObject.Find("netTotalLogic");
		TotalLogic.GetComponent<TotalLogicUI>().openFbShare();
		TotalLogic.GetComponent<TotalLogicUI>().FBShareTip.SendMessage("init", 5);
	}
	
	public void goUpdateClick()
	{
		List<Robot> rList = Player.Instance.robotPlayer.atklist;//获取队伍
		// Selects the first robot in the attack list, so the list must not be empty.
		Robot r = rList[0];
		int id = r.id;
		Player.Instance.robotPlayer.setSelectRobot(id);		
		Load.init("assemble");
        UITool.loadScreen("load");
		Logic.UiType = 3;
	}
	
	public void goRewardClick()
	{
		Load.init("PartRewardGame");
        UITool.loadScreen("load");
	}
	
	public void CloseUpGradeObj()
	{
		UITool.CloseUI(cupUpgradeObj);
	}

	public UILabel expHomeLevel;
	public UILabel expHomeExps;

	public GameObject adButton;
	public GameObject homeButton;
	public GameObject updateButton;
	public UILabel adButtonText;
	
	public GameObject adParent;

	private int adNum;

	public void AdClick()
	{
		// Passes this object as the ADInterface, so ADManager reports back through OnADFinished.
		ADManager.Show(adParent, null, this);
	}
	public void OnADFinished(bool isCompletedView)
	{
		// Nothing is paid for a skipped ad. A completed view reports type 5 to the server, adds
		// adNum locally and leaves the screen through buttonClick.
		if(isCompletedView)
		{
			SendGetRewardAD(5);
			Player.Instance.addMoney(adNum);
			buttonClick();
		}
	}
	
	public void SendGetRewardAD(byte type)
	{
		ADGetRewardRequest getReward = new ADGetRewardRequest();
		getReward.type = type;
		// The request is sent without waiting for a reply.
		BeelzebubRpcClient.INSTANCE.SendAsync(getReward);
	}

}
