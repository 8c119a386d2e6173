/*
 * Owns the shared overlay panels. Start creates each prefab under this object and hides most of
 * them. The open and close methods are called directly or by name through SendMessage, including
 * from TotalLogic. When GameSetting.LD is set, the share tip, teaching talk, record loader and
 * help panel are not built at start; they are created on first open and destroyed on close,
 * whereas otherwise they are created once and only hidden. Update passes the error panel to
 * UITool.errorLogic every frame.
 */
using UnityEngine;

public class TotalLogicUI : MonoBehaviour {
    public GameObject FBShareTip;       //分享奖励提示
    public GameObject errorTishi;       //网络错误提示
    public GameObject keepOut;          //保密协议
    public GameObject talk;             //教学对话框
    public GameObject faceBookLogin;    //Login账号绑定
    public GameObject notify;           //通知页面的
    public GameObject loadRecord;       //登陆数据
    public GameObject tips;             //提示页面
    public GameObject tishiEvent;       //事件页面
    public GameObject cjJobTIshi;       //成就提示
    public GameObject gameHelp;         //帮助
    public GameObject quitTishi;        //退出游戏
    
    void Start() {
        GameObject obj;
        //pc预加载的资源
        if (!GameSetting.LD) {
            obj = Resources.Load("UI/prefab/home/fbshareTip", typeof(GameObject)) as GameObject;
            FBShareTip = NGUITools.AddChild(gameObject, obj);
            FBShareTip.name = "FBShareTip";
            UITool.CloseUI(FBShareTip);
            obj = null;
        }
        
        obj = Resources.Load("UI/prefab/ErrorTishi", typeof(GameObject)) as GameObject;
        errorTishi = NGUITools.AddChild(gameObject, obj);
        UITool.CloseUI(errorTishi);
        obj = null;

        obj = Resources.Load("UI/prefab/QuitTishi", typeof(GameObject)) as GameObject;
        quitTishi = NGUITools.AddChild(gameObject, obj);
        UITool.CloseUI(quitTishi);
        obj = null;

        obj = Resources.Load("UI/prefab/teach/keepOut", typeof(GameObject)) as GameObject;
        keepOut = NGUITools.AddChild(gameObject, obj);
        keepOut.name = "keepOut";
        UITool.CloseUI(keepOut);
        obj = null;

        if (!GameSetting.LD) {
            obj = Resources.Load("UI/prefab/teach/talk", typeof(GameObject)) as GameObject;
            talk = NGUITools.AddChild(gameObject, obj);
            talk.name = "talkTeacher";
            UITool.CloseUI(talk);
            obj = null;
        }

        obj = Resources.Load("UI/prefab/teach/NotiTeachUI", typeof(GameObject)) as GameObject;
        notify = NGUITools.AddChild(gameObject, obj);
        notify.name = "notify";
        UITool.CloseUI(notify);
        obj = null;

        obj = Resources.Load("UI/prefab/teach/LoginUI", typeof(GameObject)) as GameObject;
        faceBookLogin = NGUITools.AddChild(gameObject, obj);
        faceBookLogin.name = "faceBookLogin";
        UITool.CloseUI(faceBookLogin);
        obj = null;

        if (!GameSetting.LD) {
            obj = Resources.Load("UI/prefab/teach/LoadRecord", typeof(GameObject)) as GameObject;
            loadRecord = NGUITools.AddChild(gameObject, obj);
            loadRecord.name = "loadRecord";
            UITool.CloseUI(loadRecord);
            obj = null;
        }

        obj = Resources.Load("UI/prefab/teach/cjJobTIshi", typeof(GameObject)) as GameObject;
        cjJobTIshi = NGUITools.AddChild(gameObject, obj);
        cjJobTIshi.name = "cjJobTishi";
        UITool.CloseUI(cjJobTIshi);
        obj = null;

        if (!GameSetting.LD) {
            obj = Resources.Load("UI/prefab/war/helpUI", typeof(GameObject)) as GameObject;
            gameHelp = NGUITools.AddChild(gameObject, obj);
            gameHelp.name = "gameHelp";
            UITool.CloseUI(gameHelp);
            obj = null;
        }

        // Tips, tishiEvent and AudioManager are added without CloseUI, so they keep whatever
        // active state their prefabs have.
        obj = Resources.Load("UI/prefab/Tips", typeof(GameObject)) as GameObject;
        tips = NGUITools.AddChild(gameObject, obj);
        tips.name = "Tips";
        obj = null;

        obj = Resources.Load("UI/prefab/tishiEvent", typeof(GameObject)) as GameObject;
        tishiEvent = NGUITools.AddChild(gameObject, obj);
        tishiEvent.name = "tishiEvent";
        obj = null;

        obj = Resources.Load("UI/prefab/AudioManager", typeof(GameObject)) as GameObject;
        GameObject a = NGUITools.AddChild(gameObject, obj);
        a.name = "AudioManager";
        obj = null;
        
        GameTool.GC();
    }

