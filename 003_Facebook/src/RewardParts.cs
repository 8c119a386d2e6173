/*
 * Drives the parts lottery panel. start records whether draws cost rmb and calls init, which fills
 * the balance labels and sets up the two draw buttons according to the shared static type.
 * clickOnce and clickFive check limits, charge rmb, hide the buttons and ask the server for the
 * reward when networked. Both then send openRewardDh to PartsRewardLogic and arm a 3.2 s timer,
 * after which Update sends openEgg. That happens only once the static isSendMessage is false; this
 * class clears it itself only when offline. closeRewardEndClick restores the buttons for the next
 * draw.
 */
using UnityEngine; 
using System.Collections;
 
using System.Collections.Generic; 


public class RewardParts : MonoBehaviour
{

    public GameObject cancelObject;
    public GameObject rewardEnd;
    public GameObject button1Object;
    public GameObject button2Object;
    public UILabel titleContLabel;
    public UILabel button1Label;
    public UILabel button2Label;
    public UILabel button1NumLabel;
    public UISprite button1Sprite;
    public UISprite button1Bj;
    public UILabel button2NumLabel;
    public UISprite button2Sprite;
    public UISprite button2Bj;
    public GameObject adButton1;
    public GameObject adButton2;
    public UILabel moneyNum;
    public UILabel rmbNum;
    /// <summary>
    /// Panel mode shared by every method and also used to index the ActivityCont cost arrays. 2
    /// shows a single centered button and a robot reward. 3 is the free or video mode with
    /// countdowns. Any other value is a paid draw.
    /// </summary>
    public static int type = 0;
    /// <summary>
    /// headList and spriteList run parallel to rewardData.totalList. Slot i shows reward i either
    /// as a spinning 3D skin on headList[i] or as a flat sprite on spriteList[i].
    /// </summary>
    public List<GameObject> headList;
    public List<UISprite> spriteList;
    private bool isRmb;
    private bool isRecordStart;
    /// <summary>
    /// Stays true while a networked draw waits. The draw methods clear it here only when offline,
    /// and Update opens the egg only after it is false.
    /// </summary>
    public static bool isSendMessage;
    private TipsLogic tipsLogic;
    private GameObject partsReward2D;
    private GameObject partsRewardLogic;
    /// <summary>
    /// Time.time at which Update may send openEgg, set 3.2 s after a draw starts.
    /// </summary>
    private float dhEndtime;

    public UILabel freeTimeLabel;
    public UILabel freeTimeLabel2;

    public UILabel myFreeTimeLabel;
    public UILabel myfreeTimeLabel2;

    public GameObject freeTip;

    public UILabel tenLabel;

    private UIAtlas moodatlas;
    private UIAtlas bergAtlas;
    public UILabel freeTishi1;
    public UILabel freeTishi2;
    public GameObject helpO;
    public RewardPartsAD adUi;
    private bool isDH;
    private void Start()
    {
        // Both objects are looked up by name once. The draw, cancel and close methods send
        // messages to them, so they must exist in the scene when this panel starts.
        tipsLogic = TipsLogic.getTipsLogic();

        partsReward2D = GameObject.Find("PartReward2D");
        partsRewardLogic = GameObject.Find("PartsRewardLogic");
        RewardPartsAD.isAdRewad = false;
    }
    
