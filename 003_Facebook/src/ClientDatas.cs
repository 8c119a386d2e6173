/*
 * Builds the campaign model from XML tables. BossData and PointData turn delimited strings into
 * int arrays in their init methods. PointManage loads bosses, then points, groups the points into
 * Mission objects by their mission number, and links each point to its bosses. Mission tracks idle
 * income that accrues per minute from its passed points and pays it to Player.Instance when
 * collected. PointManage also updates stars and unlock state after a win, and builds the Robot
 * list for a boss fight from the point's star and level values. Most checks treat point ids of 20
 * or below as tutorial stages.
 */
using UnityEngine;

using System;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Security;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Boss stats read from XML. The string fields hold '|'-separated values, one per difficulty step,
/// and init turns them into the int arrays used when fight robots are built.
/// </summary>
public class BossData
{
    public int id;
    public string name = "default";
    public string atk;
    public string def;
    public string hp;
    public string crit;
    public string partsIdStr;
    public string partsColorStr;
    public string scale;
    public string aiStr;
    public string bufferIdString;
    public string bufferValueString;

    public int[] partsId;
    public int[] partsId2;
    public int[] partsId3;
    public int[] partsColor;
    public int[] bufferId;
    public int[] bufferValue;
    public int[] atkList;
    public int[] defList;
    public int[] hpList;
    public int[] critList;
    public int[] scaleList;

    public float timeCrazyScale = 1;//狂暴模式的缩放比例
    public float hpCrazyScale = 1;
    public float hpCrazySpeed = 1;
    public bool isEndure = false;//处于狂暴状态 持续
    public int timeCrazyTime;//狂暴时间 1时
    public float hpCrazyHp;//血量百分比 0.3
    public int hpCrazyTime;//持续时间
    public int hpCrazyActionIndex;//狂暴模式动作状态：1走路2跑3闪
    public int hpCrazyActionAddRate;//狂暴模式动作加速值
    public string actionStr;

    public string levelX = "0|0|0";
    public bool isStartCrazy = false;

    public float animSpeed = 1;
    public float moveSpeed = 10;

    /// <summary>
    /// Must run before a boss is used. initBossRobotList indexes atkList, defList, critList and
    /// scaleList by 0 to 2 and hpList by 0 to 3, so the '|' strings need enough entries. partsIdStr
    /// must hold three ','-separated groups, one parts list per point level, or temp[1] or temp[2]
    /// is out of range.
    /// </summary>
    public void init()
    {
        atkList = GameTool.SplitString(atk, '|');
        defList = GameTool.SplitString(def, '|');
        hpList = GameTool.SplitString(hp, '|');
        critList = GameTool.SplitString(crit, '|');

        string[] temp = partsIdStr.Split(',');
        partsId = GameTool.SplitString(temp[0], '|');
        partsId2 = GameTool.SplitString(temp[1], '|');
        partsId3 = GameTool.SplitString(temp[2], '|');
        partsColor = GameTool.SplitString(partsColorStr, '|');

        bufferId = GameTool.SplitString(bufferIdString, '|');
        bufferValue = GameTool.SplitString(bufferValueString, '|');
        scaleList = GameTool.SplitString(scale, '|');
    }

}

public class FieldEffectType
{
    public string id;
    public string bjName;
    public string fieldEffect;
}

/// <summary>
/// 剧情关卡
/// </summary>
public class Mission
{
    public byte isOnePass;
    public int id;
    public int maxId;
    public bool isOpen = false;
    int startNum;
    public int money = 0;
    /// <summary>
    /// Realtime reading, in seconds since startup, from which idle minutes are counted; it only has
    /// meaning while isStartMoney is true.
    /// </summary>
    public float startMoneyTime = 0;
    bool isStartMoney = false;
    int monryTishi = 0;
    public int expNum = 0;
    int minid;
    /// <summary>
    /// Upper limit in minutes for accrued income; addMoney clamps longer waits to this value.
    /// </summary>
    public int maxProduceTime = 150;
    /// <summary>
    /// isShowMoney only fills in income once at least this many whole minutes have passed.
    /// </summary>
    int moneyMinute = 10;
    public Dictionary<int, PointData> pointMap = new Dictionary<int, PointData>();

    /// <summary>
    /// Returns 2 when both coins and experience are waiting, 0 for coins only, 1 for experience
    /// only and -1 when nothing is pending.
    /// </summary>
    public int getMoneyType()
    {
        if (money > 0 && expNum > 0)
        {
            return 2;
        }
        else if(money > 0)
        {
            return 0;
        }
        else if (expNum > 0)
        {
            return 1;
        }

        return -1;
        
    }

