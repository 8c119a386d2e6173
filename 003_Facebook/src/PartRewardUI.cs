/*
 * Runs the 2D side of the parts-draw screen. It shows the player's two currencies and the
 * free-draw countdown on the selection panel, and it switches between the selection panel and the
 * draw panel. Draw requests go by SendMessage to the draw panel and to the object named
 * "PartsRewardLogic", which controls the 3D scene. Each draw entry point pushes
 * openSelectUIKeyback onto CloseManager, so the back key returns to selection. Update runs a
 * one-time setup on its first frame after Start or myinit: it hides the Mill and icon panels and,
 * when a tutorial flag is set, starts a type 0 draw. The hand, white flash and card steps are
 * public methods; closeWhite plays the second fade and opens pai.
 */
using UnityEngine;
public class PartRewardUI : MonoBehaviour {

    public GameObject hand;
    public GameObject pai;
    public GameObject tx;
    public GameObject white;

    public UILabel rmbLabel;
    public UILabel moneyLabel;

    public GameObject UI;
    //进入选择界面
    public GameObject selectUI;
    //抽取出零件界面
    public GameObject rewardParts;
    public UILabel endTime;
    private TipsLogic tipsLogic;
    private GameObject myMill;
    private GameObject partsRewardLogic;
    private GameObject iconCont;
    public StartBj startBj;
    public GameObject freeTip;
    public GameObject btnPartNormalObj;
    private bool isLoad = false;
    private int sTime = 0;
    private int sTime1 = 0;
    private GameObject temp;
    /// <summary>
    /// Both changeScreen variants open startBj and differ only in which end animation they call;
    /// close chooses between them with GameSetting.UILD.
    /// </summary>
    public void changeScreen()
    {
        UITool.OpenUI(startBj.gameObject);
        startBj.endDH();
    }
    public void changeScreen1()
    {
        UITool.OpenUI(startBj.gameObject);
        startBj.endDH1();
    }
    
