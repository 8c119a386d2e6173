/*
 * Drives the player's own guild screen from Player.Instance.myunion. init shows the edit buttons
 * only for jobs 3 and 4, fills the header labels, restores the member list's scroll position and
 * rebuilds one row per member, optionally sorted by contribution or cups. Editing the join
 * conditions works as a loop. EditGuildSet copies the union's current values into needCupNum,
 * needLevelNum and showArea, and the add and reduce buttons change only those fields. Update
 * copies the fields into the dialog labels every frame, and EditGuildSetYesClick sends them and
 * refreshes the summary labels. Other handlers open and close the dialogs for leaving, kicking a
 * member and editing the notice, and show tips that close on a timer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MyGuildManage : MonoBehaviour
{
    public GameObject guildRoot;
    public WorldGuildManage world;
    public GameObject exitGuildTip1;
    public GameObject exitGuildTip2;
    public GameObject peopleGridObj;
    private UIGrid peoplesGrid;
    private GameObject temp;    
    
    public UIButton editGuildNeed;
    public UIButton editNotice;
    public UILabel myGuildName;
    public UISprite[] myGuildIcons = new UISprite[3];
    public UILabel allCups;
    public UILabel peoples;
    public UILabel guildWar;
    public UILabel allCombat;
    public UILabel needCup;
    public UILabel needLevel;
    public UILabel areaSet;
    public UILabel guildNotice;
    public GameObject editGuildNeedObj;
    public GameObject editNoticeObj;
    public UILabel setNeedCup;
    public UILabel setNeedLevel;
    public UILabel setArea;
    public int needCupNum;
    public int needLevelNum;
    public int areaSetNum;
    public UILabel editNoticeInputText;
    public UIInput editNoticeInput;

    /**位置拖动区域**/
    private List<UnionPerson> peoplesList = new List<UnionPerson>();
    public UIPanel dragPanel;
    public GameObject areaObject;
    /// <summary>
    /// Clip-range y of the drag panel as first laid out, kept so initDragPanel can put the list
    /// back at that scroll offset.
    /// </summary>
    private float y;
    /// <summary>
    /// 0, the starting value, leaves members in the order getUnionPersonList returns them.
    /// </summary>
    private int rankType = 0; //1为按贡献 2为按杯数排序
    /// <summary>
    /// Row objects created by ShowPeopleItems; ClearGuildPeoplesList destroys them before each
    /// rebuild.
    /// </summary>
    private List<GameObject> guildPeoplesList = new List<GameObject>();

    /**提示信息**/
    private List<GameObject> tipsObj = new List<GameObject>();
    /// <summary>
    /// Most recent tip, the one the delayed CloseTalkVisitTip call hides.
    /// </summary>
    private GameObject tipself;

    /**剔除**/
    public GameObject shotPeopleTipObj;
    /// <summary>
    /// Member picked by ShowShotClick, held until ShotPeopleTipYes passes it to tick.
    /// </summary>
    private UnionPerson selectUnionPerson;

    /**设置权限**/
    private string showArea;
    
    public GameObject isSelectUI;

    private static Dictionary<String, int> ia = null;
    private static Dictionary<String, int> ib = null;

    void Awake()
    {
        // Captured once here, before initDragPanel changes the clip range, so later resets return
        // to the layout's own offset.
        y = dragPanel.clipRange.y;
    }

    public void init()
    {
        // Only jobs 3 and 4, which RedBoxItem labels acting president and president, may change
        // the join conditions and the notice; every other job has both edit buttons hidden.
        if (Player.Instance.myunion.getMyJob() == 3
                || Player.Instance.myunion.getMyJob() == 4)
        {
            UITool.OpenUI(editGuildNeed.gameObject);
            UITool.OpenUI(editNotice.gameObject);
        }
        else
        {
            UITool.CloseUI(editGuildNeed.gameObject);
            UITool.CloseUI(editNotice.gameObject);
        }

        ShowLabels();
        initDragPanel();
        ShowPeopleItems();
        CloseShotPeopleTip();
    }

    void Update()
    {
        // Runs only while the conditions dialog is open, so add and reduce clicks, which change
        // only the fields, reach the labels on the next frame.
        if (editGuildNeedObj.activeSelf)
        {
            setNeedCup.text = needCupNum.ToString();
            setNeedLevel.text = needLevelNum.ToString();
            setArea.text = ShowArea(showArea);
        }
    }

    private void ShowLabels()
    {
        Union union = Player.Instance.myunion.myUnion;
        myGuildName.text = union.name;
        // unionIcon holds icon layers separated by '|'. It must have at least as many parts as
        // myGuildIcons has sprites (three by default), or icon[i] throws.
        string[] icon = union.unionIcon.Split('|');


        for (int i = 0; i < myGuildIcons.Length; i++)
        {
            myGuildIcons[i].spriteName = icon[i];
            myGuildIcons[i].SpritWH();
        }

       
        allCups.text = union.totalCup.ToString();
        peoples.text = union.getPersonCount().ToString();
        guildWar.text = union.warSuccessNum.ToString();
        needCup.text = union.ifAddCup.ToString();
        needLevel.text = union.ifAddLevel.ToString();
        // country may be a numeric code or a language name; ShowArea accepts both forms.
        areaSet.text = ShowArea(union.country);
        guildNotice.text = union.notice;
    }

    public void initDragPanel()
    {
        // Local y ends up at -90 (0 - 180 + 90). The clip centre goes back to the saved y while
        // width and height (z, w) are kept, so the list is shown from its starting offset.
        dragPanel.gameObject.transform.localPosition = new Vector3(0.0f, 0.0f-180f+90f, 0.0f);
        Vector4 v = dragPanel.clipRange;

        dragPanel.clipRange = new Vector4(0.0f, y, v.z, v.w);
    }

    /// <summary>
    /// Rebuilds the member rows from scratch: it destroys the old rows, fetches the current
    /// members, sorts them when rankType is 1 or 2, and gives each member a prefab row named by its
    /// index and a rank of index + 1. For example, after CupBtnClick the member with the most cups
    /// gets rank 1 and row name "0". Each row receives its member through an "init" message, and
    /// the grid is fetched once and told to reposition its new children.
    /// </summary>
    private void ShowPeopleItems()
    {
        CancelInvoke("CloseTalkVisitTip");
        ClearGuildPeoplesList();
        // Sort reorders this list object in place.
        peoplesList = Player.Instance.myunion.getUnionPersonList();
        temp = Resources.Load("UI/prefab/guild/peopleItem", typeof(GameObject)) as GameObject;
        if (rankType == 1)
        {
            peoplesList.Sort(CompareByOffer);
        }
        else if (rankType == 2)
        {
            peoplesList.Sort(CompareByCup);
        }
        for (int i = 0; i < peoplesList.Count; i++)
        {
            GameObject item = NGUITools.AddChild(peopleGridObj, temp) as GameObject;
            item.name = i.ToString();
            peoplesList[i].rank = i + 1;
            item.SendMessage("init", peoplesList[i]);
            guildPeoplesList.Add(item);
        }
        if (peoplesGrid == null)
        {
            peoplesGrid = peopleGridObj.GetComponent<UIGrid>();
        }
        peoplesGrid.repositionNow = true;
    }

    /// <summary>
    /// Leaves through the "load" scene with Load set up for "home"; ReturnWorldGuild does the same
    /// for "gameguild".
    /// </summary>
    public void BackHome()
    {
        Load.init("home", false);
        Load.isHomeLoad = true;
        Application.LoadLevel("load");
    }

    //退出公会
    public void ExitGuildClick()
    {
        UITool.OpenUI(exitGuildTip1);
    }

    /// <summary>
    /// Swaps the first prompt for the second, calls quitUnion, then clears myUnion locally.
    /// ShowLabels, EditGuildSet and anything else that reads myUnion need a union set again before
    /// they run.
    /// </summary>
    public void ExitGuildYesClick()
    {
        UITool.OpenUI(exitGuildTip2);
        UITool.CloseUI(exitGuildTip1);
        
        Player.Instance.myunion.quitUnion();
        Player.Instance.myunion.myUnion = null;
    }

    public void ExitGuildNoClick()
    {
        UITool.CloseUI(exitGuildTip1);
    }

    //修改公会条件
    public void EditGuildSet()
    {
        UITool.OpenUI(editGuildNeedObj);
        needCupNum = Player.Instance.myunion.myUnion.ifAddCup;
        needLevelNum = Player.Instance.myunion.myUnion.ifAddLevel;
        showArea = Player.Instance.myunion.myUnion.country;
        // AreaNum converts the stored code into the picker index, so the area list opens on the
        // current setting; for example "English" selects index 1.
        world.setSelect(AreaNum(showArea));
    }

    public void CloseGuildSet()
    {
        UITool.CloseUI(editGuildNeedObj);
    }

    /// <summary>
    /// Steps of 200, with the check made before adding: from 0 the value goes 200, 400 and on up to
    /// 2000, and further clicks do nothing. needCupReduce mirrors this down to 0.
    /// </summary>
    public void needCupAdd()
    {
        if (needCupNum >= 2000)
        {
            return;
        }

        needCupNum += 200;
    }

    public void needCupReduce()
    {
        if (needCupNum <= 0)
        {
            return;
        }

        needCupNum -= 200;
    }

    /// <summary>
    /// Same pattern in steps of 10, between 0 and 100.
    /// </summary>
    public void needLevelAdd()
    {
        if (needLevelNum >= 100)
        {
            return;
        }

        needLevelNum += 10;
    }

    public void needLevelReduce()
    {
        if (needLevelNum <= 0)
        {
            return;
        }

        needLevelNum -= 10;
    }

    /// <summary>
    /// Cycles 0, 1, 2 and back to 0; AreaReduce cycles the other way, with 0 wrapping to 2.
    /// </summary>
    public void AreaAdd()
    {
        if (areaSetNum >= 2)
        {
            areaSetNum = 0;
            return;
        }

        areaSetNum++;
    }

    public void AreaReduce()
    {
        if (areaSetNum <= 0)
        {
            areaSetNum = 2;
            return;
        }

        areaSetNum--;
    }

    public void EditGuildSetYesClick()
    {
        CloseGuildSet();
        // Packed as cup|level|area; for example 400, 20 and "English" give "400|20|English".
        string setArgs = needCupNum + "|" + needLevelNum + "|" + showArea;
        Player.Instance.myunion.setUnionIf(setArgs);
        // The summary labels are set from the local values straight after sending, without waiting
        // for a reply.
        ResetGuildSet(needCupNum, needLevelNum, showArea);
        
    }

    //修改公会通知
    public void EditGuildNotice()
    {
        UITool.OpenUI(editNoticeObj);
        // Puts a localized prompt into the input's label; the typed text is read separately from
        // editNoticeInput.value.
        editNoticeInputText.text = Localization.instance.Get("guildnoticeinput");
    }

    public void CloseGuildNoticeEdit()
    {
        UITool.CloseUI(editNoticeObj);
    }

    public void EditGuildNoticeOKClick()
    {
        string str = editNoticeInput.value;
        // Counts UTF-16 chars. 220 passes, while 221 shows the too-long tip and leaves the dialog
        // open with the text kept.
        int le = str.ToCharArray().Length;
        if (le > 220)
        {
            if (TipsLogic.getTipsLogic() != null)
            {
                TipsLogic.getTipsLogic().addTips(Localization.instance.Get("guildnoticeconttoolong"));
            }
            return;
        }

        CloseGuildNoticeEdit();
        // The input is cleared so the next open starts empty, and the notice label is updated
        // locally at once.
        editNoticeInput.value = string.Empty;
        Player.Instance.myunion.setUnionNotice(str);
        guildNotice.text = str;
    }

    //显示不可点击的提示
    public void ShowTips(GameObject tip)
    {
        CancelInvoke("CloseTalkVisitTip");
        CloseAllTips();
        tipsObj.Add(tip);
        UITool.OpenUI(tip);
        tipself = tip;
        Invoke("CloseTalkVisitTip", 3f);
    }

    public void CloseAllTips()
    {
        if (tipsObj != null && tipsObj.Count != 0)
        {
            foreach (GameObject o in tipsObj)
            {
                UITool.CloseUI(o);
            }
            tipsObj.Clear();
        }
    }

    private void CloseTalkVisitTip()
    {
        // Hides only the latest tip; it stays in tipsObj until the next CloseAllTips clears the
        // list.
        if (tipself.activeSelf)
        {
            UITool.CloseUI(tipself);
        }
    }

    /// <summary>
    /// Turns an area code into localized text. Among the numeric codes, "0" and "-1" mean world,
    /// "1" Chinese and "2" English, while language names map to their own keys. Any other string,
    /// null included, matches no case and keeps the world text set first.
    /// </summary>
    private string ShowArea(String areaIndex)
    {
        String show = Localization.instance.Get("Lworld");
        switch (areaIndex)
        {
            case "0":
                {
                    show = Localization.instance.Get("Lworld");
                    break;
                }
            case "1":
                {
                    show = Localization.instance.Get("Lzh");
                    break;

                }
            case "2":
                {
                    show = Localization.instance.Get("Len");
                    break;

                }
            case "-1":
                {
                    show = Localization.instance.Get("Lworld");
                    break;

                }
            case "Chinese":
                {
                    show = Localization.instance.Get("Lzh");
                    break;

                }
            case "English":
                {
                    show = Localization.instance.Get("Len");
                    break;

                }
            case "French":
                {
                    show = Localization.instance.Get("Lfra");
                    break;

                }
            case "German":
                {
                    show = Localization.instance.Get("Lde");
                    break;

                }
            case "Spanish":
                {
                    show = Localization.instance.Get("Lspa");
                    break;

                }
            case "Italian":
                {
                    show = Localization.instance.Get("Lit");
                    break;

                }
            case "Russian":
                {
                    show = Localization.instance.Get("Lru");
                    break;

                }
            case "Vietnamese":
                {
                    show = Localization.instance.Get("LVit");
                    break;

                }
            case "Arabic":
                {
                    show = Localization.instance.Get("Lara");
                    break;

                }
            case "Dutch":
                {
                    show = Localization.instance.Get("LDutch");
                    break;

                }
            case "Portuguese":
                {
                    show = Localization.instance.Get("LPt");
                    break;

                }
            case "Japanese":
                {
                    show = Localization.instance.Get("Ljp");
                    break;

                }
            case "Korean":
                {
                    show = Localization.instance.Get("LKo");
                    break;

                }
            case "Thai":
                {
                    show = Localization.instance.Get("LTai");
                    break;

                }

        }
        return show;
    }


    public void BackCommonGuild()
    {
        guildRoot.SendMessage("OpenCommonGuild");
    }

    public void OfferBtnClick()
    {
        rankType = 1;
        ShowPeopleItems();
    }

    public void CupBtnClick()
    {
        rankType = 2;
        ShowPeopleItems();
    }

    /// <summary>
    /// Sorts by unionScord, highest first, with nulls last. y is compared with x, so for scores 5
    /// and 9 the result is positive and 9 comes first. CompareByCup does the same with pvpScord.
    /// </summary>
    private int CompareByOffer(UnionPerson x, UnionPerson y)
    {
        if (x == null)
        {
            if (y == null)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }
        else
        {
            if (y == null)
            {
                return -1;
            }
            else
            {
                //按照贡献
                int retval = y.unionScord.CompareTo(x.unionScord);
                return retval;
            }
        }
    }

    private int CompareByCup(UnionPerson x, UnionPerson y)
    {

        if (x == null)
        {
            if (y == null)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }
        else
        {
            if (y == null)
            {
                return -1;
            }
            else
            {
                //按照杯数
                int retval = y.pvpScord.CompareTo(x.pvpScord);
                return retval;
            }

        }
    }

    /// <summary>
    /// The parameters shadow the fields of the same names; areaSetNum here is the area code string.
    /// </summary>
    private void ResetGuildSet(int needCupNum, int needLevelNum, string areaSetNum)
    {
        needCup.text = needCupNum.ToString();
        needLevel.text = needLevelNum.ToString();
        areaSet.text = ShowArea(areaSetNum.ToString());
    }

    private void ClearGuildPeoplesList()
    {
        if (guildPeoplesList != null || guildPeoplesList.Count != 0)
        {
            for (int i = 0; i < guildPeoplesList.Count; i++)
            {
                // DestroyImmediate removes each row at once instead of at frame end, so old rows
                // are gone before the new ones are added under the same grid.
                DestroyImmediate(guildPeoplesList[i]);   
            }
            guildPeoplesList.Clear();
        }
    }

    public void RefreshPeoplesList()
    {
        ShowPeopleItems();
    }

    public void ShowShotClick(UnionPerson up)
    {
        // The chosen member waits here until the kick prompt is answered.
        selectUnionPerson = up;
        UITool.OpenUI(shotPeopleTipObj);
    }

    public void ShotPeopleTipNo()
    {
        CloseShotPeopleTip();
    }

    public void CloseShotPeopleTip()
    {
        UITool.CloseUI(shotPeopleTipObj);
    }

    public void ShotPeopleTipYes()
    {
        Player.Instance.myunion.tick(selectUnionPerson);
        // Rebuilds the rows straight after tick, from whatever getUnionPersonList returns at that
        // point.
        RefreshPeoplesList();
    }

    public void ReturnWorldGuild()
    {
        Load.init("gameguild", false);
        Application.LoadLevel("load");
    }

    public void openAreaSet()
    {
        UITool.OpenUI(areaObject);
    }

    public void initshow(string s)
    {
        showArea = s;
    }

    //转换国家
    private int AreaNum(String areaIndex)
    {
        switch (areaIndex)
        {
            case "0":
                {
                    return 14;
                }
            case "1":
                {
                    return 0;

                }
            case "2":
                {
                    return 1;

                }
            case "-1":
                {
                    return 14;

                }
            case "Chinese":
                {
                    return 0;

                }
            case "English":
                {
                    return 1;

                }
            case "French":
                {
                    return 2;

                }
            case "German":
                {
                    return 3;

                }
            case "Spanish":
                {
                    return 4;

                }
            case "Italian":
                {
                    return 5;

                }
            case "Russian":
                {
                    return 6;

                }
            case "Vietnamese":
                {
                    return 7;

                }
            case "Arabic":
                {
                    return 8;

                }
            case "Dutch":
                {
                    return 9;

                }
            case "Portuguese":
                {
                    return 10;

                }
            case "Japanese":
                {
                    return 11;

                }
            case "Korean":
                {
                    return 12;

                }
            case "Thai":
                {
                    return 13;

                }

        }
        return 0;
    }

    public void openSelect(UnionPerson p)
    {
        UITool.OpenUI(isSelectUI);
        // Opens the dialog first, then hands the member to IsChangeUI through an "init" message.
        isSelectUI.GetComponent<IsChangeUI>().SendMessage("init", p);
    }
}
