/*
 * Shows the result panel for one entry of the end-of-PvP reward list, chosen by index in init.
 * init shows the matching preview from partsList and parks the rest. It fills the labels from
 * either a Parts (reward type 0 or 1) or a counted reward (types 2 to 5), then starts two looping
 * light rotations. A loading overlay stays up until the preview gains children, and Update keeps
 * checking for that. For parts, init also works out the sell-off values that sellClick shows in a
 * confirm dialog and lossTishOkClick applies.
 */
using UnityEngine;
using System.Collections.Generic;

public class EggDhEnd : MonoBehaviour
{
	public UISprite partsQutily;
	
    public GameObject sell;
    public GameObject light;
    public GameObject light2;
    public GameObject myHead;
    public List<GameObject> partsList;
    public UILabel partsName;
    public UILabel partsName1;
    public GameObject con;
    public GameObject down;
    private Vector3 v = new Vector3(0,0,-1000);

    /// <summary>
    /// Star-row offsets, indexed by rarity - 1. Rarity 3 gives x 60 and rarity 5 gives x 0, so
    /// rarity must be 1 to 5.
    /// </summary>
    private Vector3[] vp = new Vector3[] { new Vector3(120,0,0), new Vector3(90, 0, 0), new Vector3(60,0,0),
                                            new Vector3(30,0,0),new Vector3(0,0,0)};
    /// <summary>
    /// Start angle that nilight1ui resets light2 to on each cycle.
    /// </summary>
    private Vector3 vv = new Vector3(0,0,-359);
    private bool isDh;
    private int myPartsNum;
    private GameObject eggConcel;
    private GameObject drag;
    public GameObject egg2D;

    public GameObject topObj;
    public List<GameObject> startList;
    public GameObject startObj;

    private GameObject loadingParts;
    private GameObject temp;
    private Parts parts;
    private RewardData data;
    public GameObject lossTishi;
    public UILabel lossMoneyLabel;
    public UILabel lossExpLabel;
    public UILabel lossMoodLabel;
    public UILabel lossPartLabel;
    public UILabel moneyLabel;
	public UISprite lossPartSprite;
    private int moneyLossNum;
    private int expLossNum;
    private int moodLossNum;
    private int partNum;
    private int partId;
	
	private string sname=string.Empty;

    void Start()
    {
        eggConcel = GameObject.Find("eggConcel");
        drag = GameObject.Find("drag");
    }

    public void initTop()
    {
        // parts is null for non-part rewards, since init clears it first, so the star bar is
        // hidden.
        if (parts == null)
        {
            UITool.CloseUI(topObj);
            return;
        }
        UITool.OpenUI(topObj);
        for (int i = 0; i < startList.Count; i++)
        {
            UITool.CloseUI(startList[i]);
        }
        // Lights the first rarity stars; this needs rarity to be no more than startList.Count.
        for (int i = 0; i < parts.rarity; i++)
        {
            UITool.OpenUI(startList[i]);
        }
        startObj.transform.localPosition = vp[parts.rarity - 1];
    }

