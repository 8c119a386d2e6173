/*
 * Shows the leaderboard window, which has two tabs: the league/trophy ranking (select 0) and the
 * guild ranking (select 1). init and the tab clicks call LoadRank. LoadRank clears old rows, gets
 * the tab's list from Player.Instance.gameRank and then does one of three things: builds rows at
 * once, shows a 'no one ranked' label, or shows a spinner and sets isLoading. While isLoading is
 * set, Update polls gameRank every frame until entries or the no-person flag appear.
 * OpenRankRecords instantiates record, page-button and reward prefabs into the grid for the index
 * window [startIndex, endIndex), and NextClick and LastClick shift that window by 25 and rebuild.
 * RankCont also reads the static select, so select must be set before any rows are built.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
/// <summary>
/// 排行榜界面
/// </summary>
public class RankUI : MonoBehaviour
{
    /// <summary>
    /// 拖动盘
    /// </summary>
    public UIPanel dragPanel;
    /// <summary>
    /// 主页
    /// </summary>
    private GameObject myHome;
    /// <summary>
    /// 按钮文字集合
    /// </summary>
    public List<UILabel> titleList;
    /// <summary>
    /// 按钮图标集合
    /// </summary>
    public List<UISprite> spriteList;
    //移动后回归重置
    private float y;
    /// <summary>
    /// 存放表格预制件的游戏对象
    /// </summary>
    public GameObject gridObject;
    /// <summary>
    /// 表格对象
    /// </summary>
    private UIGrid grid;
    /// <summary>
    /// 玩家数据
    /// </summary>
    private List<RankData> rankDatas;
    /// <summary>
    /// 数据正在加载
    /// </summary>
    private bool isLoading;
    /// <summary>
    /// 当前选中的排行榜类型
    /// </summary>
    private int type;
    //选择功能
    public static int select = 0;

    /// <summary>
    /// 生成排行榜作为一个缓存
    /// </summary>
    private List<GameObject> rankObjects;
    /// <summary>
    /// 正在加载对象
    /// </summary>
    private GameObject loadingObj;

    //用作生成预制件使用
    private GameObject temp;
    /// <summary>
    /// temp, temp2 and temp3 hold prefabs only between the Resources.Load calls in OpenRankRecords
    /// and are nulled afterwards. temp2 is the page-button prefab and temp3 the reward-row prefab.
    /// </summary>
    private GameObject temp2;
    private GameObject temp3;
    /// <summary>
    /// 放正在加载预制件
    /// </summary>
    public GameObject loadingRoot;
    /// <summary>
    /// 没排行榜弹出（军团聊天）
    /// </summary>
    public GameObject noPersonObj;
    /// <summary>
    /// 没排行榜弹出(军团)
    /// </summary>
    public GameObject noPersonObj2;
    /// <summary>
    /// 排行榜奖励
    /// </summary>
    public GameObject rightO;
    /// <summary>
    /// 显示你当前联赛信息
    /// </summary>
    public GameObject currentTipO;

    /// <summary>
    /// 正在点击的标签颜色
    /// </summary>
    private Color activitColor = Color.white;
    /// <summary>
    /// 没有点击的标签颜色
    /// </summary>
    private Color noColor = new Color(195 / 255f, 219 / 255f, 251 / 255f);
    /// <summary>
    /// 正在点击背景颜色
    /// </summary>
    private Color activitBjColor = new Color(81 / 255f, 129 / 255f, 209 / 255f);
    /// <summary>
    /// 没有点击背景颜色
    /// </summary>
    private Color noBjColor = new Color(52 / 255f, 85 / 255f, 138 / 255f);

    /// <summary>
    /// 记录数据显示
    /// </summary>
    private int startIndex;
    /// <summary>
    /// 记录数据显示
    /// </summary>
    private int endIndex = 25;

    /// <summary>
    /// Saves the panel's starting clip y so that initDragPanel can scroll back to the top later.
    /// </summary>
    void Awake()
    {
        y = dragPanel.clipRange.y;
    }

    void Start()
    {
        
            // If homeMain2D is not found, myHome stays null and cancelClickBackKey skips the
            // openHome message.
            myHome = GameObject.Find("homeMain2D");
        
        changeLabelButton();
    }

    /// <summary>
    /// Does work only while isLoading is set, re-reading the current type's list every frame. Once
    /// that list has entries, the rows are built from rankDatas as fetched by LoadRank.
    /// </summary>
    void Update()
    {
        if (isLoading)
        {
            // An empty list with isListNoPerson still false means no result has been recorded yet,
            // so the spinner stays up and polling continues.
            if (Player.Instance.gameRank.getRank(this.type).Count == 0)
            {
                //如果没有返回true
                if (!Player.Instance.gameRank.isListNoPerson)
                {
                    OpenLoading();
                    UITool.CloseUI(noPersonObj);
                    UITool.CloseUI(noPersonObj2);
                    isLoading = true;
                }
                else
                {
                    // On the league tab the empty-list message depends on league state. A closed
                    // league shows leagueUI10. State 2 shows leagueUI20 when myNum is 0, otherwise
                    // leagueUI11 with myNum in place of '<a>'. State 3 shows leagueUI12 the same
                    // way, and any other state shows RankingList1.
                    if (select == 0)
                    {
                        UITool.OpenUI(noPersonObj);
                        UITool.CloseUI(noPersonObj2);
                        if (!Player.Instance.gameLeague.isOpenLeague())
                        {
                            noPersonObj.GetComponent<UILabel>().text = Localization.instance.Get("leagueUI10");
                        }
                        else if (Player.Instance.gameLeague.state == 2)
                        {
                            if (Player.Instance.gameLeague.myNum == 0)
                            {
                                noPersonObj.GetComponent<UILabel>().text = Localization.instance.Get("leagueUI20");
                            }
                            else
                            {
                                noPersonObj.GetComponent<UILabel>().text = Localization.instance.Get("leagueUI11").Replace("<a>", Player.Instance.gameLeague.myNum.ToString());
                            }
                        }
                        else if (Player.Instance.gameLeague.state == 3)
                        {
                            noPersonObj.GetComponent<UILabel>().text = Localization.instance.Get("leagueUI12").Replace("<a>", Player.Instance.gameLeague.myNum.ToString());
                        }
                        else
                        {
                            noPersonObj.GetComponent<UILabel>().text = Localization.instance.Get("RankingList1");
                        }

                        // With an empty list no record rows are created, but the reward panel and
                        // current-league tip are still opened.
                        OpenRankRecords();
                    }
                    else
                    {
                        UITool.OpenUI(noPersonObj2);
                        UITool.CloseUI(noPersonObj);
                        noPersonObj2.GetComponent<UILabel>().text = Localization.instance.Get("RankingList1");
                    }
                    CloseLoading();
                    isLoading = false;
                }
            }
            else
            {
                isLoading = false;
                CloseLoading();
                OpenRankRecords();
                
            }
        }
    }



    /// <summary>
    /// 初始化
    /// </summary>
    public void init()
    {
        // The loading object must exist before LoadRank can show it, and select must be 0 before
        // changeLabelButton colours the tabs.
        initLoading();
        select = 0;
        type = 0;
        changeLabelButton();
        Player.Instance.gameRank.initAllRank();
        LoadRank(type);



        // Registers cancelClickBackKey with CloseManager as this window's back-key handler.
        CloseManager.BackEvent be = new CloseManager.BackEvent(cancelClickBackKey);
        CloseManager.PushEvent(be);
    }
    /// <summary>
    /// 开始请求排名
    /// </summary>
    /// <param name="type"></param>
    private void LoadRank(int type)
    {

        //增加联赛界面显示，现阶段未开启状态
        if (select == 0 && !Player.Instance.gameLeague.isOpenLeague())
        {
            // A closed league short-circuits the league tab: no list is requested and old rows are
            // cleared. The tip, the reward panel and a message are shown instead, using leagueUI10
            // before GameSetting.isStartLeague is set and leagueUI4 after.
            CloseLoading();
            isLoading = false;
            UITool.OpenUI(currentTipO);
            currentTipO.SendMessage("init");
            UITool.OpenUI(noPersonObj);
            UITool.CloseUI(noPersonObj2);
            if (!GameSetting.isStartLeague)
            {
                noPersonObj.GetComponent<UILabel>().text = Localization.instance.Get("leagueUI10");
            }
            else
            {
                noPersonObj.GetComponent<UILabel>().text = Localization.instance.Get("leagueUI4");
            }

            ClearRank();
            UITool.OpenUI(rightO);
            rightO.SendMessage("init");
            return;
        }

        ClearRank();
        if (BeelzebubRpcClient.getIsNet())
        {
            Player.Instance.gameRank.clearRank();
        }
        // Every load starts again at entries 0 to 25, and initDragPanel scrolls the panel back to
        // the top.
        this.startIndex = 0;
        this.endIndex = 25;
        initDragPanel();
        rankDatas = Player.Instance.gameRank.click(type);
        // There are three outcomes. An empty list already flagged as having no one shows the empty
        // message. An empty list not yet flagged shows the spinner and leaves Update to poll. A
        // non-empty list is built immediately.
        if (rankDatas.Count == 0)
        {
            //如果没有返回true
            if (Player.Instance.gameRank.isListNoPerson)
            {
                if (select == 0)
                {
                    UITool.OpenUI(noPersonObj);
                    UITool.CloseUI(noPersonObj2);
                    if (!Player.Instance.gameLeague.isOpenLeague())
                    {
                        noPersonObj.GetComponent<UILabel>().text = Localization.instance.Get("leagueUI10");
                    }
                    else if (Player.Instance.gameLeague.state == 2)
                    {
                        if (Player.Instance.gameLeague.myNum == 0)
                        {
                            noPersonObj.GetComponent<UILabel>().text = Localization.instance.Get("RankingList1");
                        }
                        else
                        {
                            noPersonObj.GetComponent<UILabel>().text = Localization.instance.Get("leagueUI11").Replace("<a>", Player.Instance.gameLeague.myNum.ToString());
                        }
                    }
                    else if (Player.Instance.gameLeague.state == 3)
                    {
                        noPersonObj.GetComponent<UILabel>().text = Localization.instance.Get("leagueUI12").Replace("<a>", Player.Instance.gameLeague.myNum.ToString());
                    }
                    else
                    {
                        noPersonObj.GetComponent<UILabel>().text = Localization.instance.Get("RankingList1");
                    }
                }
                else
                {
                    UITool.OpenUI(noPersonObj2);
                    UITool.CloseUI(noPersonObj);
                    noPersonObj2.GetComponent<UILabel>().text = Localization.instance.Get("RankingList1");
                }
                CloseLoading();
                isLoading = false;
            }
            else
            {
                OpenLoading();
                UITool.CloseUI(noPersonObj);
                UITool.CloseUI(noPersonObj2);
                isLoading = true;
            }
        }
        else
        {
            OpenRankRecords();
            CloseLoading();
            UITool.CloseUI(noPersonObj);
            UITool.CloseUI(noPersonObj2);
            isLoading = false;
        }
        // When there is no network connection, the list is flagged as having no one after this
        // load. A pending load therefore ends on the empty message at the next Update instead of
        // waiting.
        if (!BeelzebubRpcClient.getIsNet())
        {
            Player.Instance.gameRank.isListNoPerson = true;
        }
    }

    /// <summary>
    /// Moves the panel back to local y -10 and restores the clip y saved in Awake, keeping the
    /// clip's width and height.
    /// </summary>
    public void initDragPanel()
    {
        dragPanel.gameObject.transform.localPosition = new Vector3(0, -10, 0);
        Vector4 v = dragPanel.clipRange;
        dragPanel.clipRange = new Vector4(0, y, v.z, v.w);
    }
    /// <summary>
    /// Creates the partstLoading prefab under loadingRoot and hides it the first time only; later
    /// calls reuse that object.
    /// </summary>
    private void initLoading()
    {
        if (loadingObj == null)
        {
            temp = Resources.Load("UI/prefab/partstLoading", typeof(GameObject)) as GameObject;
            loadingObj = NGUITools.AddChild(loadingRoot, temp);
            UITool.CloseUI(loadingObj);
            temp = null;
        }
    }
    /// <summary>
    /// 改变按钮状态
    /// </summary>
    private void changeLabelButton()
    {
        // titleList and spriteList are indexed together, so spriteList needs at least as many
        // entries as titleList. The pair at index select gets the active colours.
        for (int i = 0; i < titleList.Count; i++)
        {
            if (i == select)
            {
                titleList[i].color = this.activitColor;
                spriteList[i].color = this.activitBjColor;
            }
            else
            {
                titleList[i].color = this.noColor;
                spriteList[i].color = this.noBjColor;
            }
        }
    }



    /// <summary>
    /// 奖杯ui点击的事件
    /// </summary>
    public void cupsClick()
    {
        // Does nothing when this tab is already active, so clicking it again does not reload the
        // list.
        if (select != 0)
        {
            select = 0;
            type = 0;
            changeLabelButton();
            LoadRank(type);
        }
    }
    /// <summary>
    /// 公会排行
    /// </summary>
    public void guildPointClick()
    {
        if (select != 1)
        {
            select = 1;
            type = 1;
            changeLabelButton();
            LoadRank(type);
        }
    }

    /// <summary>
    /// 打开加载进度条
    /// </summary>
    private void OpenLoading()
    {
        // Showing the spinner also hides the reward panel and league tip, but only when the
        // spinner was not already visible.
        if (!NGUITools.GetActive(loadingObj))
        {
            UITool.OpenUI(loadingObj);
            UITool.CloseUI(rightO);
            UITool.CloseUI(currentTipO);
        }

    }
    private void CloseLoading()
    {
        if (NGUITools.GetActive(loadingObj))
        {
            UITool.CloseUI(loadingObj);
        }

    }
    /// <summary>
    /// 开始生成对应的排行内容
    /// </summary>
    private void OpenRankRecords()
    {
        // Rows are always built on the guild tab, but on the league tab only while league state is
        // 1.
        if(select == 1 || Player.Instance.gameLeague.state ==1)
        {
            initDragPanel();
            rankObjects = new List<GameObject>();
            temp = Resources.Load("UI/prefab/home/RankRecord", typeof(GameObject)) as GameObject;
            temp2 = Resources.Load("UI/prefab/home/RankPage", typeof(GameObject)) as GameObject;
            temp3 = Resources.Load("UI/prefab/home/RankReword", typeof(GameObject)) as GameObject;
            // num is the page size capped by the list length. Example: startIndex 0, endIndex 25
            // and 10 entries gives num 10, which builds indices 0 to 9.
            int num = endIndex - startIndex;
            if (rankDatas.Count < num)
            {
                num = rankDatas.Count;
            }
            Player.Instance.gameLeague.initRewordShow();
            for (int i = startIndex; i < startIndex + num; i++)
            {
                if (select == 1)
                {
                    // Guild pages after the first get a previous-page button before their first
                    // row, named startIndex-1; for example, the page starting at 25 gets '24'.
                    if (i == startIndex && startIndex >= 25)
                    {
                        GameObject mObject = NGUITools.AddChild(gridObject, temp2);
                        mObject.name = (i - 1).ToString();
                        mObject.SendMessage("init", 2);
                        rankObjects.Add(mObject);
                    }
                }
                else if (select == 0)
                {
                    // Only index 0 on the league tab adds leading reward rows. A mode-1 row named
                    // '-3' is kept when isRewardUpdateShow is true, followed by a mode-0 row named
                    // '-2' when isNextOpen is 0.
                    if (i == 0)
                    {
                        GameObject nObject = NGUITools.AddChild(gridObject, temp3);
                        if (Player.Instance.gameLeague.isRewardUpdateShow())
                        {
                            nObject.name = (i - 3).ToString();
                            rankObjects.Add(nObject);
                            nObject.GetComponent<RankReward>().init(1, null);
                            if (Player.Instance.gameLeague.isNextOpen == 0)
                            {
                                GameObject ob = NGUITools.AddChild(gridObject, temp3);
                                ob.name = (i - 2).ToString();
                                rankObjects.Add(ob);
                                ob.GetComponent<RankReward>().init(0, null);
                            }
                        }
                        
                    }
                    // A showMap entry keyed by list index adds a mode-2 reward row before that
                    // entry, named i*2-1. Example: index 5 gives '9' ahead of the record named
                    // '10'.
                    if (Player.Instance.gameLeague.showMap.ContainsKey(i))
                    {
                        GameObject oh = NGUITools.AddChild(gridObject, temp3);
                        oh.name = (i * 2 - 1).ToString();
                        rankObjects.Add(oh);
                        oh.GetComponent<RankReward>().init(2, Player.Instance.gameLeague.showMap[i]);
                    }
                }

                GameObject mObjecta = NGUITools.AddChild(gridObject, temp);
                mObjecta.name = (i * 2).ToString();

                // The rank is rewritten from the list position, so entry i always shows rank i+1.
                rankDatas[i].rank = i + 1;
                mObjecta.SendMessage("init", rankDatas[i]);
                rankObjects.Add(mObjecta);
                // After the last row of a guild page, a next-page button named i*2+1 is added, but
                // only when entries remain beyond endIndex.
                if (select == 1 && i == startIndex + num - 1)
                {
                    if (rankDatas.Count > endIndex)
                    {
                        GameObject mObjectb = NGUITools.AddChild(gridObject, temp2);
                        mObjectb.name = (i * 2 + 1).ToString();
                        mObjectb.SendMessage("init", 1);
                        rankObjects.Add(mObjectb);
                    }

                }

            }
            // The UIGrid is fetched once and cached. Setting repositionNow makes the grid lay out
            // the newly added children.
            if (grid == null)
            {
                grid = gridObject.GetComponent<UIGrid>();
            }
            grid.repositionNow = true;
            temp = null;
            temp2 = null;
            temp3 = null;
        }
        // The league tab always ends with both the reward panel and the tip opened and
        // initialised, whichever state it is in. The guild tab hides both.
        if (select == 0)
        {
            //判断是否第一天否则弹出现名次
            if (Player.Instance.gameLeague.state == 1)
            {
                UITool.OpenUI(rightO);
                UITool.OpenUI(currentTipO);
                rightO.SendMessage("init");
                currentTipO.SendMessage("init");
            }
            else
            {
                UITool.OpenUI(rightO);
                UITool.OpenUI(currentTipO);
                currentTipO.SendMessage("init");
                rightO.SendMessage("init");
            }

        }
        else
        {
            UITool.CloseUI(rightO);

            UITool.CloseUI(currentTipO);
        }

    }
    /// <summary>
    /// 清排行榜
    /// </summary>
    private void ClearRank()
    {
        // Destroys every row created by the last OpenRankRecords call. A new rankObjects list is
        // made on the next build.
        if (rankObjects != null&&rankObjects.Count!=0)
        {
            for (int i = 0; i < rankObjects.Count; i++)
            {
                DestroyImmediate(rankObjects[i]);
            }
        }

    }

    /// <summary>
    /// Closes through the back-key path first and then calls CloseManager.DoTuchClose.
    /// </summary>
    public void cancleClick()
    {
        cancelClickBackKey();
        CloseManager.DoTuchClose();
    }
    /// <summary>
    /// 返回按键功能取消
    /// </summary>
    public void cancelClickBackKey()
    {
        // Tells homeMain2D to reopen the home view and hides this window. It also sets
        // ShowDhRank.isInit, so that component's next Update refreshes or hides the league badge.
        if (myHome != null)
        {
            myHome.SendMessage("openHome");
        }
        UITool.CloseUI(this.gameObject);
        ShowDhRank.isInit = true;
    }
    /// <summary>
    /// 上翻页
    /// </summary>
    public void LastClick()
    {
        // When the current page is short, as the last page can be, endIndex moves back by that
        // page's size; otherwise both indices move back 25. Example: start 50, end 60 gives num
        // 10, leading to start 25, end 50.
        if (this.endIndex - this.startIndex < 25)
        {
            int num = this.endIndex - this.startIndex;
            this.startIndex = this.startIndex - 25;
            this.endIndex = this.endIndex - num;
        }
        else
        {
            this.startIndex = this.startIndex - 25;
            this.endIndex = this.endIndex - 25;
        }
        ClearRank();
        OpenRankRecords();
        // Returning to the first page, which has no previous-page button, uses one fixed clip and
        // offset, and later pages use another. SpringPanel is disabled so that it does not move
        // the panel away from the set position.
        if (this.startIndex == 0)
        {
            dragPanel.clipRange = new Vector4(0, -1465, 2000, 400);
            dragPanel.transform.localPosition = new Vector3(0, 1475, 0);
            dragPanel.GetComponent<SpringPanel>().enabled = false;
        }
        else
        {
            dragPanel.clipRange = new Vector4(0, -1540, 2000, 400);
            dragPanel.transform.localPosition = new Vector3(0, 1550, 0);
            dragPanel.GetComponent<SpringPanel>().enabled = false;
        }
    }
    /// <summary>
    /// 下翻页
    /// </summary>
    public void NextClick()
    {
        // endIndex is capped at the list length. Example: with start 25 and end 50, 60 entries
        // give start 50, end 60, while 100 entries give start 50, end 75.
        if (this.rankDatas.Count - this.endIndex < 25)
        {
            this.startIndex = this.startIndex + 25;
            this.endIndex = this.rankDatas.Count;
        }
        else
        {
            this.startIndex = this.startIndex + 25;
            this.endIndex = this.endIndex + 25;
        }
        ClearRank();
        OpenRankRecords();

        // Each forward page is scrolled to the same fixed clip and position, with SpringPanel
        // disabled.
        dragPanel.clipRange = new Vector4(0, -63, 2000, 400);
        dragPanel.transform.localPosition = new Vector3(0, 73, 0);
        dragPanel.GetComponent<SpringPanel>().enabled = false;
    }
}
