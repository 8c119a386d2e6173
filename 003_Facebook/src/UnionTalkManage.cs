/*
 * Runs the guild chat screen: it fills scrollable lists for chat messages, red packets, stored
 * power and power-help requests, each taken from Player.Instance.myunion. Update polls shared
 * static flags from GuildRoot and this class to reload chat on a timer, to rebuild lists when told
 * to, and to finish network actions. An action that waits on the server shows syncLoad and records
 * clickType. Once isPanelSyncLoad becomes true, Update hides the spinner and rebuilds the panels
 * chosen by clickType. LateUpdate scrolls the input placeholder text while the input box is empty
 * and not focused.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UnionTalkManage : MonoBehaviour {

    /// <summary>
    /// Holds the same list object as myunion.unionTalkList, not a copy made here.
    /// </summary>
    private List<UnionTalk> talksList;
    public GameObject talkGridObj;
    private UITable talkGrid;
    private List<GameObject> talkObjects = new List<GameObject>();
    /// <summary>
    /// Prefab slot shared by every list builder; each builder loads its own prefab into it before
    /// instantiating.
    /// </summary>
    private GameObject temp;
    public UILabel talkInputText;
    public UIInput talkInput;
    public GameObject powerStoreObj;
    public GameObject powerHelpsObj;
    public UILabel powerWzLabel;

    public GameObject redBoxGridObj;
    public GameObject redBoxsObj;
    private UIGrid redBoxGrid;
    private List<RedRmb> redBoxsList;
    private List<GameObject> redBoxLists = new List<GameObject>();
    private List<GameObject> redContLists = new List<GameObject>();

    public GameObject redBoxNotice;
    public UILabel redBoxTitle;
    public GameObject redBoxPeoplesItem;

    public UIPanel talkDragPanel;
    /// <summary>
    /// Clip-range y of the chat panel, captured in Awake and passed to initDragPanel so rebuilds
    /// return the list to its starting scroll position.
    /// </summary>
    private float yTalk;
    private Vector3 v3Talk = new Vector3(-320f, 95f, 0f);
    public UIPanel redDragPanel;
    private float yRed;
    public GameObject redBoxPoint;
    public GameObject redBoxBg;

    public GameObject noRedBox;
    public GameObject electricGridObj;
    private UIGrid electricGrid;
    public UIPanel electricDragPanel;
    private float yElectric;

    private Vector3 v3PowerGrid = new Vector3(0f, 39f, 0f);

    public GameObject electricHelpsObj;
    private UIGrid electricHelps;
    public UIPanel electricHelpsDragPanel;
    private float yElectricHelps;
    public GameObject getPowerBtnObj;
    public GameObject noGetPowerBtnObj;
    public UILabel noGetPowerBtnLabel;
    /// <summary>
    /// Compared with whole seconds of Time.realtimeSinceStartup in Update, so it is treated as a
    /// point in time; 0 means power can be requested now.
    /// </summary>
    private int nextTime;

    public GameObject syncLoad;
    /// <summary>
    /// Set to 0 by PowerBtnClick, 1 by HelpPowerBtnClick and 100 by clickRedRmb; Update acts only
    /// on 0 and 1.
    /// </summary>
    private byte clickType;

    private Vector3 v3PowerHelps = new Vector3(0f, 68f, 0f);
    private Vector3 v3RedBox = new Vector3(0f, 69f, 0f);

    private List<Electric> electricList = new List<Electric>();
    private List<GameObject>  electricObjList = new List<GameObject>();
    private List<UnionTalk> electricHelpsList = new List<UnionTalk>();
    private List<GameObject> electricHelpsObjList = new List<GameObject>();

    public GameObject powerRedPoint;

    public GameObject dhend;
    public GameObject noPowerObj;
    public GameObject noPowerHelpObj;
    private UnionTalk selectItem;

    /// <summary>
    /// Static one-shot signal that the awaited data is ready; PowerBtnClick sets it itself when not
    /// networked, and Update clears it as it handles it.
    /// </summary>
    public static bool isPanelSyncLoad = false;

    public GameObject trainRedPoint;
    public GameObject SetLanguageObj;
    /// <summary>
    /// Runs before any list is built, so the stored y values are the panels' initial scroll
    /// offsets.
    /// </summary>
    void Awake() {
        yTalk = talkDragPanel.clipRange.y;
        yRed = redDragPanel.clipRange.y;
        yElectric = electricDragPanel.clipRange.y;
        yElectricHelps = electricHelpsDragPanel.clipRange.y;
    }
    void Start() {     
		GuildRoot.isReNewTalk = true;
		// With talkNewtime at 3, the first chat reload fires 3 seconds after Start, once Update
		// sees Time.time reach startRenewTime.
		Player.Instance.myunion.talkNewtime = 3;
		GuildRoot.startRenewTime = Time.time+Player.Instance.myunion.talkNewtime;
        // The key is written only by setLanguage, so the red dot stays until the player has opened
        // the language panel once.
        if(PlayerPrefs.HasKey("issetlabguage")==false)
        {
            UITool.OpenUI(trainRedPoint);
        }
        else
        {
            UITool.CloseUI(trainRedPoint);
        }
        InitInputTextLoop();
	}

    /// <summary>
    /// Rebuilds chat and refreshes both red dots: the red-box dot pulses through TweenScale when
    /// any packet has state 0, and the power dot shows when nextElectricTime is 0 or isDian is
    /// above 0.
    /// </summary>
    public void init() {
        InitInputTextLoop();
        this.InitTalk();
        if (CanGetRedRMB())
        {
            UITool.OpenUI(redBoxPoint);
            redBoxBg.GetComponent<TweenScale>().enabled = true;
        }
        else
        {
            UITool.CloseUI(redBoxPoint);
            redBoxBg.GetComponent<TweenScale>().enabled = false;
        }
        if ((Player.Instance.myunion.nextElectricTime == 0) || Player.Instance.myunion.isDian > 0)
        {
            UITool.OpenUI(powerRedPoint);
        }
        else
        {
            UITool.CloseUI(powerRedPoint);
        }
    }
    private string talkInputTextString;
    private float inputTextStringLoopStartTime;

    /// <summary>
    /// Restarts the placeholder scroll from the first character of the localized hint.
    /// </summary>
    private void InitInputTextLoop() {
        talkInputTextString = Localization.instance.Get("clickstarttalk");
        inputTextStringLoopStartTime = Time.time;
    }

    void Update() {
        if (Player.Instance.myunion.myUnion != null) {
            // A reload starts only when no send is pending and the timer has passed; clearing
            // isReNewTalk makes it fire once until something sets the flag again.
            if (TalkNet.isSendTran == false && MyUnion.isStartSendTalk == false && GuildRoot.isReNewTalk == true && Time.time>=GuildRoot.startRenewTime) {
                MyUnion.isLoadTalk = true;
                GuildRoot.isReNewTalk = false;
                Player.Instance.myunion.initTalkMessage(1);
            }
            Player.Instance.myunion.checkRed();
            if (GuildRoot.isRefreshRedBox) {
                GuildRoot.isRefreshRedBox = false;
                this.InitRedBox();
            }
            if (GuildRoot.isRefreshTalk) {
                GuildRoot.isRefreshTalk = false;
                this.InitTalk();
            }
        }
        // Countdown while the disabled button shows, e.g. nextTime 500 at realtime 380 shows 120
        // seconds; at 0, initGetPowerBtn swaps to the active button, which ends this branch.
        if (noGetPowerBtnObj.activeSelf) {
            int time = nextTime - (int)Time.realtimeSinceStartup;

            if (time <= 0) {
                time = 0;
                initGetPowerBtn(time);
            } else {
                noGetPowerBtnLabel.text = SecondToTime(time);
            }
        }
        // clickType 0 opens both power panels; clickType 1 only rebuilds the help list after a
        // help action.
        if (isPanelSyncLoad) {
            isPanelSyncLoad = false;
            UITool.CloseUI(syncLoad);
            if (clickType == 0) {
                this.OpenPowerGrid();
                this.OpenPowerHelps();
            } else if (clickType == 1) {
                initPowerHelps();
            }
        }
    }


    /// <summary>
    /// Placeholder marquee: the full hint shows for 3 s, then leading characters drop at 5 per
    /// second. At 6 s begin is (6-3)*5 = 15. When begin reaches the length the text is empty and
    /// the timer restarts, so the cycle repeats.
    /// </summary>
    void LateUpdate()
    {
        // Typed text hides the placeholder, so the marquee stops.
        if (talkInput.value != null && talkInput.value != string.Empty) 
        {
            return;
        }

        if (talkInput.isSelected)
        {
            InitInputTextLoop();
            return;
        }

        if (talkInputTextString == null || talkInputTextString.Length == 0)
        {
            return;    
        }

        int begin = 0;
        if (Time.time - inputTextStringLoopStartTime > 3f)
            {
            begin = (int)((Time.time - inputTextStringLoopStartTime - 3f) * 5);
            if (begin >= talkInputTextString.Length)
            {
                begin = talkInputTextString.Length;
                inputTextStringLoopStartTime = Time.time;
            }
            }
        talkInputText.text = talkInputTextString.Substring(begin, talkInputTextString.Length - begin);   
    }

    /// <summary>
    /// Rebuilds the chat rows and scrolls the chat panel back to its start.
    /// </summary>
    public void InitTalk() {
        this.CreateTalks();
       initDragPanel(talkDragPanel, v3Talk, yTalk);
    }

    /// <summary>
    /// Shows unionTalkList in reverse order, so its last entry becomes row 0. Old rows are
    /// destroyed before new ones are added, and UITable repositions them on its next update.
    /// </summary>
    private void CreateTalks() {
        this.temp = Resources.Load("UI/prefab/guild/guildtalkItem", typeof(GameObject)) as GameObject;
        this.talksList = Player.Instance.myunion.unionTalkList;
        List<UnionTalk> talksTemp = new List<UnionTalk>();
        for (int i = talksList.Count - 1; i >= 0; i--) {
            talksTemp.Add(talksList[i]);
        }
        foreach (GameObject obj in talkObjects) {
            Destroy(obj);
        }
        this.talkObjects.Clear();
        for (int i = 0; i < talksTemp.Count; i++) {
            GameObject obj = NGUITools.AddChild(talkGridObj, temp);
            obj.name = i.ToString();
            obj.SendMessage("init", talksTemp[i]);
            this.talkObjects.Add(obj);
        }
        if (this.talkGrid == null) {
            this.talkGrid = this.talkGridObj.GetComponent<UITable>();
        }
        this.talkGrid.repositionNow = true;
    }

    /// <summary>
    /// Rejects a message if the player is banned, if it is empty or whitespace, or if it is over
    /// 100 UTF-16 chars. The input is cleared only when the message is sent.
    /// </summary>
    public void TalkClick() {
        if (Player.Instance.myunion.isNoTalk(false)) {
            if (TipsLogic.getTipsLogic() != null) {
				TipsLogic.getTipsLogic().addTips(Localization.instance.Get("guildhavedbantalk"));
            }
            return;
        }
        string contText = talkInput.value;
        if (string.IsNullOrEmpty(contText)) {
            return;
        }
        if (contText.Trim().Length == 0) {
            return;
        }
        if (contText.ToCharArray().Length > 100) {
            if (TipsLogic.getTipsLogic() != null) {
				TipsLogic.getTipsLogic().addTips(Localization.instance.Get("guildtalkinputtoolong"));
            }
            return;
        }
        talkInput.value = string.Empty;
        Player.Instance.myunion.sendTalkMessage(contText);
        InitInputTextLoop();
    }

    /// <summary>
    /// Clears the power dot and closes the red-box panel. If the store panel is closed, it requests
    /// power data and waits with clickType 0. If only the help panel is closed, it opens it now.
    /// </summary>
    public void PowerBtnClick() {
        if (powerRedPoint.activeSelf) {
            UITool.CloseUI(powerRedPoint);
        }
        if (redBoxGridObj.activeSelf)
        {
            this.CloseRedBoxGridClick();
        }
        if (!powerStoreObj.activeSelf) {
            Player.Instance.myunion.initElectric();
            UITool.OpenUI(syncLoad);
            clickType = 0;
        } else if(!powerHelpsObj.activeSelf)
        {
            this.OpenPowerHelps();
        }
        // Offline there is no reply to wait for, so the flag is set here and the next Update opens
        // the panels with local data.
        if (!BeelzebubRpcClient.getIsNet()) {
            isPanelSyncLoad = true;
        }
    }

    /// <summary>
    /// Opens the store and sets the request button from the current nextElectricTime before filling
    /// the grid.
    /// </summary>
    public void OpenPowerGrid() {
        UITool.OpenUI(powerStoreObj);
        nextTime = Player.Instance.myunion.nextElectricTime;
        initGetPowerBtn(nextTime);
        this.initPowerGrid();
    }
    public void OpenPowerHelps() {
        UITool.OpenUI(powerHelpsObj);
        this.initPowerHelps();
    }

    /// <summary>
    /// Zero shows the active button. Otherwise the disabled button shows TimeToString's text, which
    /// the Update countdown replaces with SecondToTime's format on the next frame.
    /// </summary>
    private void initGetPowerBtn(int time) {
        if (time == 0) {
            UITool.OpenUI(getPowerBtnObj);
            UITool.CloseUI(noGetPowerBtnObj);
        } else {
            UITool.OpenUI(noGetPowerBtnObj);
            UITool.CloseUI(getPowerBtnObj);
            noGetPowerBtnLabel.text = UITool.TimeToString(time);
        }
    }

    /// <summary>
    /// Fills the stored-power grid from myunion.electricList with powerItem rows named by index,
    /// toggles the empty placeholder and resets the scroll.
    /// </summary>
    public void initPowerGrid() {
        temp = Resources.Load("UI/prefab/guild/powerItem", typeof(GameObject)) as GameObject;
        electricList = Player.Instance.myunion.electricList;
        if (electricList != null && electricList.Count != 0)
        {
            UITool.CloseUI(noPowerObj);
        }
        else
        {
            UITool.OpenUI(noPowerObj);
        }
        foreach (GameObject obj in electricObjList) {
            DestroyImmediate(obj);
        }
        for (int i = 0; i < electricList.Count; i++) {
            GameObject obj = NGUITools.AddChild(electricGridObj, temp);
            obj.name = i.ToString();
            obj.SendMessage("init", electricList[i]);
            electricObjList.Add(obj);
        }
        initDragPanel(electricDragPanel, v3PowerGrid, yElectric);
        if (this.electricGrid == null) {
            this.electricGrid = this.electricGridObj.GetComponent<UIGrid>();
        }
        this.electricGrid.repositionNow = true;
    }
    /// <summary>
    /// Rebuilds the help-request list from myunion.dianList with chat-row prefabs. Entries with
    /// isSendOk equal to 1 are skipped, but row names keep the list index, so names can have gaps.
    /// </summary>
    public void initPowerHelps() {
        temp = Resources.Load("UI/prefab/guild/guildtalkItem", typeof(GameObject)) as GameObject;
        electricHelpsList = Player.Instance.myunion.dianList;
        if (electricHelpsList != null && electricHelpsList.Count != 0) {
            UITool.CloseUI(noPowerHelpObj);

        } else {
            UITool.OpenUI(noPowerHelpObj);
        }
        foreach (GameObject obj in electricHelpsObjList) {
            DestroyImmediate(obj);
        }
        for (int i = 0; i < electricHelpsList.Count; i++) {
            if (electricHelpsList[i].isSendOk != 1) {
                GameObject obj = NGUITools.AddChild(electricHelpsObj, temp);
                obj.name = i.ToString();
                obj.SendMessage("init", electricHelpsList[i]);
                electricHelpsObjList.Add(obj);
            }
        }
        initDragPanel(electricHelpsDragPanel, v3PowerHelps, yElectricHelps);
        if (this.electricHelps == null) {
            this.electricHelps = this.electricHelpsObj.GetComponent<UIGrid>();
        }
        this.electricHelps.repositionNow = true;
        if (powerWzLabel != null) {
            // Replaces the "<a>" marker in the localized tip with a count such as "2/5"
            // (getDianDay/getAllDianDay).
            string count=Player.Instance.myunion.getDianDay + "/" + Player.Instance.myunion.getAllDianDay;
            powerWzLabel.text = Localization.instance.Get("guildpowerhelpstip").Replace("<a>", count);
        }
    }

    public void ClosePowerStoreClick() {
        UITool.CloseUI(powerStoreObj);
    }


    /// <summary>
    /// Opening the red-box panel closes both power panels. The pulse on the red-box dot stops, and
    /// the background scale returns to one, which the disabled tween leaves untouched.
    /// </summary>
    public void RedBoxClick()
    {
        if (!redBoxGridObj.activeSelf)
        {
            UITool.OpenUI(redBoxGridObj);
            if (Player.Instance.myunion.redList != null && Player.Instance.myunion.redList.Count != 0)
            {
                UITool.CloseUI(noRedBox);
            }
            else
            {
                UITool.OpenUI(noRedBox);
            }
            this.InitRedBox();
            if (powerStoreObj.activeSelf) {
                UITool.CloseUI(powerStoreObj);
            }
            if (powerHelpsObj.activeSelf) {
                UITool.CloseUI(powerHelpsObj);
            }
        }
        if (redBoxPoint.activeSelf)
        {
            UITool.CloseUI(redBoxPoint);
            redBoxBg.GetComponent<TweenScale>().enabled = false;
            redBoxBg.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Builds red-packet rows in reverse list order. Rows receive their data only while the panel
    /// is visible; a refresh made while it is hidden leaves rows without data until RedBoxClick
    /// rebuilds them on opening.
    /// </summary>
    public void InitRedBox()
    {
        this.temp = Resources.Load("UI/prefab/guild/redBox", typeof(GameObject)) as GameObject;
        this.redBoxsList = Player.Instance.myunion.redList;
        List<RedRmb> redBoxTemp = new List<RedRmb>();
        for (int i = redBoxsList.Count-1; i >=0 ; i--) {
            redBoxTemp.Add(redBoxsList[i]);
        }
        foreach (GameObject obj in redBoxLists) {
            DestroyImmediate(obj);
        }
        for (int i = 0; i < redBoxTemp.Count; i++)
        {
            GameObject obj = NGUITools.AddChild(redBoxsObj, temp);
            obj.name = i.ToString();
            if (redBoxGridObj.activeSelf) {
                obj.SendMessage("init", redBoxTemp[i]);
            }
            this.redBoxLists.Add(obj);
        }
        initDragPanel(redDragPanel, v3RedBox, yRed);
        if (this.redBoxGrid == null)
        {
            this.redBoxGrid = this.redBoxsObj.GetComponent<UIGrid>();
        }
        this.redBoxGrid.repositionNow = true;
    }

    /// <summary>
    /// Title depends on state: 0 and 1 include the player's amount, and 2 has none. For state 1
    /// with showRewardUI, a reward popup is opened on the object named UnionTalkUI(Clone).
    /// </summary>
    public void RedBoxItemClick(RedRmb red)
    {
        UITool.OpenUI(redBoxNotice);
        if (red.state ==0)
        {
            redBoxTitle.text = string.Format(Localization.instance.Get("getredboxrmb1"),red.myrmb);
        }
        else if (red.state == 1)
        {
            redBoxTitle.text = string.Format(Localization.instance.Get("getredboxrmb2"),red.myrmb);
            if (red.showRewardUI) {
                GiftRewardManager.GetInstance(GameObject.Find("UnionTalkUI(Clone)")).initCjReward(red.myrmb);
            }
        }
        else if(red.state == 2)
        {
            redBoxTitle.text = Localization.instance.Get("getredboxrmb3");
        }

        foreach (GameObject obj in redContLists) {
            DestroyImmediate(obj);
        }     
        int height = 0;
        GameObject peopleObj;
        // Contributor rows are cloned from a template and placed under its parent 30 units apart,
        // so the third row sits at y -60.
        foreach (RedCont peoples in red.contList)
        {
            peopleObj=Instantiate(redBoxPeoplesItem) as GameObject;
            peopleObj.SetActive(true);
            peopleObj.transform.parent = redBoxPeoplesItem.transform.parent;
            peopleObj.transform.localPosition = new Vector3(0f, -(30f * height), 0f);
            peopleObj.transform.localScale = Vector3.one;
            peopleObj.name = peoples.name;
            peopleObj.SendMessage("init",peoples);
            redContLists.Add(peopleObj);
            height++;
        }
    }
    public void CloseRedBoxNoticeClick() {
        UITool.CloseUI(redBoxNotice);
    }

    public void CloseRedBoxGridClick() {
        UITool.CloseUI(redBoxGridObj);
        this.CloseRedBoxNoticeClick();
    }

    /// <summary>
    /// Moves the panel to a fixed local position and sets clip x to 0 and y to the stored start,
    /// keeping the clip size; together these scroll the list back to its top.
    /// </summary>
    public void initDragPanel(UIPanel panel,Vector3 v3,float y) {
        panel.gameObject.transform.localPosition = v3;
        Vector4 clipR = panel.clipRange;
        panel.clipRange = new Vector4(0f, y, clipR.z, clipR.w);
    }

    /// <summary>
    /// Sends the power request, then updates the button from the new nextElectricTime. A local
    /// type-3 chat entry is added to dianList so the player's own request shows in the help list at
    /// once.
    /// </summary>
    public void SendGetPowerHelp() {
        Player.Instance.myunion.sendElectric();
        nextTime = Player.Instance.myunion.nextElectricTime;
        initGetPowerBtn(nextTime);
        Electric myHelpPower = new Electric();
        myHelpPower.id = Player.Instance.uid;
        myHelpPower.playerName = Player.Instance.name;
        myHelpPower.num = Player.Instance.myunion.getMyJob();
        UnionTalk talk = new UnionTalk();
        talk.playerId = myHelpPower.id;
        talk.name = myHelpPower.playerName;
        talk.job = (byte)myHelpPower.num;
        talk.talkType = 3;
        talk.isSendOk=0;
        talk.talkcont = Localization.instance.Get("guildtalkneedpower");
        if (talk.isSendOk != 1) {
            Player.Instance.myunion.dianList.Add(talk);
        }
        initPowerHelps();
    }

    /// <summary>
    /// True when any red packet has state 0, which is the state init uses to light the red-box dot.
    /// </summary>
    private bool CanGetRedRMB() {
        if (Player.Instance.myunion.redList != null && Player.Instance.myunion.redList.Count != 0)
        {
            foreach (RedRmb red in Player.Instance.myunion.redList)
            {
                if (red.state == 0)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public void GetPowerBtnClick(Electric electric) {
        Player.Instance.myunion.resiveElectric(electric);
    }
    /// <summary>
    /// clickType 1 makes Update rebuild only the help list when the reply sets isPanelSyncLoad; the
    /// clicked entry is kept in selectItem.
    /// </summary>
    public void HelpPowerBtnClick(UnionTalk talk) {
        Player.Instance.myunion.helpElectric(talk);
        UITool.OpenUI(syncLoad);
        clickType = 1;
        selectItem = talk;
    }

    /// <summary>
    /// Uses TotalHours so durations over a day stay in hours: 90061 seconds gives 25 hours, 1
    /// minute, 1 second with localized unit words.
    /// </summary>
    private string SecondToTime(int seconds) {
        if (seconds <= 0) {
            seconds = 0;
        }
        TimeSpan span = new TimeSpan(0, 0, seconds);
        string timeStr = ((int)span.TotalHours) + Localization.instance.Get("hour") + span.Minutes + Localization.instance.Get("minute") + span.Seconds + Localization.instance.Get("second");
        return timeStr;
    }

    /// <summary>
    /// Builds a part from the message's partType and partId and opens the detail view dhend with
    /// it.
    /// </summary>
    public void LookPartShow(UnionTalk talk) {
        Parts parts = Player.Instance.partsDadaManage.addPartsGame1(talk.partType, talk.partId, 1, 0, null);
        UITool.OpenUI(dhend);
        dhend.SendMessage("init", parts);
    }

    /// <summary>
    /// Queues the PartRewardGame scene and switches to the loading screen.
    /// </summary>
    public void GoToReward() {
        Load.init("PartRewardGame", false);
        UITool.loadScreen("load");
    }

    /// <summary>
    /// Clears any pending ready flag before waiting; with clickType 100, Update only hides the
    /// spinner when the flag next arrives.
    /// </summary>
    public void clickRedRmb()
    {
        isPanelSyncLoad = false;
        UITool.OpenUI(syncLoad);
        clickType = 100;
    }

    /// <summary>
    /// Asks every chat row to run CheckType, then repositions the table because row heights may
    /// change.
    /// </summary>
    public void SetOnceTalkCont()
    {
        for (int i = 0; i < talkObjects.Count; i++)
        {
            talkObjects[i].SendMessage("CheckType");
        }
        talkGridObj.GetComponent<UITable>().repositionNow = true;

    }
    /// <summary>
    /// Writing the PlayerPrefs key keeps the language red dot hidden on later Starts.
    /// </summary>
    public void setLanguage()
    {
        UITool.OpenUI(SetLanguageObj);
        SetLanguageObj.SendMessage("init");
        UITool.CloseUI(trainRedPoint);
        PlayerPrefs.SetInt("issetlabguage",1);
    }

    public void ClosePowerHelpsClick() {
        UITool.CloseUI(powerHelpsObj);
    }
}
