/*
 * Controls the home screen's popups: shop, log, achievements, daily jobs, settings, reward,
 * notice, ranking, war tips, task, login gift and player detail. It opens them on request and
 * hands them their init calls by SendMessage. When GameSetting.UILD is set, Awake builds them all
 * from prefabs under otherUI. Otherwise each open method loads its prefab the first time it is
 * needed, so any window reference can be null until then. Start runs once: it hides the preloaded
 * windows and picks what greets the player, either the login gift, the promotion shop or the
 * failure notice. Many open methods send close3DUI to Home before showing their window.
 */
using UnityEngine;
using System.Collections.Generic;

public class HomeLogic : MonoBehaviour
{
    public GameObject otherUI;
    public GameObject Home;
    public GameObject screenDragCamero;
    public TipsLogic tipsLogic;
	/// <summary>
	/// Shared scratch reference for Resources.Load, set back to null after each prefab is
	/// instantiated.
	/// </summary>
	private GameObject myMill,mylog,myAchieve,myMission,mySetting,getRmbUI,dhzd,warTishi,warContTishi,noticeUi,temp,commentObject,myRank,myFailureTishi,myTask,myLGiveUI;
	private PlayerDetail myPlayerDetail;
	public StartBj startBj;
    /// <summary>
    /// Guards Start so the window setup and greeting logic run only once per component.
    /// </summary>
    private bool isLoad = false;
    public void changeScreen()
    {
        UITool.OpenUI(startBj.gameObject);
        startBj.endDH();
    }
    void Awake()
    {
        HomeRobotManager.robotList = Player.Instance.robotPlayer.robotlist;
        temp = Resources.Load("UI/prefab/dhzd", typeof(GameObject)) as GameObject;
		// dhzd is created whatever GameSetting.UILD says and starts hidden, which is why openDhzd
		// and closeDhzd need no null check.
		dhzd = NGUITools.AddChild(otherUI, temp);
		dhzd.name = "dhzd";
		UITool.CloseUI(dhzd);
		temp = null;
        if (GameSetting.UILD)
        {
            temp = Resources.Load("UI/prefab/home/Mill", typeof(GameObject)) as GameObject;
            myMill = NGUITools.AddChild(otherUI, temp);
            temp = null;
            temp = Resources.Load("UI/prefab/home/Log", typeof(GameObject)) as GameObject;
            mylog = NGUITools.AddChild(otherUI, temp);
            temp = null;
            temp = Resources.Load("UI/prefab/home/Achieve", typeof(GameObject)) as GameObject;
            myAchieve = NGUITools.AddChild(otherUI, temp);
            temp = null;
            temp = Resources.Load("UI/prefab/home/DailyJobUI", typeof(GameObject)) as GameObject;
            myMission = NGUITools.AddChild(otherUI, temp);
            temp = null;
            temp = Resources.Load("UI/prefab/home/SettingUI", typeof(GameObject)) as GameObject;
            mySetting = NGUITools.AddChild(otherUI, temp);
            temp = null;
            temp = Resources.Load("UI/prefab/home/reward", typeof(GameObject)) as GameObject;
            getRmbUI = NGUITools.AddChild(otherUI, temp);
            temp = null;
            temp = Resources.Load("UI/prefab/home/noticeUI", typeof(GameObject)) as GameObject;
            noticeUi = NGUITools.AddChild(otherUI, temp);
            temp = null;
            //评论UI
            temp = Resources.Load("UI/prefab/MarketReview", typeof(GameObject)) as GameObject;
            commentObject = NGUITools.AddChild(otherUI, temp);
            UITool.CloseUI(commentObject);
            temp = null;
            //战争提示
            temp = Resources.Load("UI/prefab/home/WarTishi", typeof(GameObject)) as GameObject;
            warTishi = NGUITools.AddChild(otherUI, temp);
            UITool.CloseUI(warTishi);
            temp = null;
            //战争对话
            temp = Resources.Load("UI/prefab/home/ContUITeacher", typeof(GameObject)) as GameObject;
            warContTishi = NGUITools.AddChild(otherUI, temp);
            UITool.CloseUI(warContTishi);
            temp = null;
            temp = Resources.Load("UI/prefab/home/RankUI", typeof(GameObject)) as GameObject;
            myRank = NGUITools.AddChild(otherUI, temp);
            temp = null;

            temp = Resources.Load("UI/prefab/home/FailureTishi", typeof(GameObject)) as GameObject;
            myFailureTishi = NGUITools.AddChild(otherUI, temp);
            UITool.CloseUI(myFailureTishi);
            temp = null;

            temp = Resources.Load("UI/prefab/home/TaskUI", typeof(GameObject)) as GameObject;
            myTask = NGUITools.AddChild(otherUI, temp);
            UITool.CloseUI(myTask);
            temp = null;

            temp = Resources.Load("UI/prefab/home/LoginGiveUI", typeof(GameObject)) as GameObject;
            myLGiveUI = NGUITools.AddChild(otherUI, temp);
            UITool.CloseUI(myLGiveUI);
            temp = null;
			
            //玩家信息页面
            temp = Resources.Load("UI/prefab/playerDetail/playerdetail", typeof(GameObject)) as GameObject;
            // The player detail page is parented to this object rather than to otherUI, and is
            // hidden right after creation.
            myPlayerDetail = NGUITools.AddChild(gameObject, temp).GetComponent<PlayerDetail>();
			UITool.CloseUI(myPlayerDetail.gameObject);
			temp = null;
        }
    }
    void Start()
    {
        if (!isLoad)
        {

            UITool.CloseUI(getRmbUI);
            UITool.CloseUI(myMill);
            UITool.CloseUI(mylog);
            UITool.CloseUI(myAchieve);
            UITool.CloseUI(commentObject);
            UITool.CloseUI(myRank);
			// tempOpenPromotion becomes isOpenPromotion only when no login gift is waiting; with a
			// gift pending, the temp flag stays set and only the gift window opens. Example: temp
			// is true and isOpenLGift is false, so isOpenPromotion becomes true, temp becomes
			// false, and the package shop (page 1) opens.
			if(Player.Instance.tempOpenPromotion && !Player.Instance.isOpenLGift){
				Player.Instance.isOpenPromotion = true;
				Player.Instance.tempOpenPromotion = false;
			}
			if(Player.Instance.isOpenPromotion && !Player.Instance.isOpenLGift){
				OpenSelectShop(1);
			}
			//3. 登入礼物
			if(Player.Instance.isOpenLGift){
				openLGiftUI();
			}
			// Runs after the greeting windows, so the failure or notice popup opens after them.
			OpenFailObj();
			
            UITool.CloseUI(myMission);
            UITool.CloseUI(mySetting);
            // tipsLogic is reassigned here, so addTips and addTips1 use this instance once Start
            // has run.
            tipsLogic = TipsLogic.getTipsLogic();
            TalkingDataManager.OnEvent("App:MainScene");
            isLoad = true;
        }
    }
	public void OpenFailObj(){
		// An isShowNotify of 0 suppresses both the failure popup and the notice window; openNotice
		// sets it to 0 for low home levels.
		if(Player.Instance.isShowNotify == 0){
            UITool.CloseUI(noticeUi);
			return ;
		}
		// An attack notice takes precedence over the notice window: the failure tip is built if
		// needed, opened and sent init, and Player.isFailAction is set.
		if(Player.Instance.noticeManage.isAttackNotice()){
            UITool.CloseUI(noticeUi);
            if (myFailureTishi == null)
            {
                temp = Resources.Load("UI/prefab/home/FailureTishi", typeof(GameObject)) as GameObject;
                myFailureTishi = NGUITools.AddChild(otherUI, temp);
                temp = null;
            }
            UITool.OpenUI(myFailureTishi);
            //下面的逻辑是显示失败的tips
            myFailureTishi.SendMessage("init");
            Player.Instance.isFailAction = true;
		}else{
			//下面的逻辑是显示未读的minssion和 nowlog
			openNotice(0);
		}
	}
	public void openTask(int type){
        if (myTask == null)
        {
            temp = Resources.Load("UI/prefab/home/TaskUI", typeof(GameObject)) as GameObject;
            myTask = NGUITools.AddChild(otherUI, temp);
            temp = null;
        }
        UITool.OpenUI(myTask);
        // The type argument reaches the task window's initUI handler unchanged.
        myTask.SendMessage("initUI",type);
        TalkingDataManager.OnEvent("Click:Btn:MainTask");
	}
	public void openComment(){
        if (commentObject == null)
        {
            //评论UI
            temp = Resources.Load("UI/prefab/MarketReview", typeof(GameObject)) as GameObject;
            commentObject = NGUITools.AddChild(otherUI, temp);
            temp = null;
        }
        UITool.OpenUI(commentObject);
	}
	