    // Update is called once per frame
    void Update()
    {
        // isRecordStart arms the timer and isSendMessage holds it. For example, a draw at
        // Time.time 10 whose server reply clears the flag at 12 opens the egg at 13.2; a reply at
        // 15 opens it at 15. isRecordStart is then cleared so openEgg is sent once per draw.
        if (isRecordStart && !isSendMessage)
        {
            if (isDH)
            {
                isDH = false;
            }

            if (Time.time >= dhEndtime)
            {
                partsRewardLogic.SendMessage("openEgg");
                isRecordStart = false;

            }
        }
    }
    /// <summary>
    /// Fills every reward slot the same way initMyParts fills one, yielding after each slot so the
    /// work spreads over frames. In this version only the type 4 sprite gets an explicit size.
    /// </summary>
    IEnumerator initParts()
    {
        RewardPartsData rewardData = Player.Instance.rewardData;
        IconTrans iconTrans = Player.Instance.iconTrans;
        
       
        for (int i = 0; i < rewardData.totalList.Count; i++)
        {
           
            if (rewardData.totalList[i].type <= 1)
            {
                UITool.CloseUI(spriteList[i].gameObject);

                PartsSkinCreator blackGround = headList[i].GetComponent<PartsSkinCreator>();
                headList[i].GetComponent<SpinParts>().enabled = true;
                blackGround.CreateSkin(rewardData.partsMap[rewardData.totalList[i].partsIndex],"NGUI",iconTrans);
            }
            else{

                UITool.CloseUI(spriteList[i].gameObject);

                PartsSkinCreator blackGround = headList[i].GetComponent<PartsSkinCreator>();
                blackGround.delete();
                
                if (rewardData.totalList[i].type == 2)
                {
              
                    UITool.OpenUI(spriteList[i].gameObject);
                    headList[i].GetComponent<SpinParts>().enabled = false;
                    headList[i].transform.localEulerAngles = Vector3.zero;
                    spriteList[i].atlas = moodatlas;
                    spriteList[i].spriteName = rewardData.totalList[i].moodName + "1";
                }
                else if (rewardData.totalList[i].type == 3)
                {

                    UITool.OpenUI(spriteList[i].gameObject);
                    headList[i].GetComponent<SpinParts>().enabled = false;
                    headList[i].transform.localEulerAngles = Vector3.zero;
                    spriteList[i].atlas = bergAtlas;

                    Berg b = Player.Instance.bergGame.getBerg(rewardData.totalList[i].bergId);
                    spriteList[i].spriteName = b.picture;
                }
                else if (rewardData.totalList[i].type == 4)
                {

                    UITool.OpenUI(spriteList[i].gameObject);
                    headList[i].GetComponent<SpinParts>().enabled = false;
                    headList[i].transform.localEulerAngles = Vector3.zero;
                    spriteList[i].atlas = bergAtlas;
                    spriteList[i].spriteName = "gmoney";
                    spriteList[i].width = 180;
                    spriteList[i].height = 180;
                }

            }
            yield return null;

        }

    }

    /// <summary>
    /// Shows reward slot count. Types 0 and 1 build a part skin on the head object and let it spin.
    /// Otherwise the skin is deleted, rotation is reset and a sprite is shown: a mood icon (name
    /// plus "1") for 2, the berg's picture for 3, and the gmoney icon for 4.
    /// </summary>
    public void initMyParts(int count)
    {
        RewardPartsData rewardData = Player.Instance.rewardData;
        IconTrans iconTrans  = Player.Instance.iconTrans;
        
        // In robot mode, count is ignored. Any earlier robot is destroyed before a fresh copy of
        // deault is added under robotUI and told to build rewardData.robot.
        if (type == 2)
        {
            if (robotObject != null)
            {
                Destroy(robotObject);
                robotObject = null;
            }
            robotObject = NGUITools.AddChild(robotUI, deault);
            UITool.OpenUI(robotObject);
            robotObject.gameObject.SendMessage("CreateActor1", rewardData.robot);
            return;
        }
        if (rewardData.totalList[count].type <= 1)
        {
            UITool.CloseUI(spriteList[count].gameObject);
            
            PartsSkinCreator blackGround = headList[count].GetComponent<PartsSkinCreator>();
            blackGround.CreateSkin(rewardData.partsMap[rewardData.totalList[count].partsIndex], "NGUI", iconTrans);
            
            headList[count].GetComponent<SpinParts>().enabled = true;
        }
        else
        {
            // The sprite is closed before the type checks, so a reward type above 4 leaves the
            // slot with neither a skin nor a sprite.
            UITool.CloseUI(spriteList[count].gameObject);
            PartsSkinCreator blackGround = headList[count].GetComponent<PartsSkinCreator>();
            blackGround.delete();

            if (rewardData.totalList[count].type == 2)
            {

                UITool.OpenUI(spriteList[count].gameObject);
                headList[count].GetComponent<SpinParts>().enabled = false;
                headList[count].transform.localEulerAngles = Vector3.zero;
                spriteList[count].atlas = moodatlas;
                spriteList[count].spriteName = rewardData.totalList[count].moodName + "1";
                spriteList[count].width = 126;
                spriteList[count].height = 120;
            }
            else if (rewardData.totalList[count].type == 3)
            {

                UITool.OpenUI(spriteList[count].gameObject);
                headList[count].GetComponent<SpinParts>().enabled = false;
                headList[count].transform.localEulerAngles = Vector3.zero;
                spriteList[count].atlas = bergAtlas;

                Berg b = Player.Instance.bergGame.getBerg(rewardData.totalList[count].bergId);
                spriteList[count].spriteName = b.picture;
                spriteList[count].width = 114;
                spriteList[count].height = 108;
            }
            else if (rewardData.totalList[count].type == 4)
            {

                UITool.OpenUI(spriteList[count].gameObject);
                headList[count].GetComponent<SpinParts>().enabled = false;
                headList[count].transform.localEulerAngles = Vector3.zero;
                spriteList[count].atlas = bergAtlas;
                spriteList[count].spriteName = "gmoney";
                spriteList[count].width = 180;
                spriteList[count].height = 180 ;
                
            }
            
        }
    }
    public GameObject robotUI;
    public GameObject deault;
    private GameObject robotObject;
    //跳出抽取界面
    public void start(bool myIsRmb)
    {
        // isRmb must be set before init, because initButtonColor reads it. With only one button in
        // type 2, button1 is centered at x 0; otherwise it sits at x -300 beside button2.
        isRmb = myIsRmb;
        init();
        if (type == 2)
        {
            UITool.CloseUI(button2Object);
            button1Object.transform.localPosition = new Vector3(0, 50, 0);
        }
        else
        {
            UITool.OpenUI(button2Object);
            button1Object.transform.localPosition = new Vector3(-300, 50, 0);
        }

    }

