/*
 * Runs the result popup after a part changes. It picks the title from isUp and isBreach, shows a
 * model with a victory animation and a fire effect, and lists the old and new level, score, total
 * score and up to three stats. Each pair is laid out as an old-value label ending in an arrow,
 * with a separate new-value label placed at its right edge and scale-tweened. Logic supplies the
 * robot, the selected slot, the old level and the old part identity, while Logic.oldFraction
 * carries the previous total between popups. Closing destroys the model and effect and plays the
 * close tween; closeEnd then refreshes the upgrade panel's total.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class UpdateLevel : MonoBehaviour {
    private Logic logic;
    public GameObject robotObject;
    private GameObject mydefault;
	public GameObject tweenObject;
	public UILabel name;
	public UILabel levelNum;
	public UILabel factionNum;
	public List<UILabel> proPertyList;
	public List<UILabel> proPertyNumList;
	public List<UILabel> proPertyValueList;
	public List<UISprite> proPertyIconList;
	public List<GameObject> lineList;
	private GameObject txFire;
	private float endTime;

	private int robotOldFraction;
	
	private int robotNewFraction;
	public UILabel allFractionNum;

	public GameObject upTitle;
	public GameObject evTitle;
	public GameObject breachTitle;

	public static bool isBreach = false;

	public GameObject icon;

	public UILabel breachCont;

	public GameObject LevelObj;
	public GameObject fractionObj;

	public GameObject quickButton;
	public UILabel qExpLabel;
	public UILabel qMoneyLabel;

	public UILabel quickLabel;

	public UILabel levelNum2;
	public UILabel factionNum2;
	private UpPartData up;
	private int x;

    public static bool isUp = true;  //2014-01-10 17:14添加

    // Use this for initialization
    void Start () {
	
	}

	private void init()
	{
        // Sets the titles for three modes: a breach (isUp and isBreach) shows the upgrade title
        // plus the breach text, a plain upgrade may offer one-click upgrade, and isUp false shows
        // evTitle.
        logic = GameObject.Find("Logic").GetComponent<Logic>();

        if (isUp)
        {
            if (isBreach)
            {
                UITool.CloseUI(breachTitle);
                UITool.CloseUI(evTitle);
                UITool.OpenUI(upTitle);
                UITool.OpenUI(breachCont.gameObject);
                UITool.CloseUI(quickButton);
            }
            else
            {

                if (UpUILogic.isNomalUp) //采用static变量判断---常规升级  异能 界面升级
                {
                    //显示一键升级按钮
                    Parts parts = logic.robot.getParts(logic.selectType);
					// getMaxUpLevel gives the highest reachable level with its exp and money cost;
					// the one-click button hides when that equals the current level.
					up = parts.getMaxUpLevel();

					if(parts.level == up.level)
					{
						UITool.CloseUI(this.quickButton);
					}else{
						UITool.OpenUI(this.quickButton);
						quickLabel.text = Localization.instance.Get("quicklabel").Replace("<a>",up.level.ToString());
						qExpLabel.text = up.exp.ToString();
						qMoneyLabel.text = up.money.ToString();
					}

                }
                else
                {
                    UITool.CloseUI(quickButton);
                }

                UITool.OpenUI(upTitle);

                UITool.CloseUI(evTitle);
				UITool.CloseUI(breachTitle);
				UITool.CloseUI(breachCont.gameObject);
            }

        }
        else
        {

            UITool.CloseUI(quickButton);
			UITool.CloseUI(breachTitle);
			UITool.CloseUI(upTitle);
			UITool.CloseUI(breachCont.gameObject);

            UITool.OpenUI(evTitle);

        }
        // A model and effect left from an earlier showing are destroyed first, so reopening does
        // not stack copies.
        if (mydefault != null) {
            Destroy(mydefault);
        }

        if (txFire != null) {
            Destroy(txFire);
        }

        UnityEngine.Object loadRobot = Resources.Load("UI/prefab/defalut", typeof(GameObject)) as GameObject;

        GameObject myRobot = loadRobot as GameObject;
        myRobot.transform.localPosition = Vector3.zero;
        //哭的目标测试先使用layer层和painel一样，未来统一再使用layer层升级

        myRobot.layer = 5;
        mydefault = NGUITools.AddChild(robotObject, myRobot);
        loadRobot = null;
        mydefault.name = "myDefault";
        mydefault.SendMessage("CreateActor");
        AnimPlayer playerAnime = mydefault.GetComponent<AnimPlayer>();
        playerAnime.PlayAnim("Victory1");

        GameObject loadFire = Resources.Load("UI/prefab/assemble/txFire", typeof(GameObject)) as GameObject;
        txFire = NGUITools.AddChild(base.gameObject, loadFire);
        loadFire = null;
        Parts parts2 = logic.robot.getParts(logic.selectType);
        // Logic.oldFraction is the total from before the change; initLevel overwrites it with the
        // new total.
        robotOldFraction = Logic.oldFraction;
        robotNewFraction = logic.robot.Fraction;
        // A part id of -1 skips the level and stat rows.
        if (parts2.id != -1)
        {
            initLevel(parts2, logic.oldLevel);
        }
        // The first firework sound comes half a second after opening, and Update then repeats it
        // every 2.5 seconds.
        endTime = Time.time + 0.5f;

        tweenObject.GetComponent<AnimUILogic>().start();

        icon.SendMessage("init", parts2);
		
	}

	private void initCloseManager()
	{
		CloseManager.BackEvent backHandle = new CloseManager.BackEvent (cancelClickBackKey);
		CloseManager.PushEvent (backHandle);
	}

    // Update is called once per frame
    void Update()
    {
        // Opened at time 10, sounds play at about 10.5, 13 and 15.5 for as long as this component
        // keeps updating.
        if (Time.time > endTime)
        {
            AudioManager.PlaySoundOnce("Sound27_lihua");
            endTime = Time.time + 2.5f;
        }
    }


    /// <summary>
    /// Rebuilds the part as it was at oldlevel so stats compare against it: an upgrade keeps the
    /// same id and addQuality, otherwise the old id and addQuality recorded in Logic are used.
    /// </summary>
    public void initLevel(Parts parts,int oldlevel)
	{
        Parts oldParts;
        if (isUp)
        {
            oldParts = Player.Instance.partsDadaManage.addPartsGame1((int)parts.type, parts.id, (short)(oldlevel), parts.addQuality, null);
        }
        else
        {
            oldParts = Player.Instance.partsDadaManage.addPartsGame1((int)parts.type, logic.oldId, (short)(oldlevel), logic.oldAddQuality, null);
        }

		name.text = parts.getPartsName ();

        // Guild parts have no level row, so the score row moves up from y 39 to 0 to fill the gap.
        if (Logic.isUnion == 1)
        {
            UITool.CloseUI(LevelObj);
            fractionObj.transform.localPosition = new Vector3(-50, 0, 0);
        }
        else
        {
            UITool.OpenUI(LevelObj);

            levelNum.text = getNumString(oldlevel, parts.level);
            // x is the old-value label's position plus its width, so the new value starts just
            // after the arrow.
            x = (int)levelNum.transform.localPosition.x + levelNum.width;
            levelNum2.text = "[12f442]" + parts.level;
            levelNum2.transform.localPosition = new Vector3(x, 0, 0);
            TweenScale.MyStart(levelNum2.GetComponent<TweenScale>(), -1);

            fractionObj.transform.localPosition = new Vector3(-50, 39, 0);
        }

		factionNum.text = getNumString (oldParts.fraction, parts.fraction);
		x = (int)factionNum.transform.localPosition.x + factionNum.width;
		factionNum2.text = "[12f442]" + parts.fraction;
		factionNum2.transform.localPosition = new Vector3(x, 0, 0);
		TweenScale.MyStart(factionNum2.GetComponent<TweenScale>(), -1);
		allFractionNum.text = getNumString2 (robotOldFraction, robotNewFraction);
		// Saving the new total here makes it the old total for the next popup.
		Logic.oldFraction = robotNewFraction;

		this.setProPertyString (parts,oldParts);
		
		if (isBreach) {
			breachCont.text = Localization.instance.Get ("breach5").Replace ("<b>",parts.maxLevel.ToString ());
		}
	}
	/// <summary>
	/// Returns only the old value and the arrow; the new value sits in its own label so it can be
	/// tweened separately.
	/// </summary>
	string getNumString(int oldNum,int num)
	{
		string s = oldNum + "  -->  " ;
		return s;
	}
	/// <summary>
	/// Full "old --&gt; new" text for the total score, which has no separate tweened label.
	/// </summary>
	string getNumString2(int oldNum,int num)
	{
		string s = oldNum + "  -->  " + num;
		return s;
	}

	/// <summary>
	/// Lists up to three stats; guild mode clears the list so every row stays hidden. Ids 1 to 4
	/// are attack, defence, hp and crit, each with a fixed icon size and a divider line. Any other
	/// id becomes a buff row using the icon of the first bufferId, with its line hidden.
	/// </summary>
	void setProPertyString(Parts parts,Parts oldParts)
	{
		List<int> proPertN = parts.getData();
		if (Logic.isUnion == 1)
		{
			proPertN.Clear();
		}
		int loopCount = proPertN.Count;
		if (loopCount > 3) {
			loopCount = 3;
		}
		for (int j = 0; j < this.proPertyList.Count; j ++) {
			UITool.CloseUI(this.proPertyList[j].gameObject);
		}
		for (int j = 0; j < loopCount; j++) {
			UITool.OpenUI(this.proPertyList[j].gameObject);
		}
		for (int i = 0; i < loopCount; i ++) {
			if(proPertN[i] == 1)
			{
				proPertyList[i].text = Localization.instance.Get("atk");

				proPertyNumList[i].text = getNumString (oldParts.atk, parts.atk) ;
				x = (int)proPertyNumList[i].transform.localPosition.x + proPertyNumList[i].width;
				proPertyValueList[i].text = "[12f442]" + parts.atk ;
				proPertyValueList[i].transform.localPosition = new Vector3(x, 0, 0);
				proPertyIconList[i].spriteName="attack";
				proPertyIconList[i].width = 23;
				proPertyIconList[i].height = 23;
				
			
				UITool.OpenUI(lineList[i]);
				TweenScale.MyStart(proPertyValueList[i].GetComponent<TweenScale>(), -1);
			}else if(proPertN[i] == 2)
			{
				proPertyList[i].text = Localization.instance.Get("def");

				proPertyNumList[i].text = getNumString (oldParts.def, parts.def) ;
				x = (int)proPertyNumList[i].transform.localPosition.x + proPertyNumList[i].width;
				proPertyValueList[i].text = "[12f442]" + parts.def ;
				proPertyValueList[i].transform.localPosition = new Vector3(x, 0, 0);
				proPertyIconList[i].spriteName="def";
				proPertyIconList[i].width = 17;
				proPertyIconList[i].height = 18;

				UITool.OpenUI(lineList[i]);
				TweenScale.MyStart(proPertyValueList[i].GetComponent<TweenScale>(), -1);
			}else if(proPertN[i] == 3)
			{
				proPertyList[i].text = Localization.instance.Get("hp");
				
				proPertyNumList[i].text = getNumString (oldParts.hp, parts.hp);
				x = (int)proPertyNumList[i].transform.localPosition.x + proPertyNumList[i].width;
				proPertyValueList[i].text = "[12f442]" + parts.hp ;
				proPertyValueList[i].transform.localPosition = new Vector3(x, 0, 0);
				proPertyIconList[i].spriteName="hp";
				proPertyIconList[i].width = 17;
				proPertyIconList[i].height = 16;

				UITool.OpenUI(lineList[i]);
				TweenScale.MyStart(proPertyValueList[i].GetComponent<TweenScale>(), -1);
			}else if(proPertN[i] == 4)
			{
				proPertyList[i].text = Localization.instance.Get("crit");
				
				// Crit is in tenths of a percent, so 95 and 110 show as 9.5% --> 11%.
				float oldCir = oldParts.crit / 10f;
				float cir = parts.crit / 10f;

				proPertyNumList[i].text = oldCir + "%  -->  " ;
				x = (int)proPertyNumList[i].transform.localPosition.x + proPertyNumList[i].width;
				proPertyValueList[i].text = "[12f442]" + cir + "%" ;
				proPertyValueList[i].transform.localPosition = new Vector3(x, 0, 0);
				proPertyIconList[i].spriteName="cril";
				proPertyIconList[i].width = 16;
				proPertyIconList[i].height = 22;

				UITool.OpenUI(lineList[i]);
				TweenScale.MyStart(proPertyValueList[i].GetComponent<TweenScale>(), -1);
			}
			else{
				proPertyList[i].text = Localization.instance.Get ("buff");
				proPertyNumList[i].text = Player.Instance.bufferDataManage.getBufferContAndColorGreen (parts, parts.bufferNum, oldParts.bufferNum);
				BufferDataManage bd = Player.Instance.bufferDataManage;
				proPertyIconList[i].spriteName = bd.getBufferIcon (parts.bufferId [0]).ToString();
				proPertyIconList[i].width = 36;
				proPertyIconList[i].height = 36;
				UITool.CloseUI(lineList[i]);
			}
		}
	}
	
	/// <summary>
	/// Resets isBreach so the next popup is not treated as a breach unless it is set again.
	/// </summary>
	public void clickClose()
	{
		UpdateLevel.isBreach = false;
		cancelClickBackKey ();
		CloseManager.DoTuchClose ();
	}

	/// <summary>
	/// Shared by the close button and by the back-key handler registered in initCloseManager.
	/// </summary>
	public void cancelClickBackKey()
	{
        //防止关闭界面后还出现特写
        Destroy(mydefault);
        Destroy(txFire);
        tweenObject.GetComponent<AnimUILogic>().close();
	}

	/// <summary>
	/// Returns icons to Logic, hides the popup and restores the tween's scale for the next opening.
	/// After an upgrade it finds the upgrade panel by its clone name and animates that panel's
	/// total score.
	/// </summary>
	public void closeEnd()
	{
		logic.showIcon();
		Destroy (mydefault);
		UITool.CloseUI (this.gameObject);
		this.tweenObject.GetComponent<AnimUILogic> ().ResetScale ();
        if(isUp)
        {

		    GameObject upUI = GameObject.Find("UpdateUI(Clone)");
		    if( upUI != null )
		    {
			    upUI.GetComponent<UpUILogic>().initTFtrDh ();
		    }
        }
	}

	public void FBShareLevel()
	{
		GameObject.Find ("netTotalLogic").GetComponent<TotalLogicUI> ().openFbShare ();
		GameObject.Find ("netTotalLogic").GetComponent<TotalLogicUI> ().FBShareTip.SendMessage ("init", GameNotification_FaceBook.TYPE.Level);
	}

	/// <summary>
	/// Applies the one-click upgrade: it recomputes the max reachable level and raises the part by
	/// the difference, e.g. 3 to 7 passes 4 levels, with its exp and money cost. It then closes
	/// this popup and refreshes the upgrade panel. The message carries the new level; for the
	/// player it also carries the totals left after paying, while a guild upgrade sends the cost
	/// itself.
	/// </summary>
	public void quickClickOk()
	{
		Parts parts = logic.robot.getParts(logic.selectType);
		up = parts.getMaxUpLevel();
		parts.partUpdate(up.level - parts.level, up.exp, up.money);
        logic.showIcon();
		clickClose ();
		GameObject.Find ("Logic").GetComponent<Logic>().getUpUILogic ().initCont ();
		UpdateData data =new UpdateData();
		data.type = (short)logic.selectType;

		data.level = parts.level;
		
		if(Logic.isUnion == 0)
		{
			data.money = Player.Instance.money;
			data.exp = Player.Instance.exp;
		}else{
			data.money = up.money;
			data.exp = up.exp;
		}

		if(Logic.isUnion == 0)
		{
			PartsMessage.INSTANCE.SendUpdate(data);
		}else{
			UnionMessage.INSTANCE.SendUpdate(data);
		}

		logic.quickOpenMyUpdateLevel ();
	}
}