	//得到 奖励UI
    public void openGetRmbUI(Job job)
    {
        // Both reward openers share one instance of the reward prefab. They differ only in the
        // message sent: initJobReward with the Job, or initCjReward with an rmb count.
        if (getRmbUI == null)
        {
            temp = Resources.Load("UI/prefab/home/reward", typeof(GameObject)) as GameObject;
            getRmbUI = NGUITools.AddChild(otherUI, temp);
            temp = null;
        }
        UITool.OpenUI(getRmbUI);
        getRmbUI.SendMessage("initJobReward", job);
    }
    public void openGetRmbUI1(int num)
    {
        if (getRmbUI == null)
        {
            temp = Resources.Load("UI/prefab/home/reward", typeof(GameObject)) as GameObject;
            getRmbUI = NGUITools.AddChild(otherUI, temp);
            temp = null;
        }
        UITool.OpenUI(getRmbUI);
        getRmbUI.SendMessage("initCjReward", num);
    }
	//进入home
	public void closeDhzd(){
		UITool.CloseUI(dhzd);
	}
    public void openDhzd()
    {
        UITool.OpenUI(dhzd);
    }
    public void openHome()
    {
        // Opening activates Home and the drag camera before sending open3DUI; closeHome reverses
        // this, sending close3DUI before hiding them.
        UITool.OpenUI(Home);
        UITool.OpenUI(screenDragCamero);
        Home.SendMessage("open3DUI");
    }
	//关闭home
    public void closeHome()
    {
        Home.SendMessage("close3DUI");
        UITool.CloseUI(screenDragCamero);
        UITool.CloseUI(Home);
    }

