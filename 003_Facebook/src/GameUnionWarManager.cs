/*
 * Holds the client's union war data in a singleton: a phase enum with a countdown, fight counts,
 * stars, boss data, both sides' lines and points, results, ranks and the union's member roster.
 * GetWarStateTime advances the phase when the countdown reaches zero by calling TimeOverNextState.
 * TimeOverNextState picks the next phase and its length from fightDataBase values. IsPlace,
 * IsChairmanPlaceTime, CanRobotChargePower, IsRestState and UnionWarClick all read the current
 * phase. InitWarPerson builds the list that SetWarPerson searches, so it must run first.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameUnionWarManager {

    public delegate void ShowStatus();
    /// <summary>
    /// Created eagerly because WarPoint.SetNull reads this static instance directly.
    /// </summary>
    public static GameUnionWarManager instance = new GameUnionWarManager();
    /// <summary>
    /// GetWarState builds localization keys from these numeric values. For example, READY (2)
    /// becomes "UnionWarState2_1" or "UnionWarState2_2", so renumbering the enum changes the keys
    /// that are looked up.
    /// </summary>
    public enum UNION_WAR_STATE
    {
        WAIT = 0,
        WAIT_NO_FIGHT = 1,
        READY = 2,
        REGISTED = 3,
        NO_REGIST = 4,
        FIGHT = 5,
        NO_FIGHT = 6,
        CLOSE = 7,
        ACCOUNT = 8,
        NO_MATCH = 9,
        FIGHT_NO_JOINED = 10  //战斗阶段 没有报名 无法进入
    }
    public UNION_WAR_STATE warState;
    /// <summary>
    /// startTime is a Time.realtimeSinceStartup reading taken when the current phase began;
    /// stateTime is the phase length in seconds.
    /// </summary>
    public float startTime;
    public int stateTime;
    public int totalFightTimes;    //每人PVP和PVE的可打次数
    public int currentFightTimes;   //当前PVP和PVE的可打次数
    public int playerStars;        //玩家获得的星级
    public int ownStars;
    public int oppStars;
    public Robot bossRobot;
    public int bossCurrentHp;
    public bool showHelp;
    public class WarPoint
    {
        public bool isFighting;
        public int totalStars;
        public int currentStars;
        public string playerName;
        public int playerLevel;
        public long playerId;
        public UnionWarPoint point;
        public void SetNull()
        {
            // Marks the point empty: playerId -1 is the value isNull tests for, stars reset to 3,
            // and the placeholder name differs while the chairman can place members.
            isFighting = false;
            currentStars = 3;
            if (instance.IsChairmanPlaceTime)
            {
                playerName = Localization.Localize("UnionWar9_1");
            }else
            {
                playerName = Localization.Localize("UnionWar9");
            }
            playerLevel = 0;
            playerId = -1;
        }

        public bool isNull()
        {
            return playerId == -1;
        }
    }
    public class WarLine
    {
        public UnionWarLineButton button;
        public bool bossOpen;
        public string background;
        public List<WarPoint> points = new List<WarPoint>();
        public string filedEffectPlayer;
        public string filedEffectBoss;
        public int currentStars;   
        public int totalStars;
        public Buffer bossBuffer;
        public int[] bossParts;
    }
    public class Result
    {
        public int id;
        public long playerId;
        public string name;
        public int stars;
        public int defs;
        public int score;
        public int rewardsMoney;
        public int rewardsExpId;
        public int rewardsExpNum;
        public int rewardsBergId;
        public int rewardsBergNum;
        public string rewardsChipId;
        public int rewardsChipNum;
    }

    public class TotalResultBean
    {
        public int totalMoney;     //所有奖励钱的总数
        public int totalExp;       //所有奖励经验的总数
        public int totalChip;     //所有奖励芯片的总数
        public int totalBerg;     //所有奖励冰柜数
    }

    public byte resultWin;
    public TotalResultBean totalResultBean;
    public string oppName;
    public string oppIcon;
    public int currentPlayerRank;

    public bool getReceivedMessageShow;

    public Result currentPlayerResult;
    public int currentPvpStars;
    
    public int linePlayerNumber = 2;
    public ShowStatus showStatus;

    //联盟战的三条线路
    public List<WarLine> ownLines;
    public List<WarLine> oppLines;
    //联盟战的所有战果
    public List<Result> resultList;

    public List<string> warLogs;

    public List<RankData> rankList;

    public class RankData
    {
        public string name;
        public int stars;
        public int fightTimes;
    }

    public List<WarPerson> warPersonList;

    //联盟战个人
    public class WarPerson
    {
        public long playerId;
        public string name;
        public int rank;
        public int warPosition;
        public int warLine = -1;
    }

    public void InitWarPerson()
    {
        // Builds the list sorted by homeLevel from high to low. Each person is inserted before the
        // first entry with a lower rank, so ties keep their arrival order. For example, ranks 5,
        // 7, 5 give [5], then [7,5], then [7,5,5], with the second 5 appended last.
        warPersonList = new List<WarPerson>();
        
        foreach(UnionPerson up in Player.Instance.myunion.getUnionPersonList())
        {
            WarPerson warPerson = new WarPerson();
            warPerson.playerId = up.gameId;
            warPerson.name = up.name;
            warPerson.rank = up.homeLevel;
            warPerson.warPosition = 0;
            bool addAtNext = false;
            for(int i =0; i<warPersonList.Count; i++)
            {
                if(warPerson.rank > warPersonList[i].rank)
                {
                    warPersonList.Insert(i, warPerson);
                    addAtNext = true;
                    break;
                }
            }
            if(!addAtNext)
            {
                warPersonList.Add(warPerson);
            }
        }
    }

    public WarPerson SetWarPerson(long playerId, int line, int position)
    {
        // A linear search by playerId updates the first match and returns it, or returns null if
        // no member matches. It throws if InitWarPerson has not built the list yet.
        foreach(WarPerson warPerson in warPersonList)
        {
            if(warPerson.playerId == playerId)
            {
                warPerson.warLine = line;
                warPerson.warPosition = position;
                return warPerson;
            }
        }
        return null;
    }

    public bool IsPlace
    {
        get
        {
            return warState == UNION_WAR_STATE.READY || warState == UNION_WAR_STATE.REGISTED;
        }
    }

    public string GetWarState()
    {
		// READY uses the "_1" suffix when isAddWar(false) is true and "_2" otherwise; REGISTED
		// always uses "_2"; every other phase uses the bare key.
		if (warState == UNION_WAR_STATE.READY) {
			if (Player.Instance.myunion.isAddWar (false)) {
				return Localization.Localize ("UnionWarState" + (int)warState + "_1");
			}else {
				return Localization.Localize ("UnionWarState" + (int)warState + "_2");
			}
		} else if (warState == UNION_WAR_STATE.REGISTED) {
			return Localization.Localize ("UnionWarState" + (int)warState + "_2");
		}else {
			return Localization.Localize ("UnionWarState" + (int)warState);
		}
    }

    public string GetWarStateTime()
    {
        if (warState == UNION_WAR_STATE.CLOSE)
        {
            return string.Empty;
        }
        // Remaining seconds are stateTime minus whole elapsed seconds. For example, stateTime 7200
        // with 100.7 s elapsed gives 7200 - 100 = 7100.
        int m_stateCost = stateTime - (int)(Time.realtimeSinceStartup - startTime);
        // At or below zero the phase advances once and the countdown restarts with the new full
        // stateTime. A single call moves at most one phase, however long ago the old phase
        // expired.
        if (m_stateCost <= 0)
        {
            TimeOverNextState();
            startTime = Time.realtimeSinceStartup;
            m_stateCost = stateTime;
        }
        return UITool.TimeToString(m_stateCost);
    }

    /// <summary>
    /// 设置跳转，按钮点击
    /// </summary>
    /// <returns>0进入联盟战，1休息，5不在报名时间，6不在战斗阶段，7无活动，8结算阶段，9没有入围</returns>
    public byte UnionWarClick()
    {
        // READY, REGISTED, FIGHT and FIGHT_NO_JOINED load the war scene as a side effect before
        // returning 0. WAIT_NO_FIGHT and any value not listed also reach the final return 0, but
        // load nothing.
        switch (warState)
        {
            case UNION_WAR_STATE.WAIT:
                return 1;
            case UNION_WAR_STATE.NO_REGIST:
                return 5;
            case UNION_WAR_STATE.READY:
            case UNION_WAR_STATE.REGISTED:
            case UNION_WAR_STATE.FIGHT:
            case UNION_WAR_STATE.FIGHT_NO_JOINED:
                Load.init("unionWar", false);//背景图片

                UITool.loadScreen("load");//加载联盟战场景
                return 0;
            case UNION_WAR_STATE.NO_FIGHT:
                return 6;
            case UNION_WAR_STATE.CLOSE:
                return 7;
            case UNION_WAR_STATE.ACCOUNT:
                return 8; //结算阶段
            case UNION_WAR_STATE.NO_MATCH:
                return 9; //結算時候請求狀態時狀態不對 顯示沒有入圍
        }
        return 0;
    }

    public void TimeOverNextState()
    {
        // Each configured duration is multiplied by 3600 to get seconds; a value of 2 becomes
        // 7200.
        int m_minToSecond = 3600;
        // There are two chains: WAIT, READY, NO_REGIST, NO_FIGHT, WAIT_NO_FIGHT; and REGISTED,
        // FIGHT (or FIGHT_NO_JOINED), ACCOUNT, WAIT. WAIT_NO_FIGHT, NO_MATCH and CLOSE have no
        // case, so they keep both their phase and their stateTime.
        switch (warState)
        {
            case UNION_WAR_STATE.WAIT:
                warState = UNION_WAR_STATE.READY;
                stateTime = GameResources.fightDataBase.unionWarStateTime1 * m_minToSecond;
                break;
            case UNION_WAR_STATE.READY:
                warState = UNION_WAR_STATE.NO_REGIST;
                stateTime = GameResources.fightDataBase.unionWarStateTime5 * m_minToSecond;
                break;
            case UNION_WAR_STATE.NO_REGIST:
                warState = UNION_WAR_STATE.NO_FIGHT;
                stateTime = GameResources.fightDataBase.unionWarStateTime3 * m_minToSecond;
                break;
            case UNION_WAR_STATE.REGISTED:
                warState = UNION_WAR_STATE.FIGHT;
                stateTime = GameResources.fightDataBase.unionWarStateTime4 * m_minToSecond;
                break;
            case UNION_WAR_STATE.NO_FIGHT:
                warState = UNION_WAR_STATE.WAIT_NO_FIGHT;
                stateTime = GameResources.fightDataBase.unionWarStateTime0 * m_minToSecond;
                break;
            case UNION_WAR_STATE.FIGHT:
            case UNION_WAR_STATE.FIGHT_NO_JOINED:
                warState = UNION_WAR_STATE.ACCOUNT;
                stateTime = GameResources.fightDataBase.unionWarStateTime6 * m_minToSecond;
                break;
            case UNION_WAR_STATE.ACCOUNT:
                warState = UNION_WAR_STATE.WAIT;
                stateTime = GameResources.fightDataBase.unionWarStateTime0 * m_minToSecond;
                break;
        }
    }

    public bool IsChairmanPlaceTime
    {
        get
        {
            // Reads the static instance's phase, not this object's own field.
            return instance.warState == UNION_WAR_STATE.READY
                && Player.Instance.myunion.isAddWar(false);
        }
    }

    public bool CanRobotChargePower
    {
        get
        {
            // True only in WAIT, WAIT_NO_FIGHT, READY, REGISTED and NO_REGIST.
            return warState != UNION_WAR_STATE.FIGHT
                && warState != UNION_WAR_STATE.FIGHT_NO_JOINED
                && warState != UNION_WAR_STATE.NO_FIGHT
                && warState != UNION_WAR_STATE.NO_MATCH 
                && warState != UNION_WAR_STATE.CLOSE
                && warState != UNION_WAR_STATE.ACCOUNT;
        }
    }

    public bool IsRestState
    {
        get
        {
            return warState == UNION_WAR_STATE.WAIT || warState == UNION_WAR_STATE.WAIT_NO_FIGHT;
        }
    }
}
