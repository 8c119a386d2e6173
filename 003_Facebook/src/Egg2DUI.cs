/*
 * Runs the 2D side of the post-battle egg screen, where the player pays gold or diamonds to open
 * reward eggs one at a time. Start reads the egg prices and rewards from
 * Player.Instance.pvpWarEnd, spawns the error tip, shop (Mill) and detail panels under UI, and
 * draws every reward icon. eggRewardNum counts opened eggs and indexes every per-egg array.
 * eggclickNum checks the balance, then rewardLogic charges and grants the reward, and the counter
 * advances. The detail and animation methods then read the previous index, eggRewardNum-1. The
 * first Update hides the spawned panels and starts the startBj intro animation.
 */
using UnityEngine;
using System.Collections.Generic;

public class Egg2DUI : MonoBehaviour {
	public GameObject leftObject;//解锁开始
	public GameObject rightObject;//解锁结束
	public GameObject moneyTishi;
	public List<GameObject> headList;
	public UILabel moneyNum;
	public UILabel rmbNum;
	public GameObject dhEnd;
	public GameObject whiteObject;
	public UILabel reWardNum;
	public UISprite moneySprite;

	public GameObject UI;//3DUI存放处
	/// <summary>
	/// Index of the next egg to open. It rises only after a successful eggclickNum, so
	/// eggRewardNum-1 is the egg just opened.
	/// </summary>
	private int eggRewardNum=0;
	private PvpWarEnd pvpWarEnd;
	private GameObject myMill;
	private GameObject errorTishi;
	private GameObject iconCont;
	private GameObject temp;//实例化提示商店用临时变量

	public StartBj startBj;//开始解锁时开始缩放屏幕动画
	public UILabel partLabel;
	private string partLabelText;

	public List<UISprite> spriteList;//取代部件显示数量为0时的图标
	public EggAD eggAd;

	/// <summary>
	/// False until the first Update has closed the panels and started the intro animation once.
	/// </summary>
	private bool isLoad;
	private int count=6;

	//返回主界面动画结束调用
	public void changeScreen()
	{
		UITool.OpenUI(startBj.gameObject);
		startBj.endDH();
	}

	void Awake()
	{
		TeacherData.screen="warEgg";
	}

	// Use this for initialization
	void Start () {
		// Must be cached before initEggMoney, which indexes pvpWarEnd's price arrays.
		pvpWarEnd=Player.Instance.pvpWarEnd;
		///获取下次打开金币或者钻石
		initEggMoney();
		temp=Resources.Load("UI/prefab/ErrorTishi", typeof(GameObject))as GameObject;
		errorTishi=NGUITools.AddChild(UI, temp);
		///关闭提示
		UITool.CloseUI(errorTishi);
		temp=null;

		temp=Resources.Load("UI/prefab/home/Mill", typeof(GameObject))as GameObject;
		myMill=NGUITools.AddChild(UI, temp);
		temp=null;

		temp=Resources.Load("UI/prefab/eggWar/tIconCont", typeof(GameObject))as GameObject;
		iconCont=NGUITools.AddChild(UI, temp);
		temp=null;
		moneyNum.text=UITool.getLongToString(Player.Instance.money);
		rmbNum.text=UITool.getLongToString(Player.Instance.rmb);

		// Opened here but closed again by the first Update.
		UITool.OpenUI(dhEnd);
		initParts();
		partLabelText=Localization.instance.Get("pvpeggpartlabel");
	}

	private void initEggMoney()
	{
		// Once every egg is opened, the guard fails and the price labels keep their last values.
		if(eggRewardNum<pvpWarEnd.eggNum)
		{
			// Type 0 is a gold price and any other value is a diamond (rmb) price. The icon height
			// is set to suit each sprite.
			if(pvpWarEnd.eggMoneyType[eggRewardNum]==0)
			{
				moneySprite.spriteName="money";
				moneySprite.GetComponent<UIWidget>().height=43;
			}
			else
			{
				moneySprite.spriteName="rmb";
				moneySprite.GetComponent<UIWidget>().height=36;
			}
			///改变2d界面打开需要的数量
			if(pvpWarEnd.eggMoneyNum[eggRewardNum]>0)
			{
				reWardNum.text="x"+pvpWarEnd.eggMoneyNum[eggRewardNum];
			}
			else
			{
				reWardNum.text=Localization.instance.Get("free");
				eggAd.CloseAdButton();
			}
		}
	}