	//市场界面
	public void openMill(){
		// Here close3DUI is sent only when Home is active, while openLog, openAchieve and the
		// others send it unconditionally.
		if (NGUITools.GetActive((Home)))
		{
			Home.SendMessage("close3DUI");
		}
        OpenSelectShop(3);
        // Same as openMyMill, but also sends initshopTishi to the shop.
        myMill.SendMessage("initshopTishi");
	}
	public void openMyMill(){
        if (NGUITools.GetActive((Home)))
        {
            Home.SendMessage("close3DUI");
        }
        OpenSelectShop(3);
	}
	//记录ui
	public void openLog(){
        if (mylog == null)
        {
            temp = Resources.Load("UI/prefab/home/Log", typeof(GameObject)) as GameObject;
            mylog = NGUITools.AddChild(otherUI, temp);
            temp = null;
        }
		Home.SendMessage("close3DUI");
		UITool.OpenUI (mylog);
		// deleteJobLog is called with 2 here and with 1 in openMission, in both cases after the
		// window has been opened and initialised.
		mylog.SendMessage("initDragPanel");
		//移除job通知
		Player.Instance.noticeManage.deleteJobLog(2);
	}
	//成就界面
	public void openAchieve(){
        if (myAchieve == null)
        {
            temp = Resources.Load("UI/prefab/home/Achieve", typeof(GameObject)) as GameObject;
            myAchieve = NGUITools.AddChild(otherUI, temp);
            temp = null;
        }
		// Achievements are completed before the window opens, so initRecordData and ShowCompleted
		// run after that call.
		Player.Instance.achieveGame.completeAchieve();
		Home.SendMessage("close3DUI");
		UITool.OpenUI (myAchieve);
		myAchieve.SendMessage("initDragPanel");
        myAchieve.SendMessage("initRecordData");
        myAchieve.SendMessage("ShowCompleted");
        TalkingDataManager.OnEvent("Click:Btn:Achieve");
	}
	//好友界面
	public void openFriend(){
	}
	//每日任务
	public void openMission(){
        if (myMission == null)
        {
            temp = Resources.Load("UI/prefab/home/DailyJobUI", typeof(GameObject)) as GameObject;
            myMission = NGUITools.AddChild(otherUI, temp);
            temp = null;
        }
		Home.SendMessage("close3DUI");
		UITool.OpenUI (myMission);
		myMission.SendMessage("init");
		//移除job通知
		Player.Instance.noticeManage.deleteJobLog(1);
        TalkingDataManager.OnEvent("Click:Btn:DailyJob");

	}
	//设置
	public void openSetting(){
        if (mySetting == null)
        {
            temp = Resources.Load("UI/prefab/home/SettingUI", typeof(GameObject)) as GameObject;
            mySetting = NGUITools.AddChild(otherUI, temp);
            temp = null;
        }
		Home.SendMessage("close3DUI");
		UITool.OpenUI (mySetting);
		mySetting.SendMessage("init");
	}
	//打开通知界面
	public void openNotice(int type){
		// A home level of 8 or lower sets isShowNotify to 0, which also stops OpenFailObj from
		// showing anything. For example, level 8 hides the window and level 9 shows it.
		if(Player.Instance.levelHome <= 8){
			Player.Instance.isShowNotify = 0;
            UITool.CloseUI(noticeUi);
			return ;
		}
        if (noticeUi == null)
        {
            temp = Resources.Load("UI/prefab/home/noticeUI", typeof(GameObject)) as GameObject;
            noticeUi = NGUITools.AddChild(otherUI, temp);
            temp = null;
        }
		// Only type 1 closes the 3D home UI; OpenFailObj passes 0, which leaves it running behind
		// the notice.
		if(type == 1){
			Home.SendMessage("close3DUI");
		}
		
		
		UITool.OpenUI (noticeUi);
		noticeUi.SendMessage("init");
	}
    public void addTips(string str)
    {
        // Forwards to the TipsLogic reassigned in Start.
        tipsLogic.addTips(str);
    }
    public void addTips1(string str)
    {
        tipsLogic.addTips1(str);
    }
    public void addWarTishi()
    {
        if (warTishi == null)
        {
            temp = Resources.Load("UI/prefab/home/WarTishi", typeof(GameObject)) as GameObject;
            warTishi = NGUITools.AddChild(otherUI, temp);
            temp = null;
        }
        UITool.OpenUI(warTishi);
        warTishi.SendMessage("startDH");
    }
    public void addWarContTishi(int pointId)
    {
        if (warContTishi == null)
        {
            temp = Resources.Load("UI/prefab/home/ContUITeacher", typeof(GameObject)) as GameObject;
            warContTishi = NGUITools.AddChild(otherUI, temp);
            temp = null;
        }
        UITool.OpenUI(warContTishi);
        warContTishi.GetComponent<ContTeacher>().startUI(pointId);
    }
    public void inRevengeWar()
    {
        // The attack list is rebuilt through initAtkList(0, usePvpWear), and its war HP is reset,
        // before the checks below read atklist.
        Player.Instance.robotPlayer.initAtkList(0, Player.Instance.usePvpWear);
        Player.Instance.robotPlayer.initWarHp();
        List<Robot> myCopyList = Player.Instance.robotPlayer.atklist;
        // Fewer than 3 attack robots opens the war tip with type 1 and isMax false. For example,
        // with 2 robots the method stops here and no fight loads.
        if(myCopyList.Count == 0 || myCopyList.Count < 3){
			//不满足战斗条件
			GameState.fightMode = GameState.FightMode.PVP;
			WarTishi.type = 1;
			WarTishi.isMax = false;
            addWarTishi();
			return ;
        }
		// With enough robots but partsPlayer.isMax() true, the tip opens with isMax set instead.
		if(Player.Instance.partsPlayer.isMax()){
			WarTishi.isMax = true;
            addWarTishi();
			return ;
		}
        // Only when both checks pass does the revenge fight start: the war flag is set, PVP mode
        // chosen, the otherPlayer load initialised and the load screen shown.
        OtherPlayer.isWar = true;

        GameState.fightMode = GameState.FightMode.PVP;
		Load.init("otherPlayer",false);
		UITool.loadScreen("load");

    }
    public void openRanking()
    {
        if (myRank == null)
        {
            temp = Resources.Load("UI/prefab/home/RankUI", typeof(GameObject)) as GameObject;
            myRank = NGUITools.AddChild(otherUI, temp);
            temp = null;
        }
        Home.SendMessage("close3DUI");
        UITool.OpenUI(myRank);
        myRank.SendMessage("init");
    }
    public void OpenSecretMillBtn()
    {
        Home.SendMessage("showInitSecretMillBtn");
    }
    //促销界面
    public void openPromotionUI(int type){
    }
    public void ShowPackagesShop()
    {
        OpenSelectShop(1);
    }
    private void OpenSelectShop(int select)
    {
        if (myMill == null)
        {
            temp = Resources.Load("UI/prefab/home/Mill", typeof(GameObject)) as GameObject;
            myMill = NGUITools.AddChild(otherUI, temp);
            temp = null;
        }
        // MillIndex is set before the shop opens and receives init. Page 1 gets SetPackageShop, 0
        // or 3 get SetGoldShop, and any other value only runs init.
        Mill.MillIndex = select;
        UITool.OpenUI(myMill);
        myMill.SendMessage("init");
        if (select == 1)
        {
            myMill.SendMessage("SetPackageShop");
            TalkingDataManager.OnEvent("Click:Btn:HomeShopPackage");
        }
        else if (select == 0 || select == 3)
        {
            myMill.SendMessage("SetGoldShop");
            TalkingDataManager.OnEvent("Click:Btn:HomeShopGold");
        }
    }
	
	//登入礼物
	public void openLGiftUI(){
        if (myLGiveUI == null)
        {
            temp = Resources.Load("UI/prefab/home/LoginGiveUI", typeof(GameObject)) as GameObject;
            myLGiveUI = NGUITools.AddChild(otherUI, temp);
            temp = null;
        }
        UITool.OpenUI(myLGiveUI);
        myLGiveUI.SendMessage("init");
        TalkingDataManager.OnEvent("Click:Btn:GiftUI");
	}
	
    /// <summary>
    /// 角色详细按钮
    /// </summary>
    public void OpenPlayerDetail()
    {
        if (myPlayerDetail == null)
        {
            temp = Resources.Load("UI/prefab/playerDetail/playerdetail", typeof(GameObject)) as GameObject;
            // Parented to this object as in Awake, and hidden at once so the OpenUI below does the
            // showing.
            myPlayerDetail = NGUITools.AddChild(gameObject, temp).GetComponent<PlayerDetail>();
            UITool.CloseUI(myPlayerDetail.gameObject);
            temp = null;
        }
		UITool.OpenUI(myPlayerDetail.gameObject);
        myPlayerDetail.ShowMySelf();
        TalkingDataManager.OnEvent("Click:Btn:PlayerDetail");
    }

}
