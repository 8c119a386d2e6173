/*
 * Holds battle settlement results, league season and ranking data, part charge stat scaling and
 * colour robot counts. GameLeague.initData loads the league XML, and LeagueMatch.init has each
 * tier's LeagueLevelReward turn its reward strings into parallel number lists. initRewordShow then
 * reads those lists together with GameRank's type 0 list to fill showMap. GameRank keeps one Rank
 * per type from 0 to 4 and asks HomeMessage for data when a list is empty. ChargeData.init must
 * run after its string fields are set and before any getter.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

////-----------pve战斗结算 -------------
public class PveWarEndCont
{
    public int money;
    public int exp;
    public int rmb;
    public int expPart;
    public string chipName;
    public int chipNumber;
    public List<PartsLoadData> partsDataList = new List<PartsLoadData>();
    
    /// <summary>
    /// Empties the existing list and returns that same instance, so callers fill it in place and
    /// any earlier reference to it sees the clearing.
    /// </summary>
    public List<PartsLoadData> getClearPartsDataList()
    {
        partsDataList.Clear();
        return partsDataList;   
    }
}

//pvp战斗结算
public class PvpWarEnd
{
    public string isSuccess = string.Empty;
    public string expName;
    public int expNum;
    public int eggNum;
    public int playerRobotResidue;
    public int enemyRobotResidue;
    public int moneyNum;
    public int cupNum;
    public int defNum;
    public int homeExpNum;
    public Dictionary<int, int> bergCont = new Dictionary<int, int>();
    public Dictionary<string, int> moodCont = new Dictionary<string, int>(); 
    public int rewardCupGetMore;//奖励杯数
    public int moneyMoreNum;//现金奖励多得数量
    public int expMoreNum;//专家之路额外多得经验值

    #region 对战结算重构
    public List<int> expCont = new List<int>();
    public List<int> eggMoneyType = new List<int>(); //金币类型
    public List<int> eggMoneyNum = new List<int>();  //金币数目
    public List<RewardData> totalList = new List<RewardData>();
    public Dictionary<int, Parts> partsMap = new Dictionary<int, Parts>();
    public List<Parts> partsList = new List<Parts>();


    #endregion
    public void clearWarData()
    {
    }
    /// <summary>
    /// Only the egg lists, totalList and partsMap are emptied; expCont, partsList, bergCont and
    /// moodCont keep their contents.
    /// </summary>
    public void clearListDate()
    {
        eggMoneyType.Clear();
        eggMoneyNum.Clear();
        totalList.Clear();
        partsMap.Clear();
    }
    /// <summary>
    /// Copies the settlement values into the fields. Only the enemy residue is floored at zero, so
    /// a player residue of -1 stays -1.
    /// </summary>
    public void setWarEndData(string myIsSuccess,int myEggNum,int myPlayerRobotResidue,int myEnemyRobotResidue)
    {
        this.isSuccess = myIsSuccess;
        this.eggNum = myEggNum;
        this.playerRobotResidue = myPlayerRobotResidue;
        this.enemyRobotResidue = myEnemyRobotResidue;
        // The check reads the field after assignment, so an incoming -2 is stored and then reset
        // to 0.
        if (enemyRobotResidue < 0)
        {
            enemyRobotResidue = 0;
        }
    }
}

public class GameLeague
{
    public int leagueLevel;
    public int endTime; // 当前赛季结束时间
    public int startTime; //  当前赛季开始的时间
    public int state = 1;
    public int myNum;
    /// <summary>
    /// When 0, updateNum returns 0 at once, so initRewordShow starts from the first no-upgrade row
    /// whatever the ranking holds.
    /// </summary>
    public byte isNextOpen = 1;
    public LeagueMatch data;
    public Dictionary<int, RewardShow> showMap = new Dictionary<int, RewardShow>();
    public void initData()
    {
        // After deserializing, init must follow, because the tiers' number lists are empty until
        // LeagueLevelReward.init parses the reward strings.
        data = GallavexXmlTools.Deserialize<LeagueMatch>("xml/leagueMatch.xml");
        data.init();
    }
    public bool isOpenLeague()
    {
        // The league counts as open only when home level is at least 13 and
        // GameSetting.isStartLeague is set.
        if (Player.Instance.levelHome < 13 || !GameSetting.isStartLeague)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Looks only at index 0 of the current tier's upgrade lists and returns true if that first
    /// entry grants any cash, gold or berg. It needs leagueLevel to be a valid tier index and init
    /// to have filled the lists.
    /// </summary>
    public bool isRewardUpdateShow()
    {
        if (data.reward[leagueLevel].goldNum[0] > 0)
        {
            return true;
        }
        if (data.reward[leagueLevel].rmbNum[0] > 0)
        {
            return true;
        }
        if (data.reward[leagueLevel].bergNum[0] > 0)
        {
            return true;
        }
        return false;
    }   
    /// <summary>
    /// Fills showMap from the no-upgrade rows starting at updateNum's index, adding a row only when
    /// its rmb, cash or berg count differs from the last added row. temp starts at zeros, so
    /// leading all-zero rows are skipped. bergLevel is not compared. For example, cash values 100,
    /// 100, 50 from index 0 give entries 0 and 2.
    /// </summary>
    public void initRewordShow()
    {
        showMap.Clear();
        int startIndex = updateNum();
        RewardShow temp = new RewardShow();
        for (int i = startIndex; i < data.reward[leagueLevel].noUpgradereward.Count; i++)
        {
            if (data.reward[leagueLevel].normbNum[i] != temp.rmbNum || data.reward[leagueLevel].nogoldNum[i] != temp.moneyNum || data.reward[leagueLevel].nobergNum[i] != temp.bergNum)
            {
                RewardShow mine = new RewardShow();
                mine.level = i;
                mine.moneyNum = data.reward[leagueLevel].nogoldNum[i];
                mine.rmbNum = data.reward[leagueLevel].normbNum[i];
                mine.bergNum = data.reward[leagueLevel].nobergNum[i];
                mine.bergLevel = data.reward[leagueLevel].nobergLevel[i];
                showMap.Add(i, mine);
                temp = mine;
            }
        }
    }
    /// <summary>
    /// Returns one past the last rank entry whose record beats the next tier's cup limit, capped at
    /// 3. With records 500, 400, 300 and a limit of 350, entries 0 and 1 qualify and it returns 2.
    /// It reads upgradeLimit[leagueLevel + 1], so that tier must exist when isNextOpen is nonzero.
    /// </summary>
    private int updateNum()
    {
        int count = 0;
        List<RankData> list = Player.Instance.gameRank.getRank(0);
        if (isNextOpen == 0)
        {
            return count;
        }
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].record > data.upgradeLimit[leagueLevel + 1].cupNum)
            {
                count = i + 1;
            }
        }
        if (count > 3)
        {
            count = 3;
        }
        return count;
    }
}

public class GameRank
{
    public Dictionary<int, Rank> rankMap = new Dictionary<int, Rank>();
    public bool isListNoPerson = false;

    /// <summary>
    /// Creates slots only for types 0 to 4, keyed by type, so click or getRank with any other type
    /// throws KeyNotFoundException.
    /// </summary>
    public GameRank()
    {
        for (int i = 0; i < 5; i++)
        {
            Rank rank = new Rank();
            rank.type = i;
            rankMap.Add(rank.type, rank);
        }
    }
    
    /// <summary>
    /// Lists are emptied only when BeelzebubRpcClient.getIsNet() is true; otherwise cached rankings
    /// stay.
    /// </summary>
    public void initAllRank()
    {
        if (BeelzebubRpcClient.getIsNet())
        {
            foreach (var rank in rankMap.Values)
            {
                isListNoPerson = false;
                rank.list.Clear();
            }
        }
    }

    /// <summary>
    /// Sends a request only when the stored list is empty: type 0 asks for league data and other
    /// types ask for that rank. It returns the stored list either way, so on the call that sends
    /// the request the list is still empty.
    /// </summary>
    public List<RankData> click(int type)
    {
        if (rankMap[type].list.Count == 0)
        {
            isListNoPerson = false;
            if (type == 0)
            {
                HomeMessage.INSTANCE.sendGetLeague();
            }
            else
            {
                HomeMessage.INSTANCE.sendGetRank(type);
            }
        }
        return rankMap[type].list;
    }
    
    public List<RankData> getRank(int type)
    {
        return rankMap[type].list;
    }

    /// <summary>
    /// Clears only the league list (type 0), so the next click(0) sends a fresh league request.
    /// </summary>
    public void clearRank()
    {
        rankMap[0].list.Clear();
    }
}

public class LeagueLevelReward
{
    public int leagueLevel;
    public List<string> upgradeReward;
    public List<string> noUpgradereward;
    public List<int> goldNum = new List<int>();
    public List<int> rmbNum = new List<int>();
    public List<int> bergNum = new List<int>();
    public List<int> bergLevel = new List<int>();
    
    
    public List<int> nogoldNum = new List<int>();
    public List<int> normbNum = new List<int>();
    public List<int> nobergNum = new List<int>();
    public List<int> nobergLevel = new List<int>();
    
    /// <summary>
    /// Parses each reward string into position-matched lists. "cash" fills the gold lists and
    /// "gold" fills the rmb lists. For "cash_100,gold_5,bergShow_3_2", goldNum gets 100, rmbNum 5,
    /// bergLevel 3 and bergNum 2. Unknown keys are ignored. A missing number throws from int.Parse
    /// or from the index.
    /// </summary>
    public void init()
    {
        goldNum.Clear();
        rmbNum.Clear();
        bergNum.Clear();
        
        nogoldNum.Clear();
        normbNum.Clear();
        nobergNum.Clear();
        
        // Zeros are added first so the parsing loops can assign by index; a reward string with no
        // matching key keeps 0.
        for (int i = 0; i < upgradeReward.Count; i++)
        {
            goldNum.Add(0);
            rmbNum.Add(0);
            bergNum.Add(0);
            bergLevel.Add(0);
        }
        for (int i = 0; i < noUpgradereward.Count; i++)
        {
          
            nogoldNum.Add(0);
            normbNum.Add(0);
            nobergNum.Add(0);
            nobergLevel.Add(0);
        }
        for (int i = 0; i < upgradeReward.Count; i++)
        {
            string[] spe1 = (upgradeReward[i] as string).Split(',');
            for (int j = 0; j < spe1.Length; j++)
            {
                string[] spe2 = spe1[j].Split('_');
                if (spe2[0].Equals("cash"))
                {
                    goldNum[i] = int.Parse(spe2[1]);
                }
                else if (spe2[0].Equals("gold"))
                {
                    rmbNum[i] = int.Parse(spe2[1]);
                }
                else if (spe2[0].Equals("bergShow"))
                {
                    bergLevel[i] = int.Parse(spe2[1]);
                    bergNum[i] = int.Parse(spe2[2]);
                }
            }
        }
        for (int i = 0; i < noUpgradereward.Count; i++)
        {
            string[] spe1 = (noUpgradereward[i] as string).Split(',');
            for (int j = 0; j < spe1.Length; j++)
            {
                string[] spe2 = spe1[j].Split('_');
                if (spe2[0].Equals("cash"))
                {
                    nogoldNum[i] = int.Parse(spe2[1]);
                }
                else if (spe2[0].Equals("gold"))
                {
                    normbNum[i] = int.Parse(spe2[1]);
                }
                else if (spe2[0].Equals("bergShow"))
                {
                    nobergLevel[i] = int.Parse(spe2[1]);
                    nobergNum[i] = int.Parse(spe2[2]);
                }
            }
        }
    }
}

public class LeagueMatch
{
    public List<LeagueNeedCup> upgradeLimit;
    public List<LeagueLevelReward> reward;

    /// <summary>
    /// Runs each tier's parsing. The reward lists stay empty until this is called.
    /// </summary>
    public void init()
    {
        for (int i = 0; i < reward.Count; i++)
        {
            reward[i].init();
        }
    }
}

public class LeagueNeedCup
{
    public int leagueLevel;
    public int cupNum;
}

public class RankData
{
    public int rank;
    public string name;
    public Int64 playerUID;
    public int record;
    public byte weaponType;
    public int homelevel;
    public string selfUnionName;
    public string selfUnionIcon;
    public Int64 unionId;
    public string unionName;
    public string unionIcon;
    public int unionPoint;
    public int unionPeoples;
}

public class RewardShow
{
    public int level;
    public int rmbNum;
    public int moneyNum;
    public int bergNum;
    public int bergLevel;
}

public class WarRecord
{
    public string playerName;
    public int cup;
    public int myRobotResidue;
}

public class WarRecordManage
{
    public int totalCupNum;
    public List<WarRecord> homeRecordList = new List<WarRecord>();
}

public class Repair
{
    public int level;
    public int gold;
    public int time;
    public int nowear = 30;
    public int noweartime = 1;
    public int basexp = 2;
}

public class ChargeData
{
    public string fractionStr;
    public string atkStr;
    public string hpStr;
    public string expNeedStr;
    public string moneyNeedStr;
    
    public string fraXiStr;
    public string atkXiStr;
    public string hpXiStr;
    public string expNeedXiStr;
    public string moneyNeedXiStr;
    
    public string radioXiStr;
    public string weaponXiStr;
    
    public int[] fraction;
    public int[] atk;
    public int[] hp;
    public int[] expNeed;
    public int[] moneyNeed;
    
    public float[] fraXi;
    public float[] atkXi;
    public float[] hpXi;
    public float[] expNeedXi;
    public float[] moneyNeedXi;
    
    public float[] radioXi;
    public float[] weaponXi;

    /// <summary>
    /// Turns each '|'-separated config string into an array. The getters index these arrays, so
    /// they fail until init has run.
    /// </summary>
    public void init()
    {
        fraction = GameTool.SplitString(fractionStr, '|');
        atk = GameTool.SplitString(atkStr, '|');
        hp = GameTool.SplitString(hpStr, '|');
        expNeed = GameTool.SplitString(expNeedStr, '|');
        moneyNeed = GameTool.SplitString(moneyNeedStr, '|');
        
        fraXi = GameTool.SplitStringToFloat(fraXiStr, '|');
        atkXi = GameTool.SplitStringToFloat(atkXiStr, '|');
        hpXi = GameTool.SplitStringToFloat(hpXiStr, '|');
        expNeedXi = GameTool.SplitStringToFloat(expNeedXiStr, '|');
        moneyNeedXi = GameTool.SplitStringToFloat(moneyNeedXiStr, '|');
        
        radioXi = GameTool.SplitStringToFloat(radioXiStr, '|');
        weaponXi = GameTool.SplitStringToFloat(weaponXiStr, '|');
    }

    /// <summary>
    /// Picks a quality factor index: 0 for quality 0, 1 for copper, 2 + addQuality for silver, 5 +
    /// addQuality for gold, 8 for titanium, and 0 for anything else. It multiplies the base value
    /// at unionEnergy / 5 by that factor and by the rarity factor at rarity - 1.
    /// </summary>
    private int getData(Parts p, int[] data, float[] xi, int unionEnergy)
    {
        int xiIndex = 0;
        if (p.getQualityType() == 0)
        {
            xiIndex = 0;
        }
        else if (p.getQualityType() == Constant.QualityTYPE.COPPER)
        {
            xiIndex = 1;
        }
        else if (p.getQualityType() == Constant.QualityTYPE.SILVER)
        {
            xiIndex = 2 + p.addQuality;
        }
        else if (p.getQualityType() == Constant.QualityTYPE.GOLD)
        {
            xiIndex = 5 + p.addQuality;
        }
        else if (p.getQualityType() == Constant.QualityTYPE.TITANIUM)
        {
            xiIndex = 8;
        }
        // Integer division makes energies 10 to 14 share data[2]. With data[2] = 100, xi[3] = 1.5
        // (silver, addQuality 1) and radioXi[1] = 1.2 (rarity 2), value is 180. data needs at
        // least unionEnergy / 5 + 1 entries.
        float value = data[unionEnergy/5] * xi[xiIndex] * radioXi[p.rarity - 1];
        int result = 0;
        // Mathf.RoundToInt rounds to the nearest int. If it throws, the catch falls back to a
        // plain cast, which truncates toward zero.
        try
        {
            result = Mathf.RoundToInt(value);
        }
        catch (Exception)
        {
            result = (int) value;
        }
        return result;
    }

    public int getFra(Parts p, int unionEnergy)
    {
        return getData(p, fraction, fraXi, unionEnergy);
    }
    
    //设备充能等级每增加五级 logic会直接跳到下一级  原因是下一级的界面展示值与本级会有较大区别所以不展示中间过程
    public int getFillFra(Parts p)
    {
        // Energy 100 reads fraction[20] and fraXi, so the fraction array needs at least 21
        // entries.
        return getData(p, fraction, fraXi, 100);
    }

    public int getAtk(Parts p, int unionEnergy)
    {
        return getData(p, atk, atkXi, unionEnergy);
    }

    public int getHp(Parts p, int unionEnergy)
    {
        return getData(p, hp, hpXi, unionEnergy);
    }

    public int getExp(Parts p, int unionEnergy)
    {
        return getData(p, expNeed, expNeedXi, unionEnergy);
    }

    public int getMoney(Parts p, int unionEnergy)
    {
        return getData(p, moneyNeed, moneyNeedXi, unionEnergy);
    }
}

public class ColorRobot
{
    public int type;
    public Color color;
    public int num;

    /// <summary>
    /// Adds a, which may be negative, then clamps num to 0 through 99. Any positive a raises the
    /// new-colour tip flag, even when num was already 99 and did not change.
    /// </summary>
    public void addNum(int a)
    {
        num += a;
        if (num > 99)
        {
            num = 99;
        }
        if (num < 0)
        {
            num = 0;
        }
        if (a > 0)
        {
            Player.Instance.tipsState.isNewColor = true;
        }
    }

    public int getTypeToInt()
    {
        return type;
    }
}