    /// <summary>
    /// A value of -1 means no income timer is running. Any other value back-dates the start so that
    /// this many seconds count as already elapsed; for example, 600 makes ten minutes already
    /// accrued.
    /// </summary>
    public void initStartMoneyTime(int second)
    {
        if (second == -1)
        {
            startMoneyTime = 0;
            isStartMoney = false;
        }
        else
        {
            startMoneyTime = Time.realtimeSinceStartup - second;
            isStartMoney = true;
        }
    }
    /// <summary>
    /// Starts the income timer only if it is stopped. A running timer keeps its original start, so
    /// minutes already accrued are not lost.
    /// </summary>
    public void initPassStartMoneyTime()
    {
        if (isStartMoney == false)
        {
            startMoneyTime = Time.realtimeSinceStartup;
            isStartMoney = true;
        }
    }

    /// <summary>
    /// Polled with the current realtime. While no coins are pending and the timer runs, it computes
    /// whole minutes elapsed and, from moneyMinute on, fills money and expNum. Once money is
    /// non-zero, further polls do nothing, so the shown amount stays fixed until collection
    /// recomputes it.
    /// </summary>
    public void isShowMoney(float currentTime)
    {
        if (money == 0 && isStartMoney == true)
        {
            int thisMinute = (int)((currentTime - startMoneyTime) / 60);

            if (thisMinute >= moneyMinute)
            {
                addMoney(thisMinute);
            }
        }
    }

    /// <summary>
    /// The rate per minute is the sum of passMoney at each passed non-tutorial point's star count,
    /// plus a base of 3. Example: stars give passMoney values 4 and 6 and 30 minutes pass, so (10 +
    /// 3) * 30 = 390 coins; expNum is 390 / Constant.expXi, raised to 1 if that comes out as 0.
    /// Nothing changes while the timer is stopped.
    /// </summary>
    void addMoney(int minute)
    {
        if (isStartMoney == true)
        {
            if (minute >= maxProduceTime)
            {
                minute = maxProduceTime;
            }

            int num = 0;
            foreach (PointData point in pointMap.Values)
            {
                if (point.passLevel > 0 && point.id > 20)
                {
                    // passMoney is indexed by stars earned, so a one-star point adds passMoney[0].
                    num += point.passMoney[point.passLevel - 1];
                }
            }
            money = (num + 3) * minute;
            expNum = money / Constant.expXi;
            if (expNum <= 0)
            {
                expNum = 1;
            }
        }
    }

    //领取营地里的金币
    public void playerGetMoney()
    {
        // Recomputes from the full elapsed time before paying, so the amount reflects the moment
        // of collection rather than the last poll.
        int minute = (int)((Time.realtimeSinceStartup - startMoneyTime) / 60);
        addMoney(minute);
       
        // Payouts are scaled by addXI / 10000, so addXI 10000 pays exactly money. For example,
        // money 390 with addXI 12000 pays 468.
        Player.Instance.addMoney(money * Player.Instance.addXI / 10000);

        // Stopping the timer means income restarts only when initPassStartMoneyTime runs after a
        // later stage clear. addMoney must run before this line, because it checks the flag.
        isStartMoney = false;

        Player.Instance.addExp(expNum * Player.Instance.addXI / 10000);

        //给服务器传
        MissionMessage.INSTANCE.SendGetMoney(id, money * Player.Instance.addXI / 10000, expNum * Player.Instance.addXI / 10000);
        
        // Reset after sending, so getMissionMoney reports nothing pending.
        money = 0;
        expNum = 0;
    }

    /// <summary>
    /// 求增加金币的百分比
    /// </summary>
    /// <returns></returns>
    public int getMoneyTishi()
    {
        // Uses the same per-minute rate as addMoney, multiplied by 60 to give an hourly figure;
        // rate 13 gives 780. It ignores the timer and any pending money.
        monryTishi = 0;
        int p = 0;
        foreach (PointData point in pointMap.Values)
        {
            if (point.passLevel > 0 && point.id > 20)
            {
                p += point.passMoney[point.passLevel - 1];
            }
        }
        monryTishi = (p + 3) * 60;

        return monryTishi;
    }

    /// <summary>
    /// 求出大关卡获得小关卡星数
    /// </summary>
    /// <returns></returns>
    public int getStartNum()
    {
        // Sums the stars (passLevel) of the non-tutorial points in this mission.
        startNum = 0;
        foreach (PointData point in pointMap.Values)
        {
            if (point.passLevel > 0 && point.id > 20)//教学不算
            {
                startNum += point.passLevel;
            }
        }
        return startNum;
    }


    /// <summary>
    /// 每章获得的总星星数
    /// </summary>
    /// <returns></returns>
    public int getAllStarNum()
    {
        // The maximum possible: three per non-tutorial point, regardless of progress.
        int num = 0;
        foreach (PointData point in pointMap.Values)
        {
            if (point.id > 20)//教学不算
            {
                num += 3;
            }
        }
        return num;

    }