    public void init(int partsNum)
    {
        // Cleared so a part from an earlier call cannot drive initTop or the sell dialog for a
        // non-part reward.
        parts = null;
        data = Player.Instance.pvpWarEnd.totalList[partsNum];
        for (int i = 0; i < partsList.Count; i++)
        {
			myPartsNum = partsNum;

            if (partsNum != i)
            {
                // Parks every other preview at y 100000 so only the chosen one is in view.
                partsList[i].transform.localPosition = new Vector3(partsList[i].transform.position.x, 100000, partsList[i].transform.position.z);
            }
            else
            {
                partsList[i].transform.localPosition = v;
                // Part rewards (type 0 or 1) are shown at double scale; other rewards use normal
                // scale.
                if (data.type <= 1)
                {
                    partsList[i].transform.localScale = new Vector3(2, 2, 2);
                }
                else
                {
                    partsList[i].transform.localScale = Vector3.one;
                }
            }
        }
        if (data.type <= 1)
        {
            // partsMap uses the same index as totalList.
            parts = Player.Instance.pvpWarEnd.partsMap[partsNum];
			partsName.text = parts.getPartsName();
            // EXP parts get no quality badge and no sell-off values.
            if (parts.type == Constant.PartsTYPE.EXP)
            {
				UITool.CloseUI(partsQutily.gameObject);
			}
            else
            {
				UITool.OpenUI(partsQutily.gameObject);
				partsQutily.SendMessage("init", parts);
            }
            UITool.OpenUI(partsName.gameObject);
            UITool.CloseUI(partsName1.gameObject);
            UITool.OpenUI(down);
            UITool.CloseUI(con);
            if(parts.type != Constant.PartsTYPE.EXP)
            {
                moneyLossNum = parts.getSellPrice();
                expLossNum = parts.useExp;
                moodLossNum = Player.Instance.moodGame.getLevelFMoodNum(parts);
                QualityData qData = Player.Instance.partsDadaManage.getQualityData(parts.getQualityType());
                // lossPart holds the bonus part's id, count and sprite name as strings. int.Parse
                // throws if the first two are not integers.
                partId = int.Parse(qData.lossPart[0]);
                partNum = int.Parse(qData.lossPart[1]);
				sname = qData.lossPart[2];
            }
			FBShareLogic.winReward = parts.getPartsName();
        }
        else
        {
            UITool.CloseUI(partsQutily.gameObject);
            UITool.CloseUI(partsName.gameObject);
            UITool.OpenUI(partsName1.gameObject);
            UITool.OpenUI(con);
            UITool.CloseUI(down);
            if (data.type == 2)
            {
				// Mood reward text: localized mood name, then the localized "chips" text, then "x"
				// and the count.
				partsName1.text = Localization.instance.Get(data.moodName)+ Localization.instance.Get("chips") + "x" + data.moodNum;
            }
            else if (data.type == 3)
            {
                Berg berg = Player.Instance.bergGame.getBerg(Player.Instance.pvpWarEnd.totalList[partsNum].bergId);
                partsName1.text = berg.bergName() + "x" + data.bergNum;
            }
            else if (data.type == 4)
            {
				partsName1.text = "x" + data.moneyNum;
            }
            else if (data.type == 5)
            {
                // Gets a Parts for data.samepId only to read its display name.
                Parts p = Player.Instance.partsDadaManage.addPartsGame1(7, data.samepId, 1, 0, null);
				partsName1.text = p.getPartsName() + "x" + data.samePNum;
            }
			// The share text is whatever label was built for this reward type.
			FBShareLogic.winReward = partsName1.text;
        }
        // Starts two independent endless rotations, one on light and one on light2.
        light1ui();
        nilight1ui();
        // The loading prefab is instantiated once and reused by later init calls.
        if (!loadingParts)
        {
            temp = Resources.Load("UI/prefab/partstLoading", typeof(GameObject)) as GameObject;
            loadingParts = NGUITools.AddChild(gameObject, temp);
            temp = null;
        }
        // Shows the overlay unless the preview already has more than one child. From then on
        // Update hides it as soon as any child exists.
        if (partsList[myPartsNum].transform.childCount > 1)
        {
            UITool.CloseUI(loadingParts);
        }
        else
        {
            UITool.OpenUI(loadingParts);
        }
        initTop();
        AudioManager.PlaySoundOnce("Sound44_shouhuolingjian");
    }


    /// <summary>
    /// Each frame, hides the overlay once the current preview has a child, and shows it again if
    /// the preview becomes empty.
    /// </summary>
    void Update()
    {
        if (NGUITools.GetActive(loadingParts))
        {
            if (partsList[myPartsNum].transform.childCount > 0)
            {
                UITool.CloseUI(loadingParts);
            }
        }
        else
        {
            if (partsList[myPartsNum].transform.childCount == 0)
            {
                UITool.OpenUI(loadingParts);
            }
        }
    }

    /// <summary>
    /// light1ui and light2ui name each other as oncomplete. light turns to z -179 and then to -359,
    /// 2.5 s per half, and the cycle never ends on its own.
    /// </summary>
    public void light1ui() {
        iTween.RotateTo(light, iTween.Hash("z", -179f, "easetype", iTween.EaseType.linear, "time", 2.5f, "islocal", true, "oncomplete", "light2ui", "oncompletetarget", this.gameObject));
    }

