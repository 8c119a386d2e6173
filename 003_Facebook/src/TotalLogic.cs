/*
 * Per-frame controller for the session. Update watches for a stalled send or a missing server
 * reply and sets NetError codes. Once isLoadMessageOk is set, it also sends a heartbeat every 180
 * seconds and drives events, purchase rechecks, teaching, achievement toasts and the back-key quit
 * dialog. Facebook login runs as a chain across frames: checkToken, then LoadUser after the token
 * callback succeeds, then loadPlayerHead, with count keeping each request to a single call. Most
 * flags are static so other classes can set them; init resets them and closes the panels through
 * TotalLogicUI.
 */
using UnityEngine;
using System.Collections;
using FacebookWP8Client;
using FacebookWP8Client.Objects;
using System.Collections.Generic;

public class TotalLogic : MonoBehaviour {
    /// <summary>
    /// Set by OnGetUserInfoDown only when there is no network. loadPlayerHead runs only while this
    /// is true and netError is 0.
    /// </summary>
    public static bool isSendFaceBook = false;
    /// <summary>
    /// Gates the whole second half of Update and the Facebook callbacks, which ignore their results
    /// while it is false.
    /// </summary>
    public static bool isLoadMessageOk = false;
    /// <summary>
    /// When set, Update opens the record panel once, on any screen other than logo or load, then
    /// clears the flag.
    /// </summary>
    public static bool isLoadRecord = false;

    public static bool isQuit = false;
    public static bool isReturnHome = false;
    /// <summary>
    /// True while the quit dialog is shown, so the next Escape closes it instead of opening it
    /// again.
    /// </summary>
    public static bool isQuitOpen = false;

    //是否发送消息
    public static bool isSendMessage = false;
    /// <summary>
    /// Real-time deadline for the current send. When it passes, Update raises netError 2000 and
    /// re-arms the deadline.
    /// </summary>
    public static float myTime = 0;
    //网络延迟超时时间
    public static float errorTime = 0;
    //等待服务器返回即时时间
    public static bool isResiveMessage = false;

    /// <summary>
    /// Start of the current heartbeat interval; it moves forward each time a heartbeat is sent.
    /// </summary>
    private float startTime = 0f;                                           //开始计时
    private float currentTime = 0f; 										//系统当前时间
    private bool isCheckToken = false;										//是否验证登陆FaceBook
    private bool isLoadFriend = false;										//是否读取玩家朋友列表
    private bool isLoadUserHead = false;									//读取玩家头像
    public static bool isLoadUser = false;								    //开始读取玩家个人信息
    /// <summary>
    /// checkMyToken and isMyOK carry the token-check result from checkTokenLogic to Update, which
    /// applies it on the next frame.
    /// </summary>
    private bool checkMyToken = false;
    private bool isMyOK = false;
    private bool isGetFriends = false;                                      //是否下载玩家好友列表
    private List<FriendPerson> myfriends;                                   //玩家好友列表
    public static bool isSendStart = false;                                 //是否已经发送消息
    /// <summary>
    /// Step counter for the login chain: 0 before checkToken, 1 after it, 2 after LoadUser. A step
    /// runs only when count matches, so each request is made once.
    /// </summary>
    private int count = 0;                                                  //是否加载二次
    private int myQuitType = 0;                                             //退出分类
    /// <summary>
    /// Set to 1 when the send timeout fires.
    /// </summary>
    public static int netCount = 0;

    void Start() {
        startTime = Time.realtimeSinceStartup;     
        if (GameSetting.LD) {
            GameSetting.BackGroundDownload = false;
        }
        tryOpenNotificationIos = false;
    }