    public void initRmb()
    {
        // Refreshes only the rmb label and the cost colors, for use after the balance changes
        // outside a draw.
        rmbNum.text = UITool.getLongToString(Player.Instance.rmb);
        initButtonColor();
    }

    private void init()
    {
        //money
        moneyNum.text = UITool.getLongToString(Player.Instance.money);
        rmbNum.text = UITool.getLongToString(Player.Instance.rmb);
        
        // Both countdown labels are hidden first; only the type 3 branch turns them back on.
        UITool.CloseUI(freeTimeLabel.gameObject);
        UITool.CloseUI(freeTimeLabel2.gameObject);

        //type
        if (RewardParts.type == 3)
        {
            UITool.OpenUI(titleContLabel.gameObject);
            // The title key is built from type, so type 1 reads millCont1 and type 3 reads
            // millCont3.
            titleContLabel.text = Localization.instance.Get("millCont" + type);
            
        }
        else
        {
            UITool.OpenUI(titleContLabel.gameObject);
            titleContLabel.text = Localization.instance.Get("millCont" + type);
        }
       
        //抽取一次
        UITool.OpenUI(button1Label.gameObject);
        button1Label.text = Localization.instance.Get("rewardButton1");
        UITool.OpenUI(button1NumLabel.gameObject);
        UITool.OpenUI(button1Sprite.gameObject);
        
        
        // Paid modes show each button's rmb cost from ActivityCont and put both buttons in status
        // 3. Type 3 hides the costs and the ten label and shows the free tips instead.
        if (RewardParts.type != 3)
        {
            initOnce();
            //抽取五次
            button2Label.text = Localization.instance.Get("rewardButton2");
            button2NumLabel.text = ActivityCont.reWardRmbFive[type].ToString();
            button2Sprite.spriteName = "rmb";
            UITool.CloseUI(freeTip);

            if (RewardParts.type != 3)
            {
                initButtonColor();
            }
            UITool.CloseUI(freeTishi1.gameObject);
            UITool.CloseUI(freeTishi2.gameObject);
            SetButtonStatus(2, 3);
            UITool.OpenUI(tenLabel.gameObject);
            UITool.OpenUI(button2Label.gameObject);
            UITool.OpenUI(button2NumLabel.gameObject);
            UITool.OpenUI(button2Sprite.gameObject);
        }
        else
        {
            UITool.CloseUI(button1Sprite.gameObject);
            UITool.CloseUI(button1NumLabel.gameObject);
            UITool.CloseUI(button1Label.gameObject);
            
            UITool.OpenUI(freeTishi1.gameObject);
            UITool.OpenUI(freeTishi2.gameObject);
            UITool.CloseUI(tenLabel.gameObject);
            UITool.OpenUI(freeTimeLabel.gameObject);
            UITool.OpenUI(freeTimeLabel2.gameObject);

            // Each button picks free (1) if its activity is running, else watch video (2) if video
            // is available, else a countdown (0).
            if (ActivityCont.getStart())
            {
                SetButtonStatus(1, 1);
            }
            else if (ActivityCont.getStartAD())
            {
                SetButtonStatus(1, 2);
            }
            else
            {
                SetButtonStatus(1, 0);
            }
            if (ActivityCont.getStartIron())
            {

                SetButtonStatus(2, 1);
            }
            else if (ActivityCont.getStartIronAD())
            {
                SetButtonStatus(2, 2);
            }
            else
            {
                SetButtonStatus(2, 0);
            }
            
            UITool.CloseUI(button2Label.gameObject);
            UITool.CloseUI(button2NumLabel.gameObject);
            UITool.CloseUI(button2Sprite.gameObject);
        }
    }