	//点击解锁具体蛋逻辑
	public bool eggclickNum(bool isAd)
	{
		// A paid open with too little gold shows a tip, and with too few diamonds it opens the
		// Mill shop. Both return false without changing state. An ad-driven open (isAd true) skips
		// both checks.
		if(pvpWarEnd.eggMoneyType[eggRewardNum]==0)
		{
			//金币类型
			if(!isAd && Player.Instance.money<pvpWarEnd.eggMoneyNum[eggRewardNum])
			{
				TipsLogic tipsLogic=TipsLogic.getTipsLogic();
				tipsLogic.addTips(Localization.instance.Get("noMoney"));
				return false;
			}
		}
		else
		{
			if(!isAd && Player.Instance.rmb<pvpWarEnd.eggMoneyNum[eggRewardNum])
			{
				UITool.OpenUI(myMill);
				myMill.SendMessage("init");
				myMill.SendMessage("initDragPanel");
				return false;
			}
		}
		// rewardLogic must run before the increment because it charges and grants using the
		// current eggRewardNum. initEggMoney then shows the price of the following egg.
		rewardLogic(isAd);
		eggRewardNum++;
		initEggMoney();
		UITool.CloseUI(moneyTishi);
		return true;
	}

	///奖励逻辑,以及下一次打开所需的钱或钻
	private void rewardLogic(bool isAd)
	{
		//消费逻辑
		if(!isAd)
		{
			if(pvpWarEnd.eggMoneyType[eggRewardNum]==0)
			{
				Player.Instance.addMoney(-pvpWarEnd.eggMoneyNum[eggRewardNum]);
			}
			else
			{
				Player.Instance.addRmb(-pvpWarEnd.eggMoneyNum[eggRewardNum], "GET_EGG_PART_COST");
			}
		}
		///奖励部件逻辑
		RewardData rewardData=pvpWarEnd.totalList[eggRewardNum];
		// Reward types are handled as follows: 0 or 1 is a part, 2 mood, 3 berg, 4 money and 5 a
		// stock part made with addPartsGame1. Each branch reports the open with SendEgg, passing
		// the part's gameId for parts and 0 otherwise.
		if(rewardData.type<=1)
		{
			Parts parts=pvpWarEnd.partsMap[eggRewardNum];
			Player.Instance.partsPlayer.addParts(parts.gameId,(int)parts.type,parts.id,parts.level,parts.weaponBufferNum);
			FBShareLogic.shopReward=parts.getPartsName();

            PvpEndMessage.INSTANCE.SendEgg(eggRewardNum, parts.gameId, rewardData, isAd);
		}
		else if(rewardData.type==2)
		{
			Player.Instance.moodGame.addMood(rewardData.moodName,rewardData.moodNum);
			FBShareLogic.shopReward=Localization.instance.Get(rewardData.moodName)+Localization.instance.Get("chips");

            PvpEndMessage.INSTANCE.SendEgg(eggRewardNum, 0, rewardData, isAd);
		}
		else if(rewardData.type==3)
		{
            Player.Instance.bergGame.addBerg(rewardData.bergId, rewardData.bergNum);

            PvpEndMessage.INSTANCE.SendEgg(eggRewardNum, 0, rewardData, isAd);
		}
		else if(rewardData.type==4)
		{
			Player.Instance.addMoney(rewardData.moneyNum);
			FBShareLogic.shopReward=Localization.instance.Get("money")+rewardData.moneyNum;

            PvpEndMessage.INSTANCE.SendEgg(eggRewardNum, 0, rewardData, isAd);
		}
		else if(rewardData.type==5)
		{
			Parts part= Player.Instance.partsDadaManage.addPartsGame1(7, rewardData.samepId, 1, 0, null);
			Player.Instance.partsPlayer.addMyPartsNum(part, rewardData.samePNum);

            PvpEndMessage.INSTANCE.SendEgg(eggRewardNum, 0, rewardData, isAd);
		}
		// Refreshes both balances after the charge and any money reward.
		moneyNum.text=UITool.getLongToString(Player.Instance.money);
		rmbNum.text=UITool.getLongToString(Player.Instance.rmb);
	}

	//显示打了某一个蛋出现的蛋的详情
	public void openDhEnd()
	{
		UITool.OpenUI (dhEnd);
		dhEnd.SendMessage ("init",eggRewardNum-1);
	}