	// Use this for initialization
	void Start () {
       
        // With UILD set, the Mill and tIconCont prefabs are built under UI in advance. Update
        // hides them on its first frame, and openMill and OpenIconContUI reuse them instead of
        // loading them again.
        if (GameSetting.UILD)
        {
            temp = Resources.Load("UI/prefab/home/Mill") as GameObject;
            myMill = NGUITools.AddChild(UI, temp);
            temp = null;
            temp = Resources.Load("UI/prefab/eggWar/tIconCont") as GameObject;
            iconCont = NGUITools.AddChild(UI, temp);
            temp = null;
        }
        initSelectUI();
        
        partsRewardLogic = GameObject.Find("PartsRewardLogic");
       
        // Start sets isUpdageTeach when the reward tutorial is unfinished, so the first Update
        // starts a type 0 draw. myinit clears the flag and draws at once instead.
        if (!TeacherData.isRewarOk())
        {
            //提交教程
            TeacherData.isUpdageTeach = true;
        }
        
	}
    /**初始化 */
    public void myinit()
    {
        initSelectUI();
        partsRewardLogic = GameObject.Find("PartsRewardLogic");
        if (!TeacherData.isRewarOk())
        {
            //提交教程
            TeacherData.isUpdageTeach = false;
            rmbRewardClick(0);
        }
        //开场动画特效
        UITool.CloseUI(tx);
        // Clearing isLoad makes the next Update rerun its first-frame setup: hide the panels,
        // fetch tipsLogic and start the startBj animation.
        isLoad = false;
    }
    /**逻辑 */
    void Update()
    {
        if (isLoad == false)
        {
            UITool.CloseUI(myMill);
            UITool.CloseUI(iconCont);
            if (TeacherData.isUpdageTeach)
            {
                TeacherData.isUpdageTeach = false;
                //回调普通抽零件
                rmbRewardClick(0);
            }
            // tipsLogic is fetched only here, so the "maxCont" tip in the draw handlers is skipped
            // if they run before this first Update.
            tipsLogic = TipsLogic.getTipsLogic();
            isLoad = true;
            startBj.startDH();
        }
        else
        {

        }
    }
    /**打开手*/
    public void openHand()
    {
        UITool.OpenUI(hand);
    }
    /**关闭手*/
    public void closHand()
    {
        UITool.CloseUI(hand);
    }
    /**打开特效 */
    public void openTx()
    {
        //确保游戏中只有一个tx
        UITool.CloseUI(tx);
        UITool.OpenUI(tx);
    }
    public void openWhite()
    {
       
        this.closHand();
        UITool.OpenUI(white);
        // white carries at least two TweenAlpha components. Index 0 fades in here and index 1 runs
        // in closeWhite, so the component order on the object matters.
        TweenAlpha[] ta = white.GetComponents<TweenAlpha>();
        TweenAlpha.MyStart(ta[0]);
        AudioManager.PlaySoundOnce("Sound111_baipingshan");
    }
    public void closeWhite()
    {
        TweenAlpha[] ta = white.GetComponents<TweenAlpha>();
        TweenAlpha.MyStart(ta[1]);
        UITool.OpenUI(pai);
        pai.SendMessage("init");
    }
    public void closeWhiteEnd()
    {
        UITool.CloseUI(white);
    }
    /**初始化零件 */
    private void initSelectUI()
    {
        rmbLabel.text = UITool.getLongToString(Player.Instance.rmb);
        moneyLabel.text = UITool.getLongToString(Player.Instance.money);

        if (ActivityCont.ShowTip())
        {
            UITool.OpenUI(freeTip);
            UITool.CloseUI(endTime.gameObject);
        }
        else
        {
            // Seconds left until the nearer of the two free-draw end times. For example, endTime
            // 500, endTimeIron 300 and a realtime of 100 give 400 and 200, so 200 is shown.
            this.sTime = ActivityCont.endTime - (int)Time.realtimeSinceStartup;
            this.sTime1 = ActivityCont.endTimeIron - (int)Time.realtimeSinceStartup;
            if(sTime>sTime1){
                sTime = sTime1;
            }
            UITool.CloseUI(freeTip);
            endTime.text = Localization.instance.Get("nextfreegetball") + UITool.TimeToString(sTime);
        }
    }
    /**
     * 进入选择界面
     */
    public void openSelectUI()
    {
        openSelectUIKeyback();
        CloseManager.DoTuchClose();
    }
    /// <summary>
    /// Serves as the back-key handler pushed by both draw methods. openSelectUI calls it and then
    /// also calls CloseManager.DoTuchClose.
    /// </summary>
    public void openSelectUIKeyback()
    {
        UITool.OpenUI(selectUI);
        UITool.CloseUI(rewardParts);
        initSelectUI();
        //关闭3d地图
        partsRewardLogic.SendMessage("closeReward3D");
    }
    /**点击零件界面充值 */
    public void initRmb()
    {
      rmbLabel.text=  UITool.getLongToString(Player.Instance.rmb);
      //抽零件界面
      if (rewardParts != null && NGUITools.GetActive(rewardParts))
      {
          rewardParts.SendMessage("initRmb");
      }
    }
    /**点击打开mill */
    public void openMill()
    {
        // openMill and openMyMill load the Mill prefab on demand when Start did not create it.
        // They differ only in the second message sent.
        if (myMill == null)
        {
            temp = Resources.Load("UI/prefab/home/Mill") as GameObject;
            myMill = NGUITools.AddChild(UI, temp);
            temp = null;
        }
        UITool.OpenUI(myMill);
        myMill.SendMessage("init");
        myMill.SendMessage("initshopTishi");
    }
    // 仓库
    public void openMyMill()
    {
        if (myMill == null)
        {
            temp = Resources.Load("UI/prefab/home/Mill") as GameObject;
            myMill = NGUITools.AddChild(UI, temp);
            temp = null;
        }
        UITool.OpenUI(myMill);
        myMill.SendMessage("init");
        myMill.SendMessage("initDragPanel");
    }
    /**1000点击*/
    public void moneyRewardClick()
    {
        // When the parts inventory is full, the handler shows the maxCont tip if it can and opens
        // nothing.
        if (Player.Instance.partsPlayer.isMax())
        {
            if (tipsLogic != null)
            {
                tipsLogic.addTips(Localization.instance.Get("maxCont"));
            }
            return;
        }
        UITool.OpenUI(rewardParts);
        // Same flow as rmbRewardClick with the type fixed at 3. RewardParts.type is static and is
        // also read by RewardEnd.
        RewardParts.type = 3;
        rewardParts.SendMessage("start", true);
        partsRewardLogic.SendMessage("openReward3D");
        UITool.CloseUI(selectUI);
        //开启KeyBack
        CloseManager.BackEvent be = new CloseManager.BackEvent(openSelectUIKeyback);
        CloseManager.PushEvent(be);
    }
    /**普通的自由点击 */
    public void rmbRewardClick(int id)
    {
        if (Player.Instance.partsPlayer.isMax())
        {
            if (tipsLogic != null)
            {
                tipsLogic.addTips(Localization.instance.Get("maxCont"));
            }
            return;
        }
        UITool.OpenUI(rewardParts);
        // The type is set before "start" is sent, so the draw panel reads the new value when it
        // starts.
        RewardParts.type = id;
        rewardParts.SendMessage("start", true);
        partsRewardLogic.SendMessage("openReward3D");
        UITool.CloseUI(selectUI);
        //开启KeyBack
        CloseManager.BackEvent be = new CloseManager.BackEvent(openSelectUIKeyback);
        CloseManager.PushEvent(be);
    }
    /**退出 */
    public void close()
    {
        Load.init("home", false);

        if (GameSetting.UILD)
        {
            changeScreen();
        }
        else
        {
            changeScreen1();
        }
       
    }
    /**打开IconCont界面 */
    public void OpenIconContUI(int num)
    {
        if (iconCont == null)
        {
            temp = Resources.Load("UI/prefab/eggWar/tIconCont") as GameObject;
            iconCont = NGUITools.AddChild(UI, temp);
            temp = null;
        }
        UITool.OpenUI(iconCont);
        RewardPartsData m = Player.Instance.rewardData;
        // num indexes rewardData.partsMap; RewardEnd.checkClick passes the index of the reward it
        // is showing.
        iconCont.SendMessage("initPartsCont",m.partsMap[num]);
        iconCont.SendMessage("startDh");
    }
    /**分享 */
    public void FbShareReward()
    {
        // Looks up netTotalLogic by name on every call, then opens the share panel and initialises
        // its tip with 3.
        GameObject netTotalLogic = GameObject.Find("netTotalLogic");
        netTotalLogic.GetComponent<TotalLogicUI>().openFbShare();
        netTotalLogic.GetComponent<TotalLogicUI>().FBShareTip.SendMessage("init",3);
    }
}