    private void initOnce()
    {
        UITool.OpenUI(button1Label.gameObject);
        UITool.OpenUI(button1Sprite.gameObject);
        UITool.OpenUI(button1NumLabel.gameObject);
        // The single-draw cost comes from reWardRmbOnce at the current type, so type must be a
        // valid index there.
        button1NumLabel.text = ActivityCont.reWardRmbOnce[type].ToString();
        button1Sprite.spriteName = "rmb";
        SetButtonStatus(1, 3);
        UITool.CloseUI(freeTip);
        
    }
    private void initButtonColor()
    { 
        // Only rmb draws are colored. A cost turns red when the balance is below it: for example,
        // rmb 80 with a once cost of 100 makes button1NumLabel red. Otherwise the label goes
        // black.
        if (isRmb)
        {
            button1Label.color = Color.black;

            if (Player.Instance.rmb < (ActivityCont.reWardRmbOnce[type]))
            {
                button1NumLabel.color = Color.red;
            }
            else
            {
                button1Label.color = Color.black;
                button1NumLabel.color = Color.black;
            }
            if (Player.Instance.rmb < (ActivityCont.reWardRmbFive[type]))
            {
                button2NumLabel.color = Color.red;
            }
            else
            {
                button2Label.color = Color.black;
                button2NumLabel.color = Color.black;
            }

        }
        else
        {
               
        }
    }

    public void clickOnce()
    {
        // In type 3 the single draw needs either the free activity or its video option; with
        // neither, the noAcitity tip is shown and nothing is spent.
        if (RewardParts.type == 3)
        { 
            if (!ActivityCont.getStart() && !ActivityCont.getStartAD())
            {
                if (tipsLogic != null)
                {
                    tipsLogic.addTips(Localization.instance.Get("noAcitity"));
                }
                return;
            }
        }
       

        if(GameSetting.LD){
            PartSkinLoader.instance.AllClear();
            PartSkinLoader.instance.clearAssetBundle();
            GameTool.GC();
        }
        // A full parts inventory blocks the draw before any rmb is taken.
        if (Player.Instance.partsPlayer.isMax())
        {
            if (tipsLogic != null)
            {
                tipsLogic.addTips(Localization.instance.Get("maxCont"));
            }
            return;
        }
        // When the video option is active, the draw is handed to adUi. It calls clickOnce again
        // after a completed view, with endTime already reset to 0.
        if (RewardParts.type == 3)
        { 
            if (ActivityCont.getStartAD())
            {
                adUi.ADButton1Click();
              
                return;
            }
        }

        
        if (isRmb)
        {
            // A short balance sends openMill to PartReward2D and stops. Otherwise the once cost is
            // deducted under the LOTTERY tag before the labels refresh. Non-rmb draws are not
            // charged here.
            if (Player.Instance.rmb < (ActivityCont.reWardRmbOnce[type]))
            {

                partsReward2D.SendMessage("openMill");
                return;
            }
            else
            {
                Player.Instance.addRmb(-ActivityCont.reWardRmbOnce[type], "LOTTERY");
            }

        }


     
        moneyNum.text = UITool.getLongToString(Player.Instance.money);
        rmbNum.text = UITool.getLongToString(Player.Instance.rmb);


        // All buttons, including cancel, are hidden for the animation; closeRewardEnd reopens
        // them.
        UITool.CloseUI(button1Object);
        UITool.CloseUI(button2Object);
        UITool.CloseUI(cancelObject);

        isSendMessage = true;
        isRecordStart = true;
        isDH = true;
        // Offline there is no reply to wait for, so the flag is cleared at once and the egg opens
        // after the 3.2 s timer alone.
        if (!BeelzebubRpcClient.getIsNet())
        {
            isSendMessage = false;
        }
        else
        {
            ShopMessage.INSTANCE.SendReward(type,ActivityCont.reWardRmbOnce[type]);
        }

        // Restarts the free cooldown from real time. For example, realtimeSinceStartup 500.7 with
        // next 3600 gives endTime 4100, and button 1 switches to its countdown.
        if (RewardParts.type == 3)
        {
            ActivityCont.endTime = (int)(Time.realtimeSinceStartup) + ActivityCont.next;
            SetButtonStatus(1, 0);
            UITool.CloseUI(freeTip);
        }
        partsRewardLogic.SendMessage("openRewardDh");

        // Time.time is used here, while the free cooldowns use realtimeSinceStartup.
        dhEndtime = Time.time + 3.2f;

        TotalLogic.isReturnHome = true;
    }

