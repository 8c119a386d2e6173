/*
 * Holds plain records filled from server messages. They cover task rewards, account base values,
 * battle logs with a manager that sorts them into defense, attack and plunder lists, parts upgrade
 * and load data, reward entries, idle robot state and upgrade results. The only logic is a clear
 * and a lookup in LogRecordManage, a clear in RewardPartsData and two constructors on
 * PartsLoadData. The meaning of each value comes from the code that fills and reads these records.
 */
using System.Collections.Generic;

/// <summary>
/// 任务数据解析
/// </summary>
public class TaskReward
{
    public int moneyNum;
    public int rmbNum;
    public int expNum;
    public string bergstr;
    public string samePartstr;

    public int moodNum;

    public int colorNum;
  
}

/// <summary>
/// 基础数据
/// </summary>
public class BaseData
{
    public int rmb;
    public long money;
    public int expHome;
    public int cupNum;
    public int levelHome;
    public int workerNum;
    public int projectTime;
    public string name;
    public int fieldId;
    
}

/// <summary>
/// 战报解析
/// </summary>
public class LogRecord
{
    public byte type;//0 防守战报，1攻击战报，2掠夺战报
    public long id;
    public byte warNum;//发动战争次数
    public byte deftype;//1 被掠夺 2被占领
    public long playerId;
    public string roleName;
    public int level;
    public int warTime;
    public int addMoney;
    public int addCup;
    public int cup;
    public bool isSuccess;
    public int winNum;
    public int expNum;
    public BergData bergData;
    public string moodName;

    public int bergNum;
    public int  moodNum;
}

/// <summary>
/// 战报管理类
/// </summary>
public class LogRecordManage
{
    public List<LogRecord> defList = new List<LogRecord>();//防守战报
    public List<LogRecord> atkList = new List<LogRecord>();//攻击战报
    public List<LogRecord> letList = new List<LogRecord>();//掠夺战报

    /// <summary>
    /// Empties all three lists but keeps the list objects, so references held elsewhere stay valid
    /// and simply see empty lists.
    /// </summary>
    public void clean()
    {
        defList.Clear();
        atkList.Clear();
        letList.Clear();
    }

    /// <summary>
    /// Searches the defense logs only, in order, and returns the first entry with the given id or
    /// null. Attack and plunder logs are never found through this method.
    /// </summary>
    public LogRecord getDefLogRecord(long tid)
    {
        for (int i = 0; i < defList.Count; i++)
        {
            if (defList[i].id == tid)
            {
                return defList[i];
            }
        }
        return null;
    }
}

/// <summary>
/// 升级装备数据
/// </summary>
public class PartsChangeData
{
    public long gameId;
    public short id;
    public short type;
    public int fraction;
    public int atk;
    public int def;
    public int hp;
    public int crit;
}

/// <summary>
/// 装备缓存数据解析
/// </summary>
public class PartsLoadData
{
    public long gameId;
    public short id;
    public short type;
    public short level;
    public int exp;
    public int color;

    public int addQuality;

    public int[] weaponBufferValues;

    /// <summary>
    /// 周卡 特有的
    /// </summary>
    public int partNum = 1;

    /// <summary>
    /// Stores the given buffer array itself rather than a copy, so later changes to that array show
    /// through weaponBufferValues. partNum keeps its default of 1.
    /// </summary>
    public PartsLoadData(long myGameId, short myid, short mytype, short mylevel, int myexp, int mycolor, int[] myBufferNum)
    {
        gameId = myGameId;
        id = myid;
        type = mytype;
        level = mylevel;
        exp = myexp;
        color = mycolor;
        weaponBufferValues = myBufferNum;
    }

    /// <summary>
    /// Leaves every field at its default value, with partNum at 1 and weaponBufferValues null.
    /// </summary>
    public PartsLoadData()
    {

    }
}

/// <summary>
/// 奖励
/// </summary>
public class RewardData
{
    public int type; //1 金钱 2装备 3军需官 4伙伴 5碎片 6装备-碎片
    public int partsIndex;//类型
    public int expId;//装备 类型 类型为1 , 2, 3, 4 (r, sr, ssr, 碎片) 后面的pieceId

    public int moodNum;//军需官 数量

    public string moodName = string.Empty;//军需官 名字
    public int bergId;//伙伴 Index
    public int bergNum;//伙伴 数量

    public int moneyNum;

    public int samepId;//相同部队部队
    public int samePNum;//相同部队 数量
}

/// <summary>
/// 奖励部队
/// </summary>
public class RewardPartsData
{
    public Parts newpart;
    public List<RewardData> totalList = new List<RewardData>();

    public Dictionary<int, Parts> partsMap = new Dictionary<int, Parts>();

    public Robot robot = new Robot();

    public List<Parts> list = new List<Parts>();

    /// <summary>
    /// Replaces robot with a fresh instance and empties totalList and partsMap. newpart and list
    /// are left as they are.
    /// </summary>
    public void clear()
    {
        robot = null;
        robot = new Robot();
        totalList.Clear();
        partsMap.Clear();
    }

    
}

/// <summary>
/// 挂机 数据
/// </summary>
public class RobotLoadData
{
    public long playerId;
    public int id;
    public int wear;
    public int repairEndTime;
    public int repairNum;
    public List<int> evlist = new List<int>();
    public List<PartsLoadData> pList = new List<PartsLoadData>();
    public Dictionary<int,int> bergMap = new Dictionary<int,int>();
    public int hireGetMoney;
    public string hirePlayerName;
    public int hirePlayerLevel;
    public string hireUnionName;
    public List<byte> rarityAddlist = new List<byte>();

    public int atkAdd;
    public int defAdd;
    public int hpAdd;
    public int critAdd;

}

/// <summary>
/// 升级装备
/// </summary>
public class UpdateData
{
    public short type;
    public int exp;
    public int evolveExp;
    public short level;
    public long money;
}