    //初始话
    public void init() {
        // Restarts the heartbeat timer and rearms the login chain (count 0, isCheckToken false) so
        // a new login starts again from checkToken. initAllClose is delivered to TotalLogicUI on
        // the same object.
        startTime = Time.realtimeSinceStartup;
        isStartTime = true;
        isCheckToken = false;
        isLoadFriend = false;
        isLoadUserHead = false;
        isLoadMessageOk = false;
        isLoadRecord = false;
        isLoadUser = false;
        isSendFaceBook = false;
        isQuit = false;
        isReturnHome = false;
        isQuitOpen = false;
        isSendMessage = false;
        isWaitBuyOk = false;
        isReSendMessage = false;
        isResiveMessage = false;
        count = 0;
        netCount = 0;
        gameObject.SendMessage("initAllClose");     
    }

    public static void SendMessage() {
        // Clears isSendStart so the deadline is armed once per send. The wait is 12 seconds on the
        // radar screen or while loading otherPlayer, otherwise 6; for example, a send at 100 s on
        // home times out at 106 s.
        isSendStart = false;
        if (TeacherData.screen.Equals("radar") || (TeacherData.screen.Equals("load") && Load.levelName.Equals("otherPlayer"))) {
            myTime = Time.realtimeSinceStartup + 12;
        } else {
            myTime = Time.realtimeSinceStartup + 6;
         } 
    }

    /// <summary>
    /// True means the 40-second reply timer has not been started yet for the current wait.
    /// </summary>
    public static bool isStartTime = true;
    public static void RSendMessage() {        
    }

    private void GameGC() {
        GameTool.GC();
    }

    /// <summary>
    /// FIFO queue of achievement toasts. Only the head is shown, and it is removed when the panel
    /// reports completion through cjTIshiEnd.
    /// </summary>
    public List<CjTishi> cjTishiList = new List<CjTishi>();
    private bool isCjTIshiEnd = true;
    public void addCjTishi(int type, string cont) {
        CjTishi cjtishi = new CjTishi(type, cont);
        cjTishiList.Add(cjtishi);
    }
    private void cjTishiLogic() {
        // A new toast opens only after the previous one has ended, so toasts appear one at a time
        // in the order they were added.
        if (cjTishiList.Count > 0 && isCjTIshiEnd) {
            gameObject.SendMessage("openCJTishi", cjTishiList[0]);
            isCjTIshiEnd = false;
        }
    }
    /// <summary>
    /// Marks the toast as finished and drops the head of the queue, so the next one shows on the
    /// following frame.
    /// </summary>
    public void cjTIshiEnd() {
        isCjTIshiEnd = true;
        if (cjTishiList.Count > 0) {
            cjTishiList.RemoveAt(0);
        }
    }

