/*
 * Loads the berg definitions once from xml/berg.xml into dataMap by id and keeps the player's
 * owned stacks in bergMap. addBerg creates a stack from its definition or adjusts an existing one,
 * and Berg.addNum drops a stack from bergMap once it empties. fush spends a stack's fuseNum items
 * and fuseMoney to gain one berg of id + 1, so that id must exist in dataMap. getBergList returns
 * the owned stacks sorted by ascending id.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[Serializable]
public class BergGame
{
    public Dictionary<int, Berg> bergMap = new Dictionary<int, Berg>();
    public Dictionary <int, BergData> dataMap = new Dictionary<int,BergData>();

    public BergGame() {
        initDataMap();
    }
    private void initDataMap()
    {
        List<BergData> list = GallavexXmlTools.Deserialize<List<BergData>>("xml/berg.xml");

        for (int i = 0; i < list.Count; i++)
        {
            // A duplicate id in the file makes Add throw, so the ids there must be unique.
            dataMap.Add(list[i].id, list[i]);
        }
    }

    public List<Berg> getBergList()
    {
        List<Berg> list = new List<Berg>();
        bool isAdd = false;
        // Builds the result by sorted insertion; each insert scans the list, so cost grows
        // quadratically with the number of stacks.
        foreach (Berg berg in bergMap.Values)
        {
            addList(list, berg, isAdd);
        }
        return list;
    }

    private void addList(List<Berg> list, Berg berg, bool isAdd)
    {
        isAdd = false;
        // Inserts before the first entry with a larger id and appends when none is larger: ids [3,
        // 9] plus 5 give [3, 5, 9].
        for (int i = 0; i < list.Count; i++)
        {
            if (berg.id < list[i].id)
            {
                isAdd = true;
                list.Insert(i, berg);
                break;
            }
        }
        if (!isAdd)
        {
            list.Add(berg);
        }
    }

    public Berg getBerg (int id)
    {
        // Builds a fresh one-item Berg without touching bergMap; an unknown id throws
        // KeyNotFoundException.
        BergData data = dataMap[id];
        Berg berg = new Berg();
        berg.id = data.id;
        berg.type = data.type;
        berg.level = data.level;
        berg.value = data.value;
        berg.fuseNum = data.fuseNum;
        berg.fuseMoney = data.fuseMoney;
        berg.fraction = data.fraction;
        berg.picture = data.picture;
        berg.num = 1;
        return berg;
    }

    public void addBerg(int id, int num)
    {
        // For an owned id the count is adjusted, and the stack may be removed at zero. For an
        // unowned id only a positive num creates a stack, so a negative num there is ignored. A
        // new id missing from dataMap throws.
        if (bergMap.ContainsKey(id))
        {
            bergMap[id].addNum(num);
        }
        else
        {
            if (num > 0)
            {
                BergData data = dataMap[id];
                Berg berg = new Berg();
                berg.id = data.id;
                berg.type = data.type;
                berg.level = data.level;
                berg.value = data.value;
                berg.fuseNum = data.fuseNum;
                berg.fuseMoney = data.fuseMoney;
                berg.fraction = data.fraction;
                berg.picture = data.picture;
                berg.num = num;
                bergMap.Add(id, berg);
            }
        }
    }

    public void fush(int id)
    {
        Berg berg = bergMap[id];
        // Berg 12 with fuseNum 3 and four owned leaves one of id 12 and adds one of id 13. The
        // subtraction goes through addNum, so an emptied stack is removed before the new one is
        // added.
        if (berg.fuseNum > 0)
        {
            berg.addNum(-berg.fuseNum);
            Player.Instance.addMoney(-berg.fuseMoney);
            int tempId = berg.id + 1;
            addBerg(tempId, 1);
            Player.Instance.jobManage.addBerg();
            // Task progress is reported with one level above the consumed berg's level.
            Player.Instance.taskManage.currentAddLogic(Constant.T_19, berg.level + 1, null);
        }
    }

    public void SetRobot(int id)
    {
        // Takes one item of that id out of stock.
        addBerg(id, -1);
    }

    //------------------------------------

    public bool isBergUpdateTeacher()
    {
        // True when id 0 is not owned or fewer than 5 are held.
        if (!bergMap.ContainsKey(0))
        {
            return true;
        }
        if (bergMap[0].num < 5)
        {
            return true;
        }
        return false;
    }

    public bool isBergUpdateTeacher1()
    {
        // True only while id 1 is not owned at all.
        if (!bergMap.ContainsKey(1))
        {
            return true;
        }
       
        return false;
    }

    public string GetSecretBergName(Berg berg)
    {
        string typeStr = string.Empty;
        // Matches Berg.bergName when BERG_TYPE_0 to BERG_TYPE_3 equal 0 to 3. An unmatched type
        // leaves the stat empty in the formatted string.
        if (berg.type == Constant.BERG_TYPE_0)
        {
            typeStr = Localization.instance.Get("atk");
        }
        else if (berg.type == Constant.BERG_TYPE_1)
        {
            typeStr = Localization.instance.Get("def");
        }
        else if (berg.type == Constant.BERG_TYPE_2)
        {
            typeStr = Localization.instance.Get("crit");
        }
        else if (berg.type == Constant.BERG_TYPE_3)
        {
            typeStr = Localization.instance.Get("hp");
        }
        string str = Localization.instance.Get("secretbergname");
        string s = string.Format(str, typeStr, berg.level.ToString());

        return s;
    }

}