	//出现炸开蛋的动画
	public void openWhite()
	{
		UITool.OpenUI(whiteObject);
		TweenAlpha[] tweenAlphas=whiteObject.GetComponents<TweenAlpha>();
		// Resetting alpha to 0 before playing the first TweenAlpha makes the flash start from
		// transparent. closeWhite plays the second one, so whiteObject needs at least two.
		tweenAlphas[0].alpha=0;
		TweenAlpha.MyStart(tweenAlphas[0], -1);
	}

	public void closeWhite()
	{
		TweenAlpha[] tweenAlphas=whiteObject.GetComponents<TweenAlpha>();
		TweenAlpha.MyStart(tweenAlphas[1], -1);
	}

	//闪光关闭
	public void closeWhiteEnd()
	{
		UITool.CloseUI(whiteObject);
	}

	public void initParts()
	{
		// For each reward slot i, parts draw a skinned icon into headList[i] and hide the
		// spriteList[i] placeholder. Other types show the placeholder with a type-specific sprite
		// and size. Both lists need at least totalList.Count entries.
		pvpWarEnd=Player.Instance.pvpWarEnd;
		IconTrans iconTrans=Player.Instance.iconTrans;
		for(int i=0;i<pvpWarEnd.totalList.Count;i++)
		{
			if(pvpWarEnd.totalList[i].type<=1)
			{
				PartsSkinCreator partsSkinCreator=headList[i].GetComponent<PartsSkinCreator>();
				partsSkinCreator.CreateSkin(pvpWarEnd.partsMap[pvpWarEnd.totalList[i].partsIndex], "NGUI",iconTrans);
				UITool.CloseUI(spriteList[i].gameObject);
			}
			else if(pvpWarEnd.totalList[i].type==2)
			{
				UITool.OpenUI(spriteList[i].gameObject);
				spriteList[i].spriteName="samename1";
			}
			else if(pvpWarEnd.totalList[i].type==3)
			{
				UITool.OpenUI(spriteList[i].gameObject);
			}
			else if(pvpWarEnd.totalList[i].type==4)
			{
				UITool.OpenUI(spriteList[i].gameObject);
				spriteList[i].spriteName="money";
				spriteList[i].width=70;
				spriteList[i].height=70;
			}
			else if(pvpWarEnd.totalList[i].type==5)
			{
				UITool.OpenUI(spriteList[i].gameObject);
				spriteList[i].spriteName="samePart1";
				spriteList[i].width=100;
				spriteList[i].height=97;
			}
		}
	}

	public void openCont()
	{
		UITool.OpenUI(iconCont);
		// Uses eggRewardNum-1, so it is only valid after at least one egg has been opened.
		iconCont.SendMessage("initPartsCont",Player.Instance.pvpWarEnd.partsMap[eggRewardNum-1]);
		iconCont.SendMessage("startDh");
	}

	//在最后一个蛋出现蛋的详情时一定打开，再调转到主UI
	public void returnClick()
	{
		Load.init("home",false);
		Load.isHomeLoad=true;
		// Starts the home load before the closing screen animation runs.
		changeScreen();
	}

    // Update is called once per frame
    void Update()
    {
        // Rewritten every frame, so diamond changes from other code show up at once. Unlike Start,
        // this uses plain ToString rather than getLongToString.
        rmbNum.text = Player.Instance.rmb.ToString();
        if (!isLoad)
        {
            UITool.CloseUI(myMill);
            UITool.CloseUI(dhEnd);
            UITool.CloseUI(iconCont);
            startBj.startDH();
            isLoad = true;
        }
    }

	//打开箭头
	public void openJian()
	{
		UITool.OpenUI (leftObject);
		UITool.OpenUI (rightObject);
	}

	//关闭箭头
	public void closeJian()
	{
		UITool.CloseUI (leftObject);
		UITool.CloseUI (rightObject);
	}

	//Ad是否显示判断
	public bool IsADOpen()
	{
		// True only right after the first egg is opened, and only if the second egg has a positive
		// price. For example, eggRewardNum 1 with eggMoneyNum[1] = 50 gives true, while
		// eggMoneyNum[1] = 0 gives false.
		return eggRewardNum==1 && pvpWarEnd.eggMoneyNum[eggRewardNum]>0;
	}
}