    public void light2ui()
    {
        iTween.RotateTo(light, iTween.Hash("z", -359f, "easetype", iTween.EaseType.linear, "time", 2.5f, "islocal", true, "oncomplete", "light1ui", "oncompletetarget", this.gameObject));
    }

    /// <summary>
    /// light2 is reset to -359, then rises to -179 and then to 0, 4 s per half. Its angle goes up
    /// while light's goes down.
    /// </summary>
    public void nilight1ui()
    {
        light2.transform.localEulerAngles = vv;
        iTween.RotateTo(light2, iTween.Hash("z", -179f, "easetype", iTween.EaseType.linear, "time", 4f, "islocal", true, "oncomplete", "nilight2ui", "oncompletetarget", this.gameObject));
    }

    public void nilight2ui()
    {
        iTween.RotateTo(light2, iTween.Hash("z", 0f, "easetype", iTween.EaseType.linear, "time", 4f, "islocal", true, "oncomplete", "nilight1ui", "oncompletetarget", this.gameObject));
    }

    public void checkClick()
    {
       egg2D.SendMessage("openCont");
    }

    public void cancelClick()
    {
        UITool.CloseUI(gameObject);
        eggConcel.SendMessage("closeCurrentEgg");
        UITool.OpenUI(drag);
        // Parks the shown preview off-screen so it does not remain visible behind the egg view.
        partsList[myPartsNum].transform.localPosition = new Vector3(0, 100000, 0);
    }
    public void FbShareWinReward()
    {
        GameObject totalNet = GameObject.Find("netTotalLogic");
        totalNet.GetComponent<TotalLogicUI>().openFbShare();
        totalNet.GetComponent<TotalLogicUI>().FBShareTip.SendMessage("init", 4);
    }
    public void sellClick()
    {
        UITool.OpenUI(lossTishi);
        lossMoneyLabel.text = moneyLossNum.ToString();
        lossExpLabel.text = expLossNum.ToString();
        lossMoodLabel.text = moodLossNum.ToString();
        lossPartLabel.text = partNum.ToString();
		lossPartSprite.spriteName = sname;
        lossTishi.GetComponent<AnimUILogic>().start();
        // Registers the back-key handler so the back key closes the dialog.
        CloseManager.BackEvent backEvent = new CloseManager.BackEvent(lossTishiclickKeyBack);
        CloseManager.PushEvent(backEvent);
    }
    public void lossTishiclick()
    {
        lossTishiclickKeyBack();
        // The touch path closes the dialog itself, then notifies CloseManager through DoTuchClose.
        CloseManager.DoTuchClose();
    }
    public void cancelLossTishClick()
    {
        lossTishi.GetComponent<AnimUILogic>().ResetScale();
        UITool.CloseUI(lossTishi);
    }
    public void lossTishiclickKeyBack()
    {
        lossTishi.GetComponent<AnimUILogic>().close();
    }
    public void lossTishOkClick()
    {
        // Needs parts to be set, so it needs a type 0 or 1 reward from the last init.
        if (parts.type != Constant.PartsTYPE.EXP)
        {
            // Removes the part, then credits the money, exp and mood that init worked out for it.
            Player.Instance.partsPlayer.removeParts2(parts.type, parts.gameId);
            Player.Instance.addMoney(moneyLossNum);
            Player.Instance.addExp(expLossNum);
            Player.Instance.moodGame.addMood("samename", moodLossNum);
			// A bonus part is granted only when the quality data gives a positive count.
			if (partNum > 0)
			{
				Parts p = Player.Instance.partsDadaManage.addPartsGame1(7, partId, 1, 0, null);
				Player.Instance.partsPlayer.addMyPartsNum(p, partNum);
			}
            moneyLabel.text = Player.Instance.money.ToString();
            PartsMessage.INSTANCE.SendCastOff(parts.gameId);
            UITool.CloseUI(lossTishi);
            // Closes the result panel and hands control back to the egg list.
            cancelClick();
            CloseManager.DoTuchClose();
        }
    }
}