    // Update is called once per frame
    void Update() {
        //检查玩家是否掉线
        if (NetError.netError == 0 || NetError.netError == 2000) {
            // Both timeouts run only while the client reports it is connected and netError is 0 or
            // 2000. Other codes, such as 1000 from openLoadRecord, pause them.
            if (BeelzebubRpcClient.getIsNet()) {
                if (isSendMessage) {
                    // A newly flagged send re-arms the deadline before it is checked.
                    if (isSendStart) {
                        SendMessage();
                    }
                    // After a timeout the deadline is re-armed with 12 seconds on radar or
                    // otherPlayer loading, otherwise 5, so code 2000 is raised again at that
                    // interval while sending continues.
                    if (Time.realtimeSinceStartup >= myTime) {
                        NetError.netError = 2000;
                        if (TeacherData.screen.Equals("radar") || (TeacherData.screen.Equals("load") && Load.levelName.Equals("otherPlayer"))) {
                            myTime = Time.realtimeSinceStartup + 12;
                        } else {
                            myTime = Time.realtimeSinceStartup + 5;
                        }
                        netCount = 1;
                    }
                }
                if (isResiveMessage) {
                    // An error code from 1 to 99 ends the reply wait and resets the timer for the
                    // next request.
                    if (NetError.netError > 0 && NetError.netError < 100) {
                        isStartTime = true;
                        isResiveMessage = false;
                    } else {
                       if (isStartTime) {
                            // The first waiting frame starts a 40-second deadline; for example,
                            // waiting from 50 s raises code 16 at 90 s unless a code from 1 to 99
                            // appears first.
                            errorTime = Time.realtimeSinceStartup + 40;
                            isStartTime = false;
                        } else {
                            if (Time.realtimeSinceStartup >= errorTime) {
                                // On the war screen the timeout ends the wait without raising an
                                // error.
                                if (!TeacherData.screen.Equals("war")) {
                                    NetError.netError = 16;//网络太忙
                                    NetError.message = BeelzebubRpcClient.INSTANCE.getRequestId() + "net";
                                }
                                isStartTime = true;
                                isResiveMessage = false;
                            }
                        }
                    }
                }
            }
        }

        if (isLoadMessageOk) {
            if (NetError.netError == 0 || NetError.netError == 2000) {
                if (BeelzebubRpcClient.getIsNet()) {
                    currentTime = Time.realtimeSinceStartup;
                    // Heartbeat every 180 seconds of real time; startTime moves to now after each
                    // one.
                    if (currentTime - startTime >= 180f) {
                        CheckWarMessage.INSTANCE.sendHeart();
                        //更新时间
                        startTime = currentTime;
                    }
                    // Sets the league flag once game time passes HomeMessage.endTime, and does not
                    // clear it again here.
                    if (!HomeMessage.isSendLeagueShow && Time.time > HomeMessage.endTime) {
                        HomeMessage.isSendLeagueShow = true;
                    }
                }

                eventLogic();
                //检查是否有购买请求失败
                reSendBuy();
                //开始检查教学进度
                Player.Instance.teachManage.startTeach();
                Player.Instance.teachManage.startTeachEvent();
                //开始检查成就提示
                cjTishiLogic();
                //开始下载数据
                if (isLoadRecord && !TeacherData.screen.Equals("logo") && !TeacherData.screen.Equals("load")) {
                    isLoadRecord = false;
                    gameObject.SendMessage("openLoadRecord");
                }
                // Runs checkToken until its callback succeeds, then calls LoadUser every frame.
                // The count guards inside each method make these calls no-ops after the first.
                if (!isCheckToken) {
                    checkToken();
                } else {
                    LoadUser();
                }
                // The head download also needs the user info step to have set isSendFaceBook.
                if (isSendFaceBook && NetError.netError == 0) {
                    loadPlayerHead();
                }
                //响应返回键
                if (Input.GetKeyDown(KeyCode.Escape)) {
                    // Escape first closes an open quit dialog. Otherwise it opens the dialog when
                    // CloseManager reports nothing to close, the keepOut panel is up, or
                    // isReturnHome is set; in any other case the key goes to CloseManager.DoClose.
                    // None of this happens on the load, logo or startgame screens.
                    if (isQuitOpen) {
                        if (!TeacherData.screen.Equals("load") && !TeacherData.screen.Equals("logo") && !TeacherData.screen.Equals("startgame")) {
                            gameObject.GetComponent<TotalLogicUI>().closeQuitTish();
                        }
                    } else if (CloseManager.getStaticCont() == 0 || gameObject.GetComponent<TotalLogicUI>().isOpenKeepOut() || isReturnHome) {
                        if (!TeacherData.screen.Equals("load") && !TeacherData.screen.Equals("logo") && !TeacherData.screen.Equals("startgame")) {
                            if (gameObject.GetComponent<TotalLogicUI>().isOpenKeepOut()) {
                                isQuit = true;
                            }
                            // Quit type is 0 on home or in a war or warReady with pvePointId 0,
                            // and 1 everywhere else; it is passed to the dialog's openInit.
                            if (TeacherData.screen.Equals("home")) {
                                myQuitType = 0;
                            } else if (TeacherData.screen.Equals("war") || TeacherData.screen.Equals("warReady")) {
                                if (Player.Instance.pvePointId == 0) {
                                    myQuitType = 0;
                                } else {
                                    myQuitType = 1;
                                }
                            } else {
                                myQuitType = 1;
                            }
                            gameObject.SendMessage("openQuitTish", myQuitType);
                        }
                    } else {
                        CloseManager.DoClose();
                    }
                }
            }
        }

        // On success the chain moves on to LoadUser. On failure the token becomes "-1" in memory
        // and in PlayerPrefs under "facebook", and every later step treats that value as no login.
        if (checkMyToken) {
            checkMyToken = false;
            if (isMyOK) { 
                isCheckToken = true;
            } else { 
                Player.Instance.facebook.token = "-1";
                PlayerPrefs.SetString("facebook", Player.Instance.facebook.token);
            } 
        }
    }
    //验证FaceBook
    public void checkToken() {
        PlayerFaceBook head = Player.Instance.facebook;
        // Runs once, moving count from 0 to 1. With a "-1" token no request is sent and
        // isCheckToken stays false, so the chain stops here.
        if (!isLoadUser && count == 0) {
            count = 1;
            if (!head.token.Equals("-1")) {
                MainClass.GetInstence().CheckAccessTokenDown += checkTokenLogic;
                MainClass.GetInstence().CheckAccessToken(head.token);
            } 
        }
    }