    //退出游戏问题
    public void openQuitTish(int type) {
        // Opens only if the dialog is not already active. Setting isQuitOpen makes TotalLogic's
        // next Escape close the dialog, and the quit type is passed to the panel's openInit.
        if (!NGUITools.GetActive(quitTishi)) {
            UITool.OpenUI(quitTishi);
            TotalLogic.isQuitOpen = true;
            quitTishi.SendMessage("openInit", type);
        }
    }

    public void closeQuitTish() {
        // Also clears both quit flags in TotalLogic and resumes the fight scene if one exists.
        if (NGUITools.GetActive(quitTishi)) {
            UITool.CloseUI(quitTishi);
            TotalLogic.isQuit = false;
            TotalLogic.isQuitOpen = false;
            if (FightSceneManager.instance != null)
            {
                FightSceneManager.instance.PauseGame(false);
            }
        }
    }

    public bool isOpenKeepOut() {
        // TotalLogic reads this to let Escape open the quit dialog while the keepOut panel is up,
        // and to set isQuit in that case.
        return NGUITools.GetActive(keepOut);
    }

    //游戏帮助
    public void openHelp(string str) {
        if (GameSetting.LD) {
            // A newly added help instance is not passed through OpenUI and relies on the prefab's
            // own active state; an existing instance is reopened.
            if (gameHelp == null) {
                GameObject obj = Resources.Load("UI/prefab/war/helpUI", typeof(GameObject)) as GameObject;
                gameHelp = NGUITools.AddChild(gameObject, obj);
                gameHelp.name = "gameHelp";
                obj = null;
            } else {
                UITool.OpenUI(gameHelp);
            }
            gameHelp.SendMessage("openUI", str);
        } else {
            UITool.OpenUI(gameHelp);
            gameHelp.SendMessage("openUI", str);
        }
    }

    public void closeHelp() {
        if (GameSetting.LD) {
            Destroy(gameHelp);
            gameHelp = null;
        } else {
            UITool.CloseUI(gameHelp);
        }
    }

    //功能成就
    public void openCJTishi(CjTishi cjtishi) {
        UITool.OpenUI(cjJobTIshi);
        cjJobTIshi.SendMessage("init", cjtishi);
    }

    //教学对话框
    public void openTalk(int type) {
        // When LD is set, the talk panel is rebuilt here after closeTalk destroyed it; it is
        // hidden and then opened like the persistent one. Type 0 sends init; any other value sends
        // initSystem.
        if (GameSetting.LD && talk == null) {
            GameObject obj = Resources.Load("UI/prefab/teach/talk", typeof(GameObject)) as GameObject;
            talk = NGUITools.AddChild(gameObject, obj);
            talk.name = "talkTeacher";
            UITool.CloseUI(talk);
            obj = null;
        }
        UITool.OpenUI(talk);
        if (type == 0) {
            talk.SendMessage("init");
        } else {
            talk.SendMessage("initSystem");
        } 
    }
    public void openNoteachTalk(string myTalk) {
        // Same lazy creation as openTalk, then the given line of text is passed to the panel's
        // initNoTeachTalk.
        if (GameSetting.LD && talk == null) {
            GameObject obj = Resources.Load("UI/prefab/teach/talk", typeof(GameObject)) as GameObject;
            talk = NGUITools.AddChild(gameObject, obj);
            talk.name = "talkTeacher";
            UITool.CloseUI(talk);
            obj = null;
        }
        UITool.OpenUI(talk);

        talk.SendMessage("initNoTeachTalk",myTalk);
    }
    public void openNoSystemTalk(string myTalk) {
        // Same lazy creation as openTalk, then the given line of text is passed to the panel's
        // initNoSystemTalk.
        if (GameSetting.LD && talk == null) {
            GameObject obj = Resources.Load("UI/prefab/teach/talk", typeof(GameObject)) as GameObject;
            talk = NGUITools.AddChild(gameObject, obj);
            talk.name = "talkTeacher";
            UITool.CloseUI(talk);
            obj = null;
        }
        UITool.OpenUI(talk);
        talk.SendMessage("initNoSystemTalk", myTalk);
    }
    //关闭对话框
    public void closeTalk() {
        // When LD is set the panel is destroyed rather than hidden, so the next open builds a
        // fresh one.
        if (GameSetting.LD) {
            if (talk != null) {
                Destroy(talk);
                talk = null;
            }
        } else {
            UITool.CloseUI(talk);
        }
    }

