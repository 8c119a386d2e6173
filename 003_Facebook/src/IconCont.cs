/*
 * Shows a detail popup for one Parts item and handles giving up that item. initPartsCont chooses
 * between an exp-style layout and a weapon or part layout. It fills the name, level, faction
 * value, stars and up to three property rows, and caches the loss amounts. lossClick shows those
 * amounts, and lossTishOkClick credits them to the player or the union, depending on
 * Logic.isUnion. initPartsContNextLevel rewrites the same labels as green "value(+difference)"
 * text, and end() turns them white again. The skill click handlers pop one tishiList entry, and
 * Update hides all of them three seconds later.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class IconCont : MonoBehaviour
{
	public GameObject levelObject;

	public GameObject factionObject;

	public GameObject expObject;

	public GameObject useExpObject;

	public UILabel useExpNum;

	public UILabel myname;

	public UILabel levelNum;

	public UILabel factionNum;

	public UISprite exp;

	/// <summary>
	/// proPertyList, proPertyNumList and proPertyIconList are indexed together by row, so each
	/// needs at least as many entries as the rows shown (up to three).
	/// </summary>
	public List<UILabel> proPertyList;

	public List<UILabel> proPertyNumList;

	/// <summary>
	/// Applied by initPartsContNextLevel to the level, faction and property texts; end() sets those
	/// back to white.
	/// </summary>
	public UnityEngine.Color mygreen = new UnityEngine.Color(0.07058824f, 0.95686275f, 0.25882354f, 1f);

	public GameObject tweenObj;

	public GameObject skillUI;

	/// <summary>
	/// Slot j shows bufferId[j], so this list and labelList need at least as many entries as a
	/// weapon's bufferId array.
	/// </summary>
	public List<GameObject> skillList;

	public List<UILabel> labelList;

	/// <summary>
	/// Indexed directly: 0 to 2 by clickSkill1 to clickSkill3, and 3 and 4 by clickPartSkill1 and
	/// clickPartSkill2, so every handler needs at least five entries.
	/// </summary>
	public List<GameObject> tishiList;

	/// <summary>
	/// Looked up in Start from the scene object named "Logic"; stays null if that object is absent,
	/// which is why lossTishOkClick checks it before each use.
	/// </summary>
	private Logic logic;

	/// <summary>
	/// Set by the click handlers; Update hides every tishiList entry once Time.time passes endTime,
	/// three seconds after the latest click.
	/// </summary>
	private bool isTishi;

	private float endTime;

	/// <summary>
	/// Static so it can be set before the popup is initialised; when true, initPartsCont opens the
	/// loss dialog at once, and both loss handlers clear it.
	/// </summary>
	public static bool isOpenLoss = false;

	public GameObject weaponBg;

	public GameObject partBg;

	public GameObject partPanel;

	public UILabel titleCont;

	/// <summary>
	/// Star objects opened in order up to the part's rarity.
	/// </summary>
	public List<GameObject> starList;

	public UISprite partSameQualitySprite;

	public UISprite partSameNameSprite;

	public UILabel partSameQualityLabel;

	public UILabel partSameNameLabel;

	public UILabel sameQualityLabel;

	public UILabel sameNameLabel;

	/// <summary>
	/// Cached in initPartsCont for non-weapon parts and shown later by clickPartSkill2.
	/// </summary>
	private string sameNameString;

	public GameObject nameSprite;

	public GameObject plane1;

	public List<UISprite> proPertyIconList;

	public UISprite itemSprite;

	public GameObject lossObj;

	public GameObject lossTishi;

	public UILabel lossMoneyLabel;

	public UILabel lossExpLabel;

	public UILabel lossMoodLabel;

	public UILabel lossPartLabel;

	public UISprite lossPartSprite;

	public UILabel lossPartTipLabel;

	/// <summary>
	/// Once initSameLabelNull sets this to null, initPartsCont skips every ChangeSameLabel call;
	/// nothing in this class assigns it again.
	/// </summary>
	public GameObject partSameLevelObj;

	public UILabel partSameLevelLabel;

	public GameObject same1Obj;

	public GameObject same2Obj;

	public UISprite same1Icon;

	public UISprite same2Icon;

	public UILabel same1Label;

	public UILabel same2Label;

	public UISprite sameBj;

	public UILabel addLabel;

	/// <summary>
	/// Sprite name from qualityData.lossPart[2], shown next to the returned part count in the loss
	/// dialog.
	/// </summary>
	private string sname = string.Empty;

	/// <summary>
	/// Cleared at the start of each property pass; decides whether ChangeSameLabel writes the first
	/// or the second slot.
	/// </summary>
	private bool isSame1Haved;

	/// <summary>
	/// moneyLossNum through partId are cached by initMoneyLossNum; lossClick displays them and
	/// lossTishOkClick credits all except money.
	/// </summary>
	private int moneyLossNum;

	private int expLossNum;

	private int moodLossNum;

	private int partNum;

	private int partId;

	private int xi;

	public GameObject expIcon;

	public UILabel expAbout;

	/// <summary>
	/// Last Parts passed to initPartsCont; lossClick dereferences it, so initPartsCont must have
	/// run first.
	/// </summary>
	private Parts mypart;

	private void Start()
	{
		GameObject gameObject = GameObject.Find("Logic");
		if (gameObject != null)
		{
			this.logic = gameObject.GetComponent<Logic>();
		}
	}

	/// <summary>
	/// After the deadline it clears isTishi, then zeroes each entry's scale before closing it, so
	/// the next scale tween starts from nothing.
	/// </summary>
	private void Update()
	{
		if (this.isTishi && Time.time >= this.endTime)
		{
			this.isTishi = false;
			for (int i = 0; i < this.tishiList.Count; i++)
			{
				this.tishiList[i].transform.localScale = Vector3.zero;
				UITool.CloseUI(this.tishiList[i]);
			}
		}
	}

	/// <summary>
	/// tweenObj must carry an AnimUILogic component, as must lossTishi for the loss handlers.
	/// </summary>
	public void startDh()
	{
		this.tweenObj.GetComponent<AnimUILogic>().start();
	}

	/// <summary>
	/// Closes the popup at once and resets the animation scale, with no close animation and no
	/// partsReward check.
	/// </summary>
	public void cancelClick()
	{
		UITool.CloseUI(base.gameObject);
		this.tweenObj.GetComponent<AnimUILogic>().ResetScale();
	}

	/// <summary>
	/// Runs CloseManager.DoTuchClose, then the same closing steps as the back key.
	/// </summary>
	public void click()
	{
		CloseManager.DoTuchClose();
		this.cancelClickBackKey();
	}

	/// <summary>
	/// Registered as the back event by initExpCont and initPartsCont. It starts the close animation
	/// and, on the partsReward screen, sets TotalLogic.isReturnHome.
	/// </summary>
	public void cancelClickBackKey()
	{
		this.tweenObj.GetComponent<AnimUILogic>().close();
		if (TeacherData.screen.Equals("partsReward"))
		{
			TotalLogic.isReturnHome = true;
		}
	}

	/// <summary>
	/// If isOpenLoss is set, the dialog was opened automatically during init, so it closes both the
	/// popup and the dialog directly and calls DoTuchClose a second time. Otherwise it only
	/// animates the dialog closed.
	/// </summary>
	public void lossTishiclick()
	{
		CloseManager.DoTuchClose();

		if (IconCont.isOpenLoss)
		{
			IconCont.isOpenLoss = false;
			CloseManager.DoTuchClose();
			UITool.CloseUI(base.gameObject);
			UITool.CloseUI(this.lossTishi);
		}
		else
		{
            this.cancelClickBackKey2();
		}
	}

	/// <summary>
	/// Back-key handler pushed by lossClick; like cancelClickBackKey, but it animates lossTishi
	/// instead of tweenObj.
	/// </summary>
	public void cancelClickBackKey2()
	{
		this.lossTishi.GetComponent<AnimUILogic>().close();
		if (TeacherData.screen.Equals("partsReward"))
		{
			TotalLogic.isReturnHome = true;
		}
	}

	public void cancelLossTishClick()
	{
		this.lossTishi.GetComponent<AnimUILogic>().ResetScale();
		UITool.CloseUI(this.lossTishi);
	}

	/// <summary>
	/// Confirms giving up the part: closes the dialog, starts a TweenScale on the popup, calls
	/// DoTuchClose twice, removes the entry through logic, credits the cached exp, mood and parts,
	/// and finally runs logic.lossPartsLogic.
	/// </summary>
	public void lossTishOkClick()
	{
		if (IconCont.isOpenLoss)
		{
			IconCont.isOpenLoss = false;
		}
		this.lossTishi.GetComponent<AnimUILogic>().ResetScale();
		UITool.CloseUI(this.lossTishi);
        // Index 1 requires at least two TweenScale components on tweenObj and its children; fewer
        // throws before anything is credited.
        TweenScale[] tweenScale=tweenObj.GetComponentsInChildren<TweenScale>();
        TweenScale.MyStart(tweenScale[1], -1.0f);
        CloseManager.DoTuchClose();
        CloseManager.DoTuchClose();
		if (this.logic != null)
		{
			this.logic.lossRemoveTev();
		}
		// An isUnion of 0 credits the player's own exp, mood and parts; any other value credits
		// the union's.
		if (Logic.isUnion == 0)
		{
			Player.Instance.addExp(this.expLossNum);
            Player.Instance.moodGame.addMood("samename", this.moodLossNum);
			if (this.partNum > 0)
			{
				// Builds a Parts for partId with the same addPartsGame1 arguments lossClick uses,
				// then adds partNum of it.
				Parts parts = Player.Instance.partsDadaManage.addPartsGame1((short)7, this.partId, 1, 0, null);
                Player.Instance.partsPlayer.addMyPartsNum(parts, this.partNum);
			}
		}
		else
		{
			Player.Instance.myunion.myUnion.addExp(this.expLossNum);
            Player.Instance.myunion.myUnion.unionMood.addMood("samename", this.moodLossNum);
			if (this.partNum > 0)
			{
				Parts parts2 = Player.Instance.partsDadaManage.addPartsGame1((short)7, this.partId, 1, 0, null);
                Player.Instance.myunion.myUnion.unionParts.addMyPartsNum(parts2, this.partNum);
			}
		}
		if (this.logic != null)
		{
			this.logic.lossPartsLogic();
		}
	}

	/// <summary>
	/// In union mode it returns silently when isAddWar(true) is false. A part whose person name is
	/// "spider" shows the noLoss tip instead of opening the dialog.
	/// </summary>
	public void lossClick()
	{
		if (Logic.isUnion == 1 && !Player.Instance.myunion.isAddWar(true))
		{
			return;
		}
        if (mypart.getPersonName().Equals("spider"))
        {
            TipsLogic.getTipsLogic().addTips1(Localization.instance.Get("noLoss"));
            return;
        }
		UITool.OpenUI(this.lossTishi);
		this.lossMoneyLabel.text = this.moneyLossNum.ToString();
		this.lossExpLabel.text = this.expLossNum.ToString();
		this.lossMoodLabel.text = "X " + this.moodLossNum.ToString();
		this.lossPartLabel.text = "X " + this.partNum.ToString();
		this.lossPartSprite.spriteName = this.sname;
		// num is the level printed in the tip. With partNum above 0 it is the level of a Parts
		// built from partId, with partNum 0 it is 1, and a negative partNum leaves it at 0.
		int num = 0;
		if (this.partNum > 0)
		{
			Parts parts = Player.Instance.partsDadaManage.addPartsGame1((short)7, this.partId, 1, 0, null);
			num = parts.level;
		}
		else if (this.partNum == 0)
		{
			num = 1;
		}
		
		this.lossPartTipLabel.text = string.Format(Localization.instance.Get("decomposeupdatetip"), num.ToString());
        this.lossTishi.GetComponent<AnimUILogic>().start();
		// Pushes cancelClickBackKey2 on top of the event initPartsCont already pushed, so the back
		// key closes this dialog first.
		CloseManager.BackEvent backEvent = new CloseManager.BackEvent(new CloseManager.BackEvent.BackEventHandler(this.cancelClickBackKey2));
		CloseManager.PushEvent(backEvent);
	}

	/// <summary>
	/// lossPart is read as id, count and sprite name; for example "12", "3", "x" gives partId 12,
	/// partNum 3 and sname "x". int.Parse throws on non-numeric id or count, and fewer than three
	/// entries throw an index error.
	/// </summary>
	private void initMoneyLossNum(Parts parts)
	{
		this.moneyLossNum = parts.getSellPrice();
		this.expLossNum = parts.useExp;
        this.moodLossNum = Player.Instance.moodGame.getLevelFMoodNum(parts);
		QualityData qualityData = Player.Instance.partsDadaManage.getQualityData(parts.getQualityType());
		this.partId = int.Parse(qualityData.lossPart[0]);
		this.partNum = int.Parse(qualityData.lossPart[1]);
		this.sname = qualityData.lossPart[2];
	}

	/// <summary>
	/// Turns the green text from initPartsContNextLevel back to white, then closes the popup.
	/// </summary>
	public void end()
	{
		this.levelNum.color = UnityEngine.Color.white;
		this.factionNum.color = UnityEngine.Color.white;
		for (int i = 0; i < this.proPertyNumList.Count; i++)
		{
			this.proPertyNumList[i].color = UnityEngine.Color.white;
		}
		UITool.CloseUI(base.gameObject);
	}

	/// <summary>
	/// Layout for EXP and SAMEPART parts: it hides the part, weapon, name and loss widgets and
	/// shows only the useExp value. expIcon and the iconcontexpadd text appear only for EXP;
	/// SAMEPART gets iconcontDadd.
	/// </summary>
	public void initExpCont(Parts parts)
	{
		UITool.CloseUI(this.partPanel);
		UITool.CloseUI(this.plane1);
		UITool.CloseUI(this.nameSprite);
		UITool.CloseUI(this.skillUI);
		UITool.CloseUI(this.itemSprite.gameObject);
		UITool.OpenUI(this.useExpObject);
		if (parts.type == Constant.PartsTYPE.EXP)
		{
			UITool.OpenUI(this.expIcon);
			this.expAbout.text = Localization.instance.Get("iconcontexpadd");
		}
		else
		{
			UITool.CloseUI(this.expIcon);
			this.expAbout.text = Localization.instance.Get("iconcontDadd");
		}
		UITool.CloseUI(this.myname.gameObject);
		this.titleCont.text = parts.getPartsName();
		this.useExpNum.text = parts.useExp.ToString();
		UITool.CloseUI(this.lossObj);
		CloseManager.BackEvent backEvent = new CloseManager.BackEvent(new CloseManager.BackEvent.BackEventHandler(this.cancelClickBackKey));
		CloseManager.PushEvent(backEvent);
	}

	/// <summary>
	/// Must be called before initPartsCont to hide the same-level box, and the effect lasts for
	/// this object's lifetime because the field is nulled.
	/// </summary>
	public void initSameLabelNull()
	{
		if (this.partSameLevelObj != null)
		{
			UITool.CloseUI(this.partSameLevelObj);
			this.partSameLevelObj = null;
		}
	}

	public void initPartsCont(Parts parts)
	{
		// Stored before the early return, so lossClick also sees exp-style parts.
		this.mypart = parts;
		if (parts.type == Constant.PartsTYPE.EXP || parts.type == Constant.PartsTYPE.SAMEPART)
		{
			this.initExpCont(parts);
			return;
		}
		// addLabel is optional; when present it shows "+addQuality", for example "+2", and it is
		// hidden when addQuality is 0.
		if (parts.addQuality == 0)
		{
			if (this.addLabel != null)
			{
				UITool.CloseUI(this.addLabel.gameObject);
			}
		}
		else if (this.addLabel != null)
		{
			UITool.OpenUI(this.addLabel.gameObject);
			this.addLabel.text = "+" + parts.addQuality;
		}
		if (parts.type == Constant.PartsTYPE.WEAPON)
		{
			UITool.OpenUI(this.plane1);
			UITool.OpenUI(this.nameSprite);
			UITool.OpenUI(this.skillUI);
			UITool.CloseUI(this.partPanel);
			UITool.OpenUI(this.titleCont.gameObject);
			UITool.OpenUI(this.itemSprite.gameObject);
            // For example, a weapon type string "Gun" gives the sprite name "itemgun".
            this.itemSprite.spriteName = "item" + parts.getWeaponTypeString.ToLower();
			this.titleCont.text = Localization.instance.Get("iconconttitleweapon");
			this.initSkill(parts);
		}
		else
		{
			UITool.OpenUI(this.plane1);
			UITool.OpenUI(this.nameSprite);
			UITool.CloseUI(this.skillUI);
			UITool.OpenUI(this.partBg);
			UITool.OpenUI(this.partPanel);
			UITool.OpenUI(this.titleCont.gameObject);
			UITool.CloseUI(this.itemSprite.gameObject);
			
			string actorName = parts.getActorName();
			Buffer sameNameBuffer = Player.Instance.bufferDataManage.getSameNameBuffer(actorName);
			int partSameId = sameNameBuffer.id;
			this.partSameNameSprite.spriteName = Player.Instance.bufferDataManage.getBufferIcon(partSameId).ToString();
			
			string t = Localization.instance.Get("weaponset1");
			this.partSameQualityLabel.text = string.Format(t, Localization.instance.Get(parts.getActorName()));
			
			string format = Localization.instance.Get("iconcontsamename");
			this.partSameNameLabel.text =string.Format(format, Localization.instance.Get(parts.getActorName()));
			UITool.OpenUI(this.titleCont.gameObject);
			this.titleCont.text = Localization.instance.Get("iconconttitlepart");
			QualityData qualityData = Player.Instance.partsDadaManage.getQualityData(parts.getQualityType());
			int sameQualityNum = qualityData.sameQualityNum;
			
			sameNameBuffer = Player.Instance.bufferDataManage.getSameNameBuffer(parts.getActorName());
			this.sameNameString = Player.Instance.bufferDataManage.getSameNameBufferCont(sameNameBuffer.id);
		}
		UITool.CloseUI(this.useExpObject);
		UITool.OpenUI(this.myname.gameObject);
		this.myname.text = parts.getPartsName();
		// The level reads "level/max", for example "5/20"; in union mode the level row is hidden
		// and its text cleared.
		if (Logic.isUnion == 0)
		{
			UITool.OpenUI(this.levelObject);
			this.levelNum.text = string.Concat(new object[]
			{
				parts.level,
				"/",
				parts.getQualityMaxLvel()
			});
		}
		else
		{
			UITool.CloseUI(this.levelObject);
			this.levelNum.text = string.Empty;
		}
		if (Logic.isUnion == 0)
		{
			this.factionNum.text = parts.fraction.ToString();
		}
		else
		{
			// In union mode the faction value comes from chargeData.getFillFra instead of
			// parts.fraction.
			this.factionNum.text = Player.Instance.chargeData.getFillFra(parts).ToString();
		}
		this.nameSprite.SendMessage("init", parts);
		// Closes every star, then opens the first rarity stars; a rarity above starList.Count
		// throws.
		int rarity = parts.rarity;
		for (int i = 0; i < this.starList.Count; i++)
		{
			UITool.CloseUI(this.starList[i]);
		}
		for (int j = 0; j < rarity; j++)
		{
			UITool.OpenUI(this.starList[j]);
		}
		
		// Property codes: 1 attack, 2 defence, 3 hp, 4 crit, 100 faction value, and anything else
		// a buff row. Only the first three codes are shown, so a list of five fills rows 0 to 2.
		List<int> list;
		if (Logic.isUnion == 0)
		{
			list = parts.getData();
		}
		else
		{
			list = parts.getDataFration();
		}
		int shownCount = list.Count;
		if (shownCount > 3)
		{
			shownCount = 3;
		}
		for (int k = 0; k < this.proPertyList.Count; k++)
		{
			UITool.CloseUI(this.proPertyList[k].gameObject);
		}
		for (int l = 0; l < shownCount; l++)
		{
			UITool.OpenUI(this.proPertyList[l].gameObject);
		}
		this.isSame1Haved = false;
		for (int m = 0; m < shownCount; m++)
		{
			if (list[m] == 1)
			{
				this.proPertyList[m].text = Localization.instance.Get("atk");
				this.proPertyNumList[m].text = parts.atk.ToString();
				this.proPertyIconList[m].spriteName = "attack";
				this.proPertyIconList[m].width = 23;
				this.proPertyIconList[m].height = 23;
                this.proPertyNumList[m].fontSize = 18;
				
				// getSameLevelNum takes 0 to 3 for codes 1 to 4, and 100 for code 100.
				if (this.partSameLevelObj != null)
				{
					this.ChangeSameLabel(parts.getSameLevelNum(0), "attack", parts);
				}
			}
			else
			{
				if (list[m] == 2)
				{
					this.proPertyList[m].text = Localization.instance.Get("def");
					this.proPertyIconList[m].spriteName = "def";
					this.proPertyIconList[m].width = 17;
					this.proPertyIconList[m].height = 18;
					this.proPertyNumList[m].text = parts.def.ToString();
                    this.proPertyNumList[m].fontSize = 18;
					
					if (this.partSameLevelObj != null)
					{
						this.ChangeSameLabel(parts.getSameLevelNum(1), "def", parts);
						continue;
					}
					continue;
				}
				else if (list[m] == 3)
				{
					this.proPertyList[m].text = Localization.instance.Get("hp");
					this.proPertyIconList[m].spriteName = "hp";
					this.proPertyIconList[m].width = 17;
					this.proPertyIconList[m].height = 16;
					this.proPertyNumList[m].text = parts.hp.ToString();
                    this.proPertyNumList[m].fontSize = 18;
					
					if (this.partSameLevelObj != null)
					{
						this.ChangeSameLabel(parts.getSameLevelNum(2), "hp", parts);
						continue;
					}
					continue;
				}
				else if (list[m] == 4)
				{
					this.proPertyList[m].text = Localization.instance.Get("crit");
					this.proPertyIconList[m].spriteName = "cril";
					this.proPertyIconList[m].width = 16;
					this.proPertyIconList[m].height = 22;
					// crit is stored in tenths: 125 shows "12.5%", and the same-level delta is
					// scaled the same way.
					this.proPertyNumList[m].text = parts.crit / 10f + "%";
                    this.proPertyNumList[m].fontSize = 18;
					
					if (this.partSameLevelObj != null)
					{
						this.ChangeSameLabel(parts.getSameLevelNum(3) / 10f, "cril", parts);
						continue;
					}
					continue;
				}
				else if (list[m] == 100)
				{
					this.proPertyList[m].text = Localization.instance.Get("iconcontpower");
					this.proPertyIconList[m].spriteName = "fraction";
					this.proPertyIconList[m].width = 46;
					this.proPertyIconList[m].height = 46;
					if (Logic.isUnion == 0)
					{
						this.proPertyNumList[m].text = parts.fraction.ToString();
					}
					else
					{
						this.proPertyNumList[m].text = Player.Instance.chargeData.getFillFra(parts).ToString();
					}
                    this.proPertyNumList[m].fontSize = 18;
					
					if (this.partSameLevelObj != null)
					{
						this.ChangeSameLabel(parts.getSameLevelNum(100), "fraction", parts);
						continue;
					}
					continue;
				}
				else
				{
					// Buff rows use font size 16 and bufferId[0]'s icon, and they close the
					// same-level box even if an earlier row opened it.
					this.proPertyList[m].text = Localization.instance.Get("buff");
					BufferDataManage bufferDataManage = Player.Instance.bufferDataManage;
					this.proPertyNumList[m].text = bufferDataManage.getBufferCont(parts);
                    this.proPertyNumList[m].fontSize = 16;
					
					this.proPertyIconList[m].spriteName = bufferDataManage.getBufferIcon(parts.bufferId[0]).ToString();
					this.proPertyIconList[m].width = 36;
					this.proPertyIconList[m].height = 36;
					
					if (this.partSameLevelObj != null)
					{
						UITool.CloseUI(this.partSameLevelObj);
					}
				}
			}
		}
		// Shows the loss button and caches the amounts that lossClick and lossTishOkClick use.
		if (this.lossObj != null)
		{
			if (parts.type != Constant.PartsTYPE.EXP)
			{
				UITool.OpenUI(this.lossObj);
				this.initMoneyLossNum(parts);
			}
			else
			{
				UITool.CloseUI(this.lossObj);
			}
		}
		// Clears any tips left visible from a previous popup.
		for (int n = 0; n < this.tishiList.Count; n++)
		{
			this.tishiList[n].transform.localScale = Vector3.zero;
			UITool.CloseUI(this.tishiList[n]);
		}
		// The amounts shown come from initMoneyLossNum above, which runs only when lossObj is
		// assigned.
		if (IconCont.isOpenLoss)
		{
			this.lossClick();
		}
		CloseManager.BackEvent backEvent = new CloseManager.BackEvent(new CloseManager.BackEvent.BackEventHandler(this.cancelClickBackKey));
		CloseManager.PushEvent(backEvent);
	}

	/// <summary>
	/// Compares parts, the new state, with myParts, the current one: atk 120 against 100 shows
	/// "120(+20)", all in mygreen. The level always shows "(+1)". Here code 100 falls into the buff
	/// branch, and no stars, icons or back event are touched.
	/// </summary>
	public void initPartsContNextLevel(Parts parts, Parts myParts)
	{
		this.myname.text = parts.getPartsName();
		Color color = this.mygreen;
		if (Logic.isUnion == 0)
		{
			UITool.OpenUI(this.levelObject);
			this.levelNum.text = string.Concat(new object[]
			{
				parts.level,
				"(+",
				1,
				")"
			});
		}
		else
		{
			UITool.CloseUI(this.levelObject);
			this.levelNum.text = string.Empty;
		}
		this.levelNum.color = color;
		this.factionNum.text = string.Concat(new object[]
		{
			parts.fraction,
			"(+",
			parts.fraction - myParts.fraction,
			")"
		});
		this.factionNum.color = color;
		List<int> data = parts.getData();
		int num = data.Count;
		if (num > 3)
		{
			num = 3;
		}
		for (int i = 0; i < this.proPertyList.Count; i++)
		{
			UITool.CloseUI(this.proPertyList[i].gameObject);
		}
		for (int j = 0; j < num; j++)
		{
			UITool.OpenUI(this.proPertyList[j].gameObject);
		}
		for (int k = 0; k < num; k++)
		{
			if (data[k] == 1)
			{
				this.proPertyList[k].text = Localization.instance.Get("atk");
				this.proPertyNumList[k].text = string.Concat(new object[]
				{
					parts.atk,
					"(+",
					parts.atk - myParts.atk,
					")"
				});
				this.proPertyNumList[k].color = color;
			}
			else if (data[k] == 2)
			{
				this.proPertyList[k].text = Localization.instance.Get("def");
				this.proPertyNumList[k].text = string.Concat(new object[]
				{
					parts.def,
					"(+",
					parts.def - myParts.def,
					")"
				});
				this.proPertyNumList[k].color = color;
			}
			else if (data[k] == 3)
			{
				this.proPertyList[k].text = Localization.instance.Get("hp");
				this.proPertyNumList[k].text = string.Concat(new object[]
				{
					parts.hp,
					"(+",
					parts.hp - myParts.hp,
					")"
				});
				this.proPertyNumList[k].color = color;
			}
			else if (data[k] == 4)
			{
				this.proPertyList[k].text = Localization.instance.Get("crit");
				// For example, 150 against 120 tenths gives "15(+3)%".
				float num2 = (float)parts.crit / 10f;
				float num3 = (float)myParts.crit / 10f;
				this.proPertyNumList[k].text = string.Concat(new object[]
				{
					num2,
					"(+",
					num2 - num3,
					")%"
				});
				this.proPertyNumList[k].color = color;
			}
			else
			{
				this.proPertyList[k].text = Localization.instance.Get("buff");
				BufferDataManage bufferDataManage = Player.Instance.bufferDataManage;
				this.proPertyNumList[k].text = bufferDataManage.getBufferContAndColorGreen(parts, parts.bufferNum, myParts.bufferNum);
			}
		}
		float level = (float)parts.level;
		// The bar fill is level/maxLevel, so level 10 of 40 gives 0.25.
		this.exp.fillAmount = level / (float)parts.maxLevel;
		if (parts.addQuality == 0)
		{
			if (this.addLabel != null)
			{
				UITool.CloseUI(this.addLabel.gameObject);
			}
		}
		else if (this.addLabel != null)
		{
			UITool.OpenUI(this.addLabel.gameObject);
			this.addLabel.text = "+" + parts.addQuality;
		}
	}

	/// <summary>
	/// Closes every skill slot, then opens the slot for each bufferId entry that isn't -1 and fills
	/// its icon and its getBufferCont1 text; a -1 entry leaves that slot closed.
	/// </summary>
	private void initSkill(Parts parts)
	{
		short[] array = parts.bufferId;
		for (int i = 0; i < this.skillList.Count; i++)
		{
			UITool.CloseUI(this.skillList[i]);
		}
		for (int j = 0; j < array.Length; j++)
		{
			if (array[j] != -1)
			{
				UITool.OpenUI(this.skillList[j]);
				UISprite componentInChildren = this.skillList[j].GetComponentInChildren<UISprite>();
				int num = Player.Instance.bufferDataManage.getBufferIcon(array[j]);
				componentInChildren.spriteName = num.ToString();
				this.labelList[j].text = Player.Instance.bufferDataManage.getBufferCont1(parts, j, array[j]);
			}
		}
	}

	/// <summary>
	/// Hides all tips at zero scale, opens entry 0, tweens it to full local scale over 0.5 s with
	/// easeOutBack, and sets a three-second deadline for Update.
	/// </summary>
	public void clickSkill1()
	{
		for (int i = 0; i < this.tishiList.Count; i++)
		{
			this.tishiList[i].transform.localScale = Vector3.zero;
			UITool.CloseUI(this.tishiList[i]);
		}
		UITool.OpenUI(this.tishiList[0]);
		iTween.ScaleTo(this.tishiList[0], iTween.Hash(new object[]
		{
			"Scale",
			Vector3.one,
			"easetype",
			iTween.EaseType.easeOutBack,
			"time",
			0.5f,
			"islocal",
			true
		}));
		this.isTishi = true;
		this.endTime = Time.time + 3f;
	}

	/// <summary>
	/// Same steps as clickSkill1, for entry 1.
	/// </summary>
	public void clickSkill2()
	{
		for (int i = 0; i < this.tishiList.Count; i++)
		{
			this.tishiList[i].transform.localScale = Vector3.zero;
			UITool.CloseUI(this.tishiList[i]);
		}
		UITool.OpenUI(this.tishiList[1]);
		iTween.ScaleTo(this.tishiList[1], iTween.Hash(new object[]
		{
			"Scale",
			Vector3.one,
			"easetype",
			iTween.EaseType.easeOutBack,
			"time",
			0.5f,
			"islocal",
			true
		}));
		this.isTishi = true;
		this.endTime = Time.time + 3f;
	}

	/// <summary>
	/// Same steps as clickSkill1, for entry 2.
	/// </summary>
	public void clickSkill3()
	{
		for (int i = 0; i < this.tishiList.Count; i++)
		{
			this.tishiList[i].transform.localScale = Vector3.zero;
			UITool.CloseUI(this.tishiList[i]);
		}
		UITool.OpenUI(this.tishiList[2]);
		iTween.ScaleTo(this.tishiList[2], iTween.Hash(new object[]
		{
			"Scale",
			Vector3.one,
			"easetype",
			iTween.EaseType.easeOutBack,
			"time",
			0.5f,
			"islocal",
			true
		}));
		this.isTishi = true;
		this.endTime = Time.time + 3f;
	}

	/// <summary>
	/// Same steps as clickSkill1 for entry 3; it also sets the weaponset2 text.
	/// </summary>
	public void clickPartSkill1()
	{
		for (int i = 0; i < this.tishiList.Count; i++)
		{
			this.tishiList[i].transform.localScale = Vector3.zero;
			UITool.CloseUI(this.tishiList[i]);
		}
		UITool.OpenUI(this.tishiList[3]);
		iTween.ScaleTo(this.tishiList[3], iTween.Hash(new object[]
		{
			"Scale",
			Vector3.one,
			"easetype",
			iTween.EaseType.easeOutBack,
			"time",
			0.5f,
			"islocal",
			true
		}));
		this.sameQualityLabel.text = Localization.instance.Get("weaponset2");
		this.isTishi = true;
		this.endTime = Time.time + 3f;
	}

	/// <summary>
	/// Same steps for entry 4; sameNameString stays null until initPartsCont has shown a non-weapon
	/// part.
	/// </summary>
	public void clickPartSkill2()
	{
		for (int i = 0; i < this.tishiList.Count; i++)
		{
			this.tishiList[i].transform.localScale = Vector3.zero;
			UITool.CloseUI(this.tishiList[i]);
		}
		UITool.OpenUI(this.tishiList[4]);
		iTween.ScaleTo(this.tishiList[4], iTween.Hash(new object[]
		{
			"Scale",
			Vector3.one,
			"easetype",
			iTween.EaseType.easeOutBack,
			"time",
			0.5f,
			"islocal",
			true
		}));
		this.sameNameLabel.text = this.sameNameString;
		this.isTishi = true;
		this.endTime = Time.time + 3f;
	}

	/// <summary>
	/// Fills up to two same-level slots. The first call after the flag is cleared uses same1,
	/// closes same2 and sets the background height to 115; later calls overwrite same2 and set it
	/// to 120. A non-negative num shows in green with "+" (3 gives "+3"), a negative one in red (-2
	/// gives "-2").
	/// </summary>
	private void ChangeSameLabel(float num, string name, Parts part)
	{
		UITool.OpenUI(this.partSameLevelObj);
		if (Logic.isUnion == 0)
		{
			this.partSameLevelLabel.text = Localization.instance.Get("partsamelevel");
		}
		else
		{
			this.partSameLevelLabel.text = Localization.instance.Get("guildtips27");
		}
		if (num >= 0f)
		{
			if (!this.isSame1Haved)
			{
				UITool.OpenUI(this.same1Obj);
				UITool.CloseUI(this.same2Obj);
				this.same1Label.text = "+" + num.ToString();
				this.same1Label.color = UnityEngine.Color.green;
                sameBj.height = 115;
				this.same1Icon.spriteName = name;
				this.isSame1Haved = true;
			}
			else
			{
				UITool.OpenUI(this.same2Obj);
				this.same2Label.text = "+" + num.ToString();
				this.same2Label.color = UnityEngine.Color.green;
                sameBj.height = 120;
				this.same2Icon.spriteName = name;
			}
		}
		else if (!this.isSame1Haved)
		{
			UITool.OpenUI(this.same1Obj);
			UITool.CloseUI(this.same2Obj);
			this.same1Label.text = num.ToString();
			this.same1Label.color = UnityEngine.Color.red;
            sameBj.height = 115;
			this.same1Icon.spriteName = name;
			this.isSame1Haved = true;
		}
		else
		{
			UITool.OpenUI(this.same2Obj);
			this.same2Label.text = num.ToString();
			this.same2Label.color = UnityEngine.Color.red;
            sameBj.height = 120;
			this.same2Icon.spriteName = name;
		}
	}
}