    public void SetButtonStatus(int id, int status) { 
    
        // Picks button 1 or 2's background, countdown label, video button and next-free label,
        // then sets them for a status: 1 free, 0 countdown until the next free draw, 2 watch
        // video, 3 plain paid button.
        UISprite tempSprite = null;
        UILabel tempLabel = null;
        GameObject tempOb = null;
        UILabel tnumLabel = null;
        int tempEndTime = 0;
        // id must be 1 or 2. Any other value leaves the locals null, and the first SetActive call
        // throws.
        if (id == 1)
        {
            tempSprite = button1Bj;
            tempLabel = freeTimeLabel;
            tempOb = adButton1;
            tnumLabel = myFreeTimeLabel;
            tempEndTime = ActivityCont.endTime;
        }
        else if (id == 2)
        {
            tempSprite = button2Bj;
            tempLabel = freeTimeLabel2;
            tempOb = adButton2;
            tnumLabel = myfreeTimeLabel2;
            tempEndTime = ActivityCont.endTimeIron;
        }

        // The background is reactivated first because status 2 is the only one that hides it.
        tempSprite.gameObject.SetActive(true);

        switch (status)
        {
            case 1://免费
                tempSprite.spriteName = "constant13";
                tempSprite.width = 220;
                tempSprite.height = 80;
                tempLabel.gameObject.SetActive(true);
                tempLabel.color = new Color32((byte)0, (byte)0x84, (byte)0x1c, (byte)255);
                tempOb.SetActive(false);
                UITool.CloseUI(tnumLabel.gameObject);
                break;
            case 0://下次免费
                tempSprite.spriteName = "constant15";
                tempSprite.width = 210;
                tempSprite.height = 68;
                tempLabel.gameObject.SetActive(true);
                tempLabel.color = Color.black;
                tempOb.SetActive(false);
                UITool.OpenUI(tnumLabel.gameObject);
                // The remaining seconds truncate real time. For example, endTime 4100 at
                // realtimeSinceStartup 3500.9 shows 600 seconds through TimeToStringOnlyHour.
                int tempTime2 = tempEndTime - (int)Time.realtimeSinceStartup;
                tnumLabel.text = Localization.instance.Get("nextfreegetball") + UITool.TimeToStringOnlyHour(tempTime2);
                break;
            case 2://看视频
                tempSprite.gameObject.SetActive(false);
                UITool.CloseUI(tnumLabel.gameObject);
                tempLabel.gameObject.SetActive(false);
                tempOb.SetActive(true);
                break;
            case 3:
                tempOb.SetActive(false);
                tempSprite.spriteName = "constant13";
                tempSprite.width = 220;
                tempSprite.height = 80;
                tempLabel.gameObject.SetActive(false);
                UITool.CloseUI(tnumLabel.gameObject);
                break;
        }
    
    }