    public void checkTokenLogic(bool isok) {
        // Only records the result; Update applies it.
        checkMyToken = true;
        isMyOK = isok;
    }
        
    //加载facebook数据
    public void LoadUser() {
        PlayerFaceBook head = Player.Instance.facebook;
        // Runs once, after checkToken has set count to 1. The user info arrives through
        // OnGetUserInfoDown.
        if (!isLoadUser && count == 1) {
            count = 2;
            if (!head.token.Equals("-1")) {
                MainClass.GetInstence().GetUserInfoDown += OnGetUserInfoDown;
                MainClass.GetInstence().GetUserInfo(head.token);
            } 
        }
    }

    //读取玩家头像
    public void loadPlayerHead() {
        // isLoadUserHead limits this to one download. It also needs isLoadFriend on the player's
        // Facebook data and a token other than "-1".
        if (!isLoadUserHead) {
            PlayerFaceBook head = Player.Instance.facebook;
            if (head.isLoadFriend && !head.token.Equals("-1")) {
                isLoadUserHead = true;
                StartCoroutine(DownloadPictureUrl());
            }
        }
    }

    //读取FaceBook
    private void loadFacebook() {
        PlayerFaceBook head = Player.Instance.facebook;
        if (!isLoadFriend) {
            if (!head.token.Equals("-1")) {
                isLoadFriend = true;
                MainClass.GetInstence().GetFriendsDown+=OnGetFriendsDown;
                MainClass.GetInstence().GetFriendsInfo();
            } 
        }
    }

    public void OnGetFriendsDown(List<FriendPerson> friends) {
        myfriends = friends;
        isGetFriends = true;
    }

    public void OnGetUserInfoDown(UserPerson me) {
        // Results arriving after a reset (isLoadMessageOk false) are ignored. Online, the Facebook
        // id is sent to the server; offline, isSendFaceBook is set so the head download can start.
        if (isLoadMessageOk) {
            isLoadUser = true;
            if (!BeelzebubRpcClient.getIsNet()) {
                isSendFaceBook = true;
            }
            Player.Instance.name = me.name;      
            Player.Instance.facebook.id = me.id;
            Player.Instance.facebook.url = me.url;

            //发送nickName
            if (BeelzebubRpcClient.getIsNet()) {
                FriendMessage.INSTANCE.SendFaceBookId();
            } 
        }
    }

    /// <summary>
    /// First step of the photo download: it fetches the JSON at the user's url, extracts the
    /// picture URL, then starts DownloadUserPicture. After each wait it checks isLoadMessageOk, so
    /// a result that arrives after a reset is dropped.
    /// </summary>
    private IEnumerator DownloadPictureUrl() {
        WWW www = new WWW(Player.Instance.facebook.url);
        yield return www;
        if (www.isDone && string.IsNullOrEmpty(www.error) && isLoadMessageOk) {
            string pictureurl = MainClass.GetInstence().GetPictureUrlFromJson(www.text);
            StartCoroutine(DownloadUserPicture(pictureurl));  
        } 
    }