    //保密协议
    public void openKeepOut() {
        UITool.OpenUI(keepOut);
        // keepOut is always built in Start, so the KeepOut component is expected on it here.
        keepOut.GetComponent<KeepOut>().initStart();
    }

    public void closeKeepOut() {
        UITool.CloseUI(keepOut);
    }

    //账号绑定
    public void openFaceBookLogin() {
        UITool.OpenUI(faceBookLogin);
    }

    public void openFacebookLoginRename() {
        UITool.OpenUI(faceBookLogin);
        // Opens the same login panel and switches it to its rename view.
        faceBookLogin.SendMessage("openRename");
    }

    public void closeFaceBookLogin() {
        UITool.CloseUI(faceBookLogin);
    }

    //通知页面
    public void openNotify() {
        UITool.OpenUI(notify);
    }

    public void closeNotify() {
        UITool.CloseUI(notify);
    }
     
    //登陆数据
    public void openLoadRecord() {
        // Built on demand when LD is set.
        if (GameSetting.LD && loadRecord == null) {
            GameObject obj = Resources.Load("UI/prefab/teach/LoadRecord", typeof(GameObject)) as GameObject;
            loadRecord = NGUITools.AddChild(gameObject, obj);
            loadRecord.name = "loadRecord";
            UITool.CloseUI(loadRecord);
            obj = null;
        }
        UITool.OpenUI(loadRecord);
        loadRecord.SendMessage("init");
        // Sets netError to 1000 after opening, which pauses TotalLogic's send and reply timeouts
        // because they run only at codes 0 and 2000.
        NetError.netError = 1000;
    }

    public void closeLoadRecord() {
        UITool.CloseUI(loadRecord);
        // Hidden first, then destroyed when LD is set, so openLoadRecord rebuilds it next time.
        if (GameSetting.LD && loadRecord != null) {
            Destroy(loadRecord);
            loadRecord = null;
        }
    }

    //网络错误
    public void openErrorTishi() {
        UITool.OpenUI(errorTishi);
    }

    public void closeErrorTishi() {
        UITool.CloseUI(errorTishi);
    }
    //分享奖励提示
    public void openFbShare() {
        // Built on demand when LD is set, hidden, then opened.
        if (GameSetting.LD && FBShareTip == null) {
            GameObject obj = Resources.Load("UI/prefab/home/fbshareTip", typeof(GameObject)) as GameObject;
            FBShareTip = NGUITools.AddChild(gameObject, obj);
            FBShareTip.name = "FBShareTip";
            UITool.CloseUI(FBShareTip);
            obj = null;
        }
        UITool.OpenUI(FBShareTip);
    }

    public void closeFBShareTip() {
        UITool.CloseUI(FBShareTip);
        // Destroyed after hiding when LD is set, matching openFbShare.
        if (GameSetting.LD && FBShareTip != null) {
            Destroy(FBShareTip);
            FBShareTip = null;
        }
    }

    //初始化所有页面
    public void initAllClose() {
        // Called by TotalLogic.init. It leaves the quit dialog, help panel and achievement toast
        // as they are; when LD is set, the on-demand panels are destroyed rather than hidden.
        closeKeepOut();
        closeFaceBookLogin();
        closeNotify();
        closeLoadRecord();
        closeErrorTishi();
        closeTalk();
        closeFBShareTip();
    }

    void Update() {
        UITool.errorLogic(errorTishi);
    }

    public void OpenMarketReview() {
        IosTools._GoComment();
    }
}
