/*
 * Models a guild. Members are kept in a dictionary by game id for lookup and in a list sorted by
 * guild score for display; both collections hold the same objects. The guild also holds money,
 * exp, robots, colors and a guild-wide mood store. init must run to rebuild the mood store and
 * color list. initPerson replaces both member collections together, and quit removes a member from
 * both while passing on the leader role. addRecord changes scores through the dictionary, which
 * updates the shared objects but does not re-sort the list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Union
{
    public long id;
    public string name;            //公会名称
    public string country = "-1";          //国籍
    public string notice = string.Empty;          //公会公告
    public string unionIcon="icon11|icon21|icon31";        //公会图标
    public int totalFration;
    public int totalCup;
    public Dictionary<long, UnionPerson> personList = new Dictionary<long, UnionPerson>();//公会成员列表
    public List<UnionPerson> list = new List<UnionPerson>();//公会成员列表
    public int ifAddLevel;
    public int ifAddCup;
    public long money;
    public int exp;
    public int warSuccessNum;
    public List<Robot> robotList = new List<Robot>();
    public string tgStr; //团购
    public int tempPersonCount;
    /// <summary>
    /// Created at construction, so Player.Instance and its partsDadaManage must exist before any
    /// Union is made.
    /// </summary>
    public PartsPlayer unionParts = new PartsPlayer(Player.Instance.partsDadaManage);
    public List<ColorRobot> colorList = new List<ColorRobot>();
    public MoodGame unionMood= new MoodGame();       //机器人的心情度

    public Union()
    {
    }

    /// <summary>
    /// 是否购买团购
    /// </summary>
    public bool isNoTg()
    {
        // A null or empty tgStr makes this return true.
        if (tgStr == null || tgStr.Length == 0) 
        {
            return true;
        }
        return false;
    }
    public void addExp(int num)
    {
        // num may be negative. The result is clamped to 0..99999999.
        exp += num;
        if (exp > 99999999)
        {
            exp = 99999999;
        }
        else if (exp < 0)
        {
            exp = 0;
        }
    }

    public bool isNameSameToRobot(string moodName)
    {
        // Returns true if any part of any guild robot carries this person name.
        foreach (Robot r in robotList)
        {
            Dictionary<Constant.PartsTYPE, Parts> rmap = r.getPartsMap();
            foreach (Parts part in rmap.Values)
            { 
                if(part.getPersonName().Equals(moodName)){
                    return true;
                }
            }
        }
        return false;
    }

    public int getPersonCount()
    {
        // Uses tempPersonCount while the member list is empty.
        if (list.Count > 0) { return list.Count; }
        return tempPersonCount;
    }

    public void init()
    {
        // Replaces the mood store with a fresh one, so all earlier mood counts are dropped.
        unionMood = null;
        unionMood = new MoodGame();
        unionMood.init();
        initColoList();
    }

    public void addMoney(int num)
    {
        // Floored at 0 but has no upper bound, unlike addExp.
        money += num;
        if (money < 0) {
            money = 0;
        }
    }
    private void initColoList() {
        colorList.Clear();
        // Adds one entry per color index, copying its color from colorDataManage.
        for (int i = 0; i < Player.Instance.colorDataManage.length; i++ ) {
            ColorRobot cr = new ColorRobot();
            cr.type = i;
            cr.color = Player.Instance.colorDataManage.getColorData(cr.type).color;
            colorList.Add(cr);
        }
    }

    public void initPerson(Dictionary<long, UnionPerson> pMap) 
    {
        personList.Clear();
        list.Clear();
        foreach (UnionPerson p in pMap.Values)
        {
            // Entries are keyed by p.gameId, not by the key they had in pMap.
            personList.Add(p.gameId, p);
            insertPerson(p);
        }
    }

    private void insertPerson(UnionPerson p)
    {
        for (int i = 0; i < list.Count;i++ )
        {
            // The comparison is strictly greater, so a tie goes after the existing members. For
            // example, [50,30] plus 30 gives [50,30,30(new)].
            if (p.unionScord > list[i].unionScord)
            {
                list.Insert(i, p);
                return;
            }
        }
        list.Add(p);
    }

    /// <summary>
    /// Returns -1 for a uid not in the guild.
    /// </summary>
    public int getJob (long uid) 
    {
        if (isUidInUnion(uid))
        {
            return personList[uid].job;
        }
        return -1;
    }
    public void addRecord(long uid, int num) 
      {
        if (isUidInUnion(uid))
        {
            // Changes the shared object, but list keeps its old order.
            personList[uid].unionScord += num;
        }
    }

    public int getRecord(long uid)
    {
        if (isUidInUnion(uid))
        {
            return personList[uid].unionScord;
        }
        return 0;
    }

    public void setJob (long uid , int jobNum)
    {
        if (isUidInUnion(uid))
        {
            personList[uid].job = jobNum;
        }
    }

    public bool isUidInUnion(long uid)
    {
        if (personList.ContainsKey(uid))
        {
            return true;
        }
        return false;
    }

    public void initAgent() 
    {
        // Demotes every member with job 3 to job 2.
        foreach (UnionPerson p in personList.Values)
        {
            if (p.job == 3)
            {
                p.job = 2;
            }
        }
    }

    public void quit(long uid) 
    {
        if (personList.ContainsKey(uid))
        {
            // The leaver is taken out of list first, so list[0] below is the highest-scored
            // remaining member.
            list.Remove(personList[uid]);
            // If a job-4 member leaves, list[0] becomes job 4. If a job-100 member leaves, every
            // job-3 member becomes job 4.
            if (personList[uid].job == 4||personList[uid].job==100)
            {
                if (personList[uid].job == 4)
                {
                    if (list.Count > 0)
                    {
                        list[0].job = 4;
                    }
                }
                else{
                    foreach (UnionPerson p in personList.Values)
                    {
                        if (p.job == 3)
                        {
                            p.job = 4;
                        }
                    }
                } 
            }
            personList.Remove(uid);
        }
    }

    /// <summary>
    /// 申请公会不消息提示
    /// </summary>
    public void setPersonIsTalk(long uid,byte type) {
        // type 1 sets isTalk to 0, and any other type sets it to 1. Unknown uids are ignored.
        if (personList.ContainsKey(uid))
        {
            if (type==1)
            {
                personList[uid].isTalk = 0;
            }else{
                personList[uid].isTalk = 1;
            }
        }
    }
}