    public void clickFive()
    {
        // Same flow as clickOnce, but it uses the iron activity, endTimeIron and the five-draw
        // cost. In type 3 the server request is SendReward(4, 0) instead of a charged request.
        if (RewardParts.type == 3)
        { 
            if (!ActivityCont.getStartIron() && !ActivityCont.getStartIronAD())
            {
                if (tipsLogic != null)
                {
                    tipsLogic.addTips(Localization.instance.Get("noAcitity"));
                }
                return;
            }
        }
        if (GameSetting.LD)
        {
            PartSkinLoader.instance.AllClear();
            PartSkinLoader.instance.clearAssetBundle();
            GameTool.GC();
        }

        if (Player.Instance.partsPlayer.isMax())
        {
            if (tipsLogic != null)
            {
                tipsLogic.addTips(Localization.instance.Get("maxCont"));
            }
            return;
        }
        if (RewardParts.type == 3)
        {
            if (ActivityCont.getStartIronAD())
            {
                adUi.ADDButton2Click();

                return;
            }
        }

        // The five-draw cost is checked and deducted only for rmb draws; a short balance opens the
        // mill instead.
        if (isRmb)
        {
            if (Player.Instance.rmb < (ActivityCont.reWardRmbFive[type]))
            {

                partsReward2D.SendMessage("openMill");
                return;
            }
            else
            {
                Player.Instance.addRmb(-ActivityCont.reWardRmbFive[type], "LOTTERY");
            }

        }



        moneyNum.text = UITool.getLongToString(Player.Instance.money);
        rmbNum.text = UITool.getLongToString(Player.Instance.rmb);


        UITool.CloseUI(button1Object);
        UITool.CloseUI(button2Object);
        UITool.CloseUI(cancelObject);

        isSendMessage = true;
        isRecordStart = true;
        isDH = true;


        if (!BeelzebubRpcClient.getIsNet())
        {
            isSendMessage = false;
        }
        else
        {
            if (RewardParts.type == 3)
            {

                ShopMessage.INSTANCE.SendReward(4, 0);
                
            }
            else {
                // In paid modes a request is sent only for rmb draws. A networked non-rmb draw
                // sends nothing here and leaves isSendMessage true.
                if (isRmb)
                {
                    ShopMessage.INSTANCE.SendReward(type, ActivityCont.reWardRmbFive[type]);
                }
            }
            
        }

        if (RewardParts.type == 3)
        {
            // Restarts the iron cooldown the same way, from realtimeSinceStartup plus nextIron.
            ActivityCont.endTimeIron = (int)(Time.realtimeSinceStartup) + ActivityCont.nextIron;
            SetButtonStatus(2, 0);
        }
        partsRewardLogic.SendMessage("openRewardDh");
        dhEndtime = Time.time + 3.2f;

        TotalLogic.isReturnHome = true;
    }

    public void closeRewardEndClick()
    {
        // Besides closing the result, it tells PartsRewardLogic to stopConcelDH and recolors the
        // costs against the new balance.
        closeRewardEnd();
        partsRewardLogic.SendMessage("stopConcelDH");

        if (!isRmb)
        {
        }

        initButtonColor();
    }

    public void closeRewardEnd()
    {
        // Hides the result and brings back the draw and cancel buttons. Button 2 stays hidden in
        // type 2, matching start.
        UITool.CloseUI(rewardEnd);
        UITool.OpenUI(button1Object);

        if (RewardParts.type != 2)
        {
            UITool.OpenUI(button2Object);
        }

        UITool.OpenUI(cancelObject);
    }

    public void cancel()
    {
        // Leaves the lottery by asking PartReward2D to open the selection UI.
        partsReward2D.SendMessage("openSelectUI");
    }
    public GameObject tweenO;
    public void openHelp()
    {
        // Shows the help panel and starts the first TweenScale on tweenO, so tweenO needs at least
        // one.
        UITool.OpenUI(helpO);
        TweenScale[] o = tweenO.GetComponents<TweenScale>();
        TweenScale.MyStart(o[0], -1);
    }

    public void closeHelp()
    {
        UITool.CloseUI(helpO);
    }
}