    /// <summary>
    /// A point opens when its id is 1, when id - 1 is not in this mission (such as a chapter's
    /// lowest id), or when the preceding point has at least one star. It only ever sets isOpen to
    /// true, and it runs whatever the mission's own isOpen is.
    /// </summary>
    public void initPiontOpen()
    {
        foreach (PointData point in pointMap.Values)
        {
            if (point.id == 1)
            {
                point.isOpen = true;
            }
            else
            {
                if (pointMap.ContainsKey(point.id - 1))
                {
                    if (pointMap[point.id - 1].passLevel > 0)
                    {
                        point.isOpen = true;
                    }
                }
                else
                {
                    point.isOpen = true;
                }
            }
        }
    }

    /// <summary>
    /// True when every point above id 20 has at least one star. A mission with no such points
    /// counts as passed.
    /// </summary>
    public bool isPass()
    {
        foreach (PointData point in pointMap.Values)
        {
            if (point.passLevel == 0 && point.id > 20)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Highest id among open points, or 0 when none is open. The result is also kept in maxId,
    /// which getTeacherMaxPassId overwrites.
    /// </summary>
    public int getMaxPassId()
    {
        maxId = 0;
        foreach (PointData point in pointMap.Values)
        {
            if (point.isOpen == true && maxId < point.id)
            {
                maxId = point.id;
            }
        }
        return maxId;
    }

    /// <summary>
    /// Lowest point id above 20, or 10000 when the mission has none.
    /// </summary>
    public int getMinId()
    {
        minid = 10000;
        foreach (PointData point in pointMap.Values)
        {
            if (minid > point.id && point.id > 20)
            {
                minid = point.id;
            }
        }
        return minid;
    }

    /// <summary>
    /// 返回教程关卡的最大值
    /// </summary>
    /// <returns></returns>
    public int getTeacherMaxPassId()
    {
        // Returns one past the highest passed point below id 20; for example, passing 1, 2 and 3
        // gives 4. Returns 0 when none is passed.
        maxId = 0;
        foreach (PointData point in pointMap.Values)
        {
            if (point.id < 20)
            {
                if (point.passLevel > 0)
                {
                    if (maxId < point.id + 1)
                    {
                        maxId = point.id + 1;
                    }
                }
            }
        }
        return maxId;
    }
}

public class MissionField
{
    public int mission;
    public string effects;

    public string getRandomField()
    {
        // effects is a ','-separated list of field effect ids. UnityEngine.Random.Range with int
        // arguments excludes the upper bound, so each entry is equally likely.
        string[] t = effects.Split(',');
        return t[UnityEngine.Random.Range(0, t.Length)];
    }
}

/// <summary>
/// 关卡
/// </summary>
public class PointData
{
    public int id;
    public byte isBoss;
    public int mission;
    public string moneyStr;
    public string diamondStr;
    public string expStr;

    public string tishiStr;
    public string passMoneyStr;
    public string awardNum;
    public string awardStar1;
    public string awardStar2;
    public string awardStar3;
    public string awardFlush;
    public string bossIdStr;
    public string wearStr;
    public string bjname;
    public string flushBossShow;

    public string expPool;//增加经验池。在通关界面上领取

    public int[] money;
    public int[] expPoolList;
    public int[] rmb;
    public int[] exp;
    public int[] tishi;
    public int[] passMoney;
    /// <summary>
    /// Four rows of reward type codes: one, two and three stars, then the flush row. The flush row
    /// is used once three stars are reached or on tutorial points. A row of {-1} means no data.
    /// </summary>
    public int[][] awardGoodsType;
    public int[]  bossId;
    public int[] wear;
    string rewardId;

    /// <summary>
    /// Stars earned, 0 to 3. The getters switch to the last reward entry at 3.
    /// </summary>
    public int passLevel;
    public bool isOpen = false;

    /// <summary>
    /// Starts at 1 and addPointPassLevel raises it to at most 3. The getters index reward arrays by
    /// level - 1, and initBossRobotList picks the boss parts set from it.
    /// </summary>
    public int level = 1;
    public List<BossData> bossList = new List<BossData>();
    public byte numDay;
    public byte numTotalDay;
    public byte numAD;
    public int pvmMax = 10; // 最大战斗次数

    /// <summary>
    /// With ads enabled, the limit grows by the ad allowance minus the ads already used; for
    /// example, 5 + 3 - 1 = 7. Without ads it is numTotalDay.
    /// </summary>
    public int numTotalDayWithAD
    {
        get
        {
            if (!ADManager.Enabled)
                return numTotalDay;
            else
                return numTotalDay + GameResources.fightDataBase.adPveMissionTotal - numAD;
        }
    }

    string[] temp;

    public string fieldEffectText;
    public string fieldEffect;


    /// <summary>
    /// Converts the XML strings into arrays and must run before any getter. Afterwards most raw
    /// strings are set to null, so later reads rely only on the arrays.
    /// </summary>
    public void init()
    {
        if (diamondStr != null)
        {
            rmb = GameTool.SplitString(diamondStr, '|');
        }
        money = GameTool.SplitString(moneyStr, '|');
        exp = GameTool.SplitString(expStr, '|');
        tishi = GameTool.SplitString(tishiStr, '|');
        passMoney = GameTool.SplitString(passMoneyStr, '|');
        if (wearStr != null)
        {
            wear = GameTool.SplitString(wearStr, '|');
        }
        else
        {
            // Without wear data, three zero entries are used.
            wear = new int[3];
        }

        awardGoodsType = new int[4][];

        if (awardStar1 != null)
        {
            // Each ','-separated entry has the form type-..., and only the first number, the
            // reward type, is kept.
            string[] temp = awardStar1.Split(',');
            awardGoodsType[0] = new int[temp.Length];
            for (int i = 0; i < temp.Length; i++)
            {
                int[] t = GameTool.SplitString(temp[i], '-');
                awardGoodsType[0][i] = t[0];
            }
        }
        else
        {
            // A lone -1 marks that this row has no reward, and none of the isAward checks match
            // it.
            awardGoodsType[0] = new int[1];
            awardGoodsType[0][0] = -1;
        }

        if (awardStar2 != null)
        {
            string[] temp = awardStar2.Split(',');
            awardGoodsType[1] = new int[temp.Length];
            for (int i = 0; i < temp.Length; i++)
            {
                int[] t = GameTool.SplitString(temp[i], '-');
                awardGoodsType[1][i] = t[0];
            }
        }
        else
        {
            awardGoodsType[1] = new int[1];
            awardGoodsType[1][0] = -1;
        }

        if (awardStar3 != null)
        {
            string[] temp = awardStar3.Split(',');
            awardGoodsType[2] = new int[temp.Length];
            for (int i = 0; i < temp.Length; i++)
            {
                int[] t = GameTool.SplitString(temp[i], '-');
                awardGoodsType[2][i] = t[0];
            }
        }
        else
        {
            awardGoodsType[2] = new int[1];
            awardGoodsType[2][0] = -1;
        }

        if (awardFlush != null)
        {
            string[] temp = awardFlush.Split(',');
            awardGoodsType[3] = new int[temp.Length];

            if (isBoss == 1)
            {
                for (int i = 0; i < temp.Length; i++)
                {
                    int[] t = GameTool.SplitString(temp[i], '-');
                    awardGoodsType[3][i] = t[0];
                }
            }
            else
            {
                for (int i = 0; i < temp.Length; i++)
                {
                    int[] t = GameTool.SplitString(temp[i], '-');
                    awardGoodsType[3][i] = t[0];
                }
            }
        }
        else
        {
            awardGoodsType[3] = new int[1];
            awardGoodsType[3][0] = -1;
        }

        if (expPool != null)
        {
            expPoolList = GameTool.SplitString(expPool, '|');
        }
        else
        {
            // Default pool values used when the XML omits expPool.
            expPoolList = new int[] { 10, 20, 30 };
        }

        bossId = GameTool.SplitString(bossIdStr, '|');

        passMoneyStr = null;
        bossIdStr = null;
        awardStar1 = null;
        awardStar2 = null;
        awardStar3 = null;
        awardFlush = null;
        moneyStr = null;
        expStr = null;
        tishiStr = null;
        wearStr = null;
        temp = null;
    }

    /// <summary>
    /// Appends without clearing, so it runs once per point, after init has parsed bossId and
    /// bossDataMap is filled. An id that is absent from the map throws KeyNotFoundException.
    /// </summary>
    public void initBossList(Dictionary<int, BossData> bossDataMap)
    {
        for (int i = 0; i < bossId.Length; i++)
        {
            bossList.Add(bossDataMap[bossId[i]]);
        }
    }

    /// <summary>
    /// 获取经验，最后一次过关为最后一位
    /// </summary>
    /// <returns></returns>
    public int getExp()
    {
        // At three stars the last entry is returned; otherwise the entry at level - 1. Example:
        // exp {10, 20, 30, 50} at level 2 gives 20 with one star and 50 with three stars.
        if (passLevel == 3)
        {
            return exp[exp.Length - 1];
        }
        else
        {
            return exp[level - 1];
        }
    }
    /// <summary>
    /// 获取金币，最后一次过关为最后一位
    /// </summary>
    /// <returns></returns>
    public int getMoney()
    {
        if (passLevel == 3)//三星
        {
            return money[money.Length - 1];
        }
        else
        {
            return money[level - 1];
        }
    }

    /// <summary>
    /// Applies the same rule as getExp to expPoolList.
    /// </summary>
    public int getExpPool()
    {
        if (passLevel == 3)
        {
            return expPoolList[expPoolList.Length - 1];
        }
        else
        {
            return expPoolList[level - 1];
        }
    }
    /// <summary>
    /// 钻石 3星奖励 一般是金色
    /// </summary>
    /// <returns></returns>
    public int getRmb()
    {
        // Returns 0 when no diamond value exists for the current level, which also covers a
        // missing diamondStr.
        if (rmb == null || level > rmb.Length)//level是该关卡的历史最高关卡
        {
            return 0;
        }

        return rmb[level - 1];
    }

    public int getTishi()
    {
        return tishi[level - 1];
    }

    /// <summary>
    /// 是否有新部队的奖励
    /// </summary>
    /// <returns></returns>
    public bool isAwardColor()
    {
        // Looks for type code 6 in the chosen row. Three-star and tutorial points read the flush
        // row; the others read the row at level - 1.
        if (passLevel >= 3 || id <= 20)//已经三星。或者是教学关卡 显示三星奖励
        {
            for (int i = 0; i < awardGoodsType[3].Length; i++)
            {
                if (awardGoodsType[3][i] == 6)
                    return true;
            }
        }
        else//不是三星非教学关卡 计算历史最高星数对应的奖励
        {
            for (int i = 0; i < awardGoodsType[level - 1].Length; i++)
            {
                if (awardGoodsType[level - 1][i] == 6)
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 是否有经验物品
    /// </summary>
    /// <returns></returns>
    public bool isAwardExp()
    {
        // Uses the same row choice and looks for type code 5.
        if (passLevel >= 3 || id <= 20)
        {
            for (int i = 0; i < awardGoodsType[3].Length; i++)
            {
                if (awardGoodsType[3][i] == 5)
                    return true;
            }
        }
        else
        {
            for (int i = 0; i < awardGoodsType[level - 1].Length; i++)
            {
                if (awardGoodsType[level - 1][i] == 5)
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 是否有可以设置的部队
    /// </summary>
    /// <returns></returns>
    public bool isAwardParts()
    {
        // Uses the same row choice and matches type codes 0 to 4; the lower bound excludes the -1
        // placeholder.
        if (passLevel >= 3 || id <= 20)
        {
            for (int i = 0; i < awardGoodsType[3].Length; i++)
            {
                if (awardGoodsType[3][i] >= 0 && awardGoodsType[3][i] < 5)
                    return true;
            }
        }
        else
        {
            for (int i = 0; i < awardGoodsType[level - 1].Length; i++)
            {
                if (awardGoodsType[level - 1][i] >= 0 && awardGoodsType[level - 1][i] < 5)
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 三星奖励以及前4次的奖励
    /// </summary>
    /// <returns></returns>
    public List<Parts> getRewardPartList()
    {
        // flushBossShow is a ','-separated list of a-b pairs, and each pair becomes a new Parts
        // through partsDadaManage.addPartsGame1. Returns null rather than an empty list when the
        // field is absent.
        if (flushBossShow != null)
        {
            List<Parts> listParts = new List<Parts>();
            
            string[] temp = flushBossShow.Split(',');
            
            for (int j = 0; j < temp.Length; j++)
            {
                int[] list = GameTool.SplitString(temp[j], '-');
                Parts newparts = Player.Instance.partsDadaManage.addPartsGame1(list[0], list[1], 1, 0, null);
                listParts.Add(newparts);
            }
            
            return listParts;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// 获得2星后的奖励部队
    /// </summary>
    /// <returns></returns>
    public Parts getRewardParts()
    {
        // Yields a part only for a non-tutorial point at exactly two stars with rewardId set;
        // otherwise returns null.
        if (id > 20 && passLevel == 2 && rewardId != null)
        {
            int[] list = GameTool.SplitString(rewardId, '-');
            Parts newparts = Player.Instance.partsDadaManage.addPartsGame1(list[0], list[1], 1, 0, null);
            return newparts;
        }
        return null;
    }

    /// <summary>
    /// Hourly income gained by earning the next star. Example: with passMoney {2, 5, 9}, no stars
    /// gives 2 * 60 = 120 and one star gives (5 - 2) * 60 = 180. Returns -1 at three stars or for
    /// ids below 20. add is 1, so the division leaves the value unchanged.
    /// </summary>
    public int getAddPassMoney()
    {
        int add = 1;

        if (passLevel >= 3 || id < 20)
        {
            return -1;
        }

        if (passLevel == 0)
        {
            return passMoney[0] *60 / add;
        }
        else
        {
            return (passMoney[passLevel] - passMoney[passLevel - 1]) * 60 / add;
        }
    }

    public int getAddPassExpPool()
    {
        // Converts that gain to experience with Constant.expXi and passes -1 through unchanged.
        int add = getAddPassMoney();
        if (add == -1)
        {
            return -1;
        }

        return add / Constant.expXi;
    }

    public string getName()
    {
        // Tutorial points show a localized label plus the id; other points show chapter, number
        // and name. Example: id 305 in mission 3 gives num 305 - 300 + 1 = 6 and the text 4-6-
        // followed by the localized bjname + mission string. Id 25 in mission 0 gives 1-5-.
        int num;

        if (id <= 20)
        {
            num = id;
        }
        else if (mission == 0)
        {
            num = id - 20;
        }
        else
        {
            num = (id - mission * 100) + 1;
        }

        string name;

        //教学关卡单独处理
        if (id <= 20)
        {
            name = Localization.instance.Get("mission100") + " " + num;
        }
        else
        {
            name = (mission + 1) + "-" + num + "-" + Localization.instance.Get(bjname + "mission");
        }

        return name;
    }

    public int getRewardNum()
    {
        // init always fills row 3, so after init this is the flush row's length, counting the
        // placeholder as 1.
        if (awardGoodsType[3] != null)
            return awardGoodsType[3].Length;
        else
            return 0;
    }

    public string getTalkingDataMissionId()
    {
        // Joins id and level with an underscore, for example 305_2.
        return id.ToString() + "_" + level.ToString();
    }
}

public class PointFieldData
{
    public List<MissionField> missionFields = new List<MissionField>();
    public List<FieldEffectType> fieldEffectTypes = new List<FieldEffectType>();
}

/// <summary>
/// 管理所有关卡
/// 有客户端关卡数据和服务端的交互
/// </summary>
public class PointManage
{
    /// <summary>
    /// Every point by id. The same PointData objects also sit in their Mission's pointMap, so
    /// changes are seen through both.
    /// </summary>
    private Dictionary<int, PointData> pointMap = new Dictionary<int, PointData>();
    /// <summary>
    /// 剧情关卡
    /// </summary>
    private Dictionary<int, Mission> missionMap = new Dictionary<int, Mission>();
    private Dictionary<int, BossData> bossDataMap = new Dictionary<int, BossData>();
    /// <summary>
    /// Robots for the current boss fight; null until initBossRobotList or ClearBossRobotList runs.
    /// </summary>
    private List<Robot> bossRobotList;

    /// <summary>
    /// Highest mission id seen while points were loaded.
    /// </summary>
    public int maxMissionId;
    public int[] setPvpNeedCupList = { 500, 700, 900, 1100, 1300, 1500 };//坚持要求不变
    public int getMaxCup;
    public Dictionary<string, FieldEffectType> fieldEffectTypesDic = new Dictionary<string, FieldEffectType>();
    Dictionary<int, MissionField> missionFieldsDic;
    
    /// <summary>
    /// Order matters: initPointBoss needs both bossDataMap and pointMap, which the two calls before
    /// it fill.
    /// </summary>
    public PointManage()
    {
        initBossData();
        initPoints();
        initPointBoss();

        PveDiamondManager.instance.InitDatas();
    }

    private void initMissionExp()
    {
    }

    /// <summary>
    /// 初始化非玩家的数据 boss
    /// </summary>
    void initBossData()
    {
        List<BossData> list = GallavexXmlTools.Deserialize<List<BossData>>("xml/bossData.xml");

        for (int i = 0; i < list.Count; i++)
        {
            list[i].init();
            bossDataMap.Add(list[i].id, list[i]);
        }
    }

    /// <summary>
    /// 初始化任务关卡级
    /// </summary>
    void initPoints()
    {
        // Points are grouped by their mission field, and a Mission is created the first time its
        // number appears. Duplicate point ids make Dictionary.Add throw.
        List<PointData> list = GallavexXmlTools.Deserialize<List<PointData>>("xml/pointData.xml");


        for (int i = 0; i < list.Count; i++)
        {
            list[i].init();
            pointMap.Add(list[i].id, list[i]);

            if (missionMap.ContainsKey(list[i].mission))
            {
                missionMap[list[i].mission].pointMap.Add(list[i].id, list[i]);
            }
            else
            {
                Mission mission = new Mission();
                mission.id = list[i].mission;

                mission.pointMap.Add(list[i].id, list[i]);
                missionMap.Add(mission.id, mission);
                if (maxMissionId < mission.id)
                {
                    maxMissionId = mission.id;
                }
            }

        }

        // Maps each mission to its effect list and each effect id to its type. ToDictionary throws
        // on duplicate keys, and it replaces the Dictionary created just before it.
        PointFieldData p = GallavexXmlTools.Deserialize<PointFieldData>("xml/pointFieldData.xml");

        missionFieldsDic = new Dictionary<int, MissionField>();
		missionFieldsDic = p.missionFields.ToDictionary(x=>x.mission);

        fieldEffectTypesDic = new Dictionary<string, FieldEffectType>();

		fieldEffectTypesDic = p.fieldEffectTypes.ToDictionary(x=>x.id);
    }

    public FieldEffectType getRandomField(int mission)
    {
        // Throws KeyNotFoundException when the mission has no field entry or the drawn id has no
        // type.
        string temp = missionFieldsDic[mission].getRandomField();

        return fieldEffectTypesDic[temp];
    }

    public Dictionary<int, BossData> getBossData()
    {
        return bossDataMap;
    }

    /// <summary>
    /// 地图上总星数
    /// </summary>
    public int getMapTotalStartNum()
    {
        int num = 0;
        foreach (Mission m in missionMap.Values)
        {
            num += m.getStartNum();
        }
        return num;
    }

    /// <summary>
    /// 上一关是否通关，用来开启下一关卡
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    private bool isFrontMissionPass(int id)
    {
        // The missionMap indexer throws when the mission is missing, so mission ids must run
        // without gaps from 0.
        return missionMap[id].isPass();
    }

    /// <summary>
    /// 测试使用
    /// </summary>
    /// <param name="maxNum"></param>
    public void testInit(int maxNum)
    {
        // Marks every point up to maxNum as one star at level 2, without recomputing unlock state.
        foreach (PointData point in pointMap.Values)
        {
            if (point.id <= maxNum)
            {
                point.passLevel = 1;
                point.level = 2;
            }
        }
    }

    /// <summary>
    /// 返回关卡情况
    /// </summary>
    /// <param name="missionId"></param>
    /// <returns></returns>
    public Mission getMission(int missionId)
    {
        return missionMap[missionId];
    }

    public Dictionary<int, Mission> getMissionMap()
    {
        return missionMap;
    }
    /// <summary>
    /// 给关卡指定开启属性, 0 - 不可开启 1 - 可开启
    /// </summary>
    public void initPointOpen()
    {
        // Mission 0 always opens. Any other mission opens when the one before it has all its
        // points above id 20 starred. Flags are only ever set to true, so a repeated call never
        // locks anything. The second loop then opens points inside each mission.
        foreach (Mission mission in missionMap.Values)
        {
            if (mission.id == 0)//教学关卡默认开启
            {
                mission.isOpen = true;
            }
            else
            {
                if (isFrontMissionPass(mission.id - 1))//前一个关卡通过了
                {
                    mission.isOpen = true;
                }
            }
        }
       
        foreach (Mission mission in missionMap.Values)//大关
        {
            mission.initPiontOpen();
        }//小关
    }

    /// <summary>
    /// 关卡是否通过
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public bool isPassPoint(int id)
    {
        if (pointMap[id].passLevel > 0)//通关等级
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public PointData getPointData(int id)
    {
        if (pointMap.ContainsKey(id))
        {
            return pointMap[id];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// 大关卡增加金币
    /// </summary>
    public void missionAddMoney(float currentTime)
    {
        // Called with the current realtime so that each mission can turn elapsed minutes into
        // pending income.
        foreach (Mission mission in missionMap.Values)
        {
            mission.isShowMoney(currentTime);
        }
    }

    /// <summary>
    /// 更新关卡通关级别
    /// </summary>
    public void addPointPassLevel(int pointId)
    {
        // Tutorial ids (20 or less) go straight to three stars and increment teacherPointId, which
        // is saved to PlayerPrefs only when the RPC client reports no network. Other points belong
        // to mission pointId / 100 (305 gives 3); they gain one star and one level, each up to 3,
        // and unlock state is then recomputed. The tutorial branch does not recompute it.
        if (pointId <= 20)//增加教程次数
        {
            Player.Instance.teacherPointId++;
            if (!BeelzebubRpcClient.getIsNet())
            {
                PlayerPrefs.SetString("teacherPointId", Player.Instance.teacherPointId.ToString());
            }

            //教学关卡直接就是满星了
            pointMap[pointId].passLevel = 3;
            pointMap[pointId].level = 3;

            Mission mission = missionMap[0];
            mission.initPassStartMoneyTime();
        }
        else
        {
            Mission mission = missionMap[pointId / 100];//求出大关卡
            mission.initPassStartMoneyTime();

            if (pointMap[pointId].passLevel < 3)
            {
                pointMap[pointId].passLevel++;
            }
            if (pointMap[pointId].level < 3)
            {
                pointMap[pointId].level++;
            }

            initPointOpen();
        }
    }

    /// <summary>
    /// 该关卡的钱是否有 - 是否展示领金币按钮
    /// </summary>
    /// <param name="missionId"></param>
    public bool getMissionMoney(int missionId)
    {
        // True only when the mission exists and has pending coins; pending experience alone does
        // not count.
        if (missionMap.ContainsKey(missionId))
        {
            if (missionMap[missionId].money > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        return false;
    }

    /// <summary>
    /// 领取大关卡闲置的收益
    /// </summary>
    /// <param name="missionId"></param>
    public void playerGetMissionMoney(int missionId)
    {
        // Throws for an unknown mission id.
        missionMap[missionId].playerGetMoney();
    }

    /// <summary>
    /// 初始化boss数据
    /// </summary>
    public void initPointBoss()
    {
       
        foreach (PointData point in pointMap.Values)//关卡列表
        {
            point.initBossList(bossDataMap);
        }
    }

    /// <summary>
    /// 根据关卡初始化boss列表
    /// </summary>
    /// <param name="pointId"></param>
    public void initBossRobotList(int pointId)
    {
        // Records the point as the current PvE point, then replaces the list with one Robot per
        // boss.
        Player.Instance.pvePointId = pointId;

        if (bossRobotList != null)
        {
            bossRobotList.Clear();
            bossRobotList = null;
        }
        bossRobotList = new List<Robot>();

        PointData point = pointMap[pointId];
        List<BossData> bossList = pointMap[pointId].bossList;
        BufferDataManage bm = Player.Instance.bufferDataManage;


        int passLevel;
        int crit;
        for (int i = 0; i < bossList.Count; i++)
        {
            Robot robot = new Robot();
            robot.playerId = -1;
            robot.id = bossList[i].id;
            robot.bossName = bossList[i].name;

            // Stats use passLevel clamped to 2, and hp uses it clamped to 3. Three stars therefore
            // read index 2 of atk, def, crit and scale but index 3 of hp, while a fresh point
            // reads index 0 of each.
            passLevel = pointMap[pointId].passLevel;
            if (passLevel >= 3)
            {
                passLevel = 2;
            }

            crit = pointMap[pointId].passLevel;
            if (crit > 3)
            {
                crit = 3;
            }

            robot.initBaseData(bossList[i].atkList[passLevel], bossList[i].defList[passLevel],
                                bossList[i].hpList[crit], bossList[i].critList[passLevel], bossList[i].scaleList[passLevel]);

            int[] thispartsId;
            // Levels 1 and 2 use their own parts sets; level 3 and any other value use partsId3.
            if (point.level == 1)
            {
                thispartsId = bossList[i].partsId;
            }
            else if (point.level == 2)
            {
                thispartsId = bossList[i].partsId2;
            }
            else
            {
                thispartsId = bossList[i].partsId3;
            }

            int[] color = bossList[i].partsColor;
            // The array index is the parts slot, cast to Constant.PartsTYPE. partsColor is read at
            // the same index, so it must be at least as long as the parts list.
            for (int key = 0; key < thispartsId.Length; key++)
            {
                Parts parts = Player.Instance.partsDadaManage.addPartsGame1(key, thispartsId[key], 1, 0, null);
                parts.colorType = color[key];
                robot.addParts((Constant.PartsTYPE)key, parts);
            }

            robot.initWeaponType();
            if (bossList[i].bufferId != null)
            {
                List<Buffer> wbarray = new List<Buffer>();
                //安排战斗加状态
                int bufferId = 0;
                // bufferValue is read in step with bufferId, so both strings need the same number
                // of entries.
                while (bufferId < bossList[i].bufferId.Length)
                {
                    Buffer buffer = bm.addBuffer(bossList[i].bufferId[bufferId], true, bossList[i].bufferValue[bufferId], 6);
                    wbarray.Add(buffer);
                    bufferId++;
                }
                robot.addWarBuffer(wbarray);
            }

            robot.bossData = bossList[i];

            bossRobotList.Add(robot);
        }
    }

    /// <summary>
    /// 返回当前关卡boss列表
    /// </summary>
    /// <returns></returns>
    public List<Robot> getBossRobotList()
    {
        return bossRobotList;
    }

    /// <summary>
    /// Leaves an empty list so AddBossRobot can append robots built elsewhere. AddBossRobot needs
    /// this method or initBossRobotList to have run first.
    /// </summary>
    public void ClearBossRobotList()
    {
        if (bossRobotList != null)
        {
            bossRobotList.Clear();
            bossRobotList = null;
        }
        bossRobotList = new List<Robot>();
    }

    public void AddBossRobot(Robot robot)
    {
        bossRobotList.Add(robot);
    }


    /// <summary>
    /// 主界面显示使用 求出抢劫能获得的钱可以兑换大约的钻石数量
    /// </summary>
    /// <returns></returns>
    public int getMoneyToRmb()
    {
        // Sums the hourly income of open missions and converts it with (3000 + num * 6) / 100. For
        // example, one open mission at 780 per hour gives (3000 + 4680) / 100 = 76. When
        // Logic.isUnion is non-zero, a fixed 1000 is returned.
        if (Logic.isUnion == 0)
        {
            int num = 0;
            foreach (Mission m in missionMap.Values)
            {
                if (m.isOpen)
                {
                    num += m.getMoneyTishi();
                }
            }
            num = (3000 + (num * 6)) / 100;

            return num;
        }
        else
        {
            //联盟随便写的数字，为了显示
            return 1000;
        }

    }

    public int getTotalStartNum()
    {
        int starNum = 0;
        foreach (Mission m in missionMap.Values)
        {
            starNum += m.getStartNum();
        }
        return starNum;
    }

    public int getTotalMoneyNum()
    {
        // Daily figure: each open mission's hourly income times 24, so 780 gives 18720.
        int num = 0;
        foreach (Mission m in missionMap.Values)
        {
            if (m.isOpen)
            {
                num += (m.getMoneyTishi() * 24);
            }
        }
        return num;
    }

}
