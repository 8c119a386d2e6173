/*
 * Fills a guild detail view for the Union passed to init: totals, entry requirements, region,
 * notice, emblem and a ranked member list. init stores the union and resets the scroll panel to
 * the clip offset saved in Awake. It then copies the members out of the union's dictionary and
 * rebuilds one prefab item per member, sorted by score. The stored union is what JoinGuildClick
 * later hands to worldGuild.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class GuildCont : MonoBehaviour
{
    public UISprite[] icons = new UISprite[3];

    public UILabel allCups;
    public UILabel peoples;
    public UILabel guildWar;
    public UILabel needCup;
    public UILabel needLevel;
    public UILabel areaSet;
    public UILabel notice;

    public GameObject peopleGridObj;
    public UIPanel dragPanel;
    public UIGrid peoplesGrid;
    private List<UnionPerson> peoplesList = new List<UnionPerson>();
    private List<GameObject> peoplesObjList = new List<GameObject>();
    private float y;

    GameObject temp;

    public UILabel guildName;

    public GameObject worldGuild;

    private Union union;

    private static Dictionary<string, int> hz;

    void Awake()
    {
        // Keeps the clip y as first laid out, so initDragPanel can restore it each time another
        // guild is shown.
        y = dragPanel.clipRange.y;
    }

    public void init(Union u)
    {
        union = u;
        allCups.text = union.totalCup.ToString();
        peoples.text = union.getPersonCount().ToString();
        guildWar.text = union.warSuccessNum.ToString();
        needCup.text = union.ifAddCup.ToString();
        needLevel.text = union.ifAddLevel.ToString();
        areaSet.text = ShowArea(union.country);
        notice.text = union.notice;

        guildName.text = u.name;
        InitIcons(u.unionIcon);

        initDragPanel();

        peoplesList.Clear();
        foreach (UnionPerson up in union.personList.Values)
        {
            peoplesList.Add(up);
        }

        ShowPeopleItems();
    }

    /// <summary>
    /// Maps the union's country value to a localized region name; "-1" shows as world, and any
    /// value not listed leaves the label blank.
    /// </summary>
    private string ShowArea(string index)
    {
        string area = string.Empty;
        switch (index)
        {
            case "-1":
                area = Localization.instance.Get("worldstr");
                break;
            case "Chinese":
                area = Localization.instance.Get("chinesestr"); ;

                break;
            case "English":
                area = Localization.instance.Get("englishstr"); ;
                break;
            default:
                break;
        }
        return area;
    }

    private void ShowPeopleItems()
    {
        temp = Resources.Load("UI/prefab/guild/peopleItem", typeof(GameObject)) as GameObject;
        // Old items are removed with DestroyImmediate so they are already gone when the grid
        // repositions its children.
        foreach (GameObject o in peoplesObjList)
        {
            DestroyImmediate(o);
        }
        peoplesObjList.Clear();
        // Sorting comes before ranks are assigned, so rank i+1 follows score order.
        peoplesList.Sort(CompareByOffer);

        for (int i = 0; i < peoplesList.Count; i++)
        {
            GameObject o = NGUITools.AddChild(peopleGridObj, temp);


            o.name = i.ToString();
            // Writes the rank into the UnionPerson itself before the item's init reads it.
            peoplesList[i].rank = i + 1;
            o.SendMessage("init", peoplesList[i]);
            peoplesObjList.Add(o);
        }
        // peoplesGrid may be left unassigned in the inspector; it is then taken from
        // peopleGridObj.
        if(peoplesGrid == null)
        {
            peoplesGrid = peopleGridObj.GetComponent<UIGrid>();
        }
        peoplesGrid.repositionNow = true;

    }

    /// <summary>
    /// Orders members by unionScord from high to low, with null entries last. For x=40 and y=90,
    /// 90.CompareTo(40) is positive, so 90 comes first.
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
                int rank = y.unionScord.CompareTo(x.unionScord);
                return rank;
            }
        }
    }

    public void initDragPanel()
    {
        // Moves the panel to a fixed position and restores the saved clip y while keeping the
        // current clip size, which undoes scrolling left over from the previous guild.
        dragPanel.transform.localPosition = new Vector3(0, -35f, 0);
        Vector4 v = dragPanel.GetComponent<UIPanel>().clipRange;
        dragPanel.GetComponent<UIPanel>().clipRange = new Vector4(0, y, v.z, v.w);
        peoplesGrid.repositionNow = true;
    }

    private void InitIcons(string str)
    {
        string[] strArray = str.Split('|');
        for (int j = 0; j < icons.Length; j++)
        {
            icons[j].spriteName = strArray[j];
            icons[j].SpritWH();
        }
    }

    /// <summary>
    /// A player already in a guild gets a tip instead; joining is handed to worldGuild with the
    /// union stored by init.
    /// </summary>
    public void JoinGuildClick()
    {
        if (Player.Instance.myunion.isAddUnion())
        {
            if (TipsLogic.getTipsLogic() != null)
            {
                TipsLogic.getTipsLogic().addTips(Localization.instance.Get("needexitoldguild"));
            }
        }
        else
        {
            worldGuild.SendMessage("JoinGuild", union);
        }
    }
}