    /// <summary>
    /// Stores the image bytes on the player and, when online, sends them to the server.
    /// </summary>
    private IEnumerator DownloadUserPicture(string url) {
        WWW www = new WWW(url);
        yield return www;
        if (www.isDone && string.IsNullOrEmpty(www.error) && isLoadMessageOk) {
            byte[] userPictureBytes = www.bytes;
            Player.Instance.facebook.photo = userPictureBytes;
            //发送图片
            if (BeelzebubRpcClient.getIsNet()) {
                FriendMessage.INSTANCE.SendFaceBookImage();
            } 
        } 
    }

    public static void SendNotificationURL(string url) { 
        // Only sent once loading is complete; OpenNotification sends uCode without that check.
        if (isLoadMessageOk) {
            CheckWarMessage.INSTANCE.sendNotify(1, url);
        } 
    } 

    public static void OpenNotification() {
        CheckWarMessage.INSTANCE.sendNotify(1, Player.Instance.uCode); 
    }

    //检查购买状态
    public static void onceSendBugMessage(BuyManage.PayChannel type) {
        // Starts waiting for a purchase to be confirmed and schedules a server check 2 seconds
        // later. buyFail reschedules it 3 seconds out, and buyOk stops the waiting.
        isWaitBuyOk = true;
        isReSendMessage = true;
        reTime = Time.time + 2;
        buyType = type;
    }
    //录入失败
    public static void buyFail(BuyManage.PayChannel type) { 
        buyType = type;
        isReSendMessage = true;
        reTime = Time.time + 3;
    }
    //录入成功
    public static void buyOk() {
        isWaitBuyOk = false;
        isReSendMessage = false;
    }
    public static bool isWaitBuyOk = false;
    public static bool isReSendMessage = false;
    public static float reTime = 0;
    private static BuyManage.PayChannel buyType;

    private void reSendBuy() {
        // Needs isWaitBuyOk, so a buyFail call triggers a check only while a purchase is already
        // awaited. isReSendMessage is cleared first, so each scheduling produces one check.
        if (isWaitBuyOk && isReSendMessage && Time.time >= reTime) {
            isReSendMessage = false;
            // The channel chooses which stored order id is checked; any other channel sends
            // nothing but is still logged.
            if (buyType == BuyManage.PayChannel.ALI) { 
                ShopMessage.INSTANCE.AlipayCheck(BuyManage.aliOrderId);
            } else if(buyType == BuyManage.PayChannel.UNION){
                ShopMessage.INSTANCE.UnionpayCheck(BuyManage.unionOrderId);
            } else if (buyType == BuyManage.PayChannel.XSolla) {
                ShopMessage.INSTANCE.XsollaCheck(BuyManage.xsollaOrderId);
            }
            Debug.LogError("RESEND!!!!!!!!!" + buyType);
        }
    }
         
    private static bool tryOpenNotificationIos = false;

    public void IOSPushNotification(string token) {
        CheckWarMessage.INSTANCE.sendNotify(1,token);
    }

    public void eventLogic() {
        // Skipped on the logo screen. Each frame advances only the first heart event, which is
        // removed once its state reaches 3; then the task manager's completion logic runs.
        if (!TeacherData.screen.Equals("logo")) {
            if (Player.Instance.heartEvenlist.Count > 0) {
                HeartEvent myevent = Player.Instance.heartEvenlist[0];
                myevent.startLogic();
                if (myevent.state == 3) {
                    Player.Instance.heartEvenlist.Remove(myevent);
                }
            }
            Player.Instance.taskManage.currentCompleteLogic();
        }
    }
}
