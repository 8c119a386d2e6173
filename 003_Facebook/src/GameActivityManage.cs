/*
 * Keeps the activity entries, each an ID and the home level it needs, and reports whether any
 * activity still has attempts left.
 */
using UnityEngine;
//活动管理类
public class GameActivityData {
    public GameActivityManage.Activity ID;
    public int needLevel;
}

public class GameActivityManage{
    public enum Activity {
        MoneyIslandCoin, DeathWheel, TurnWar,MoneyIslandExp
    }
    
    public System.Collections.Generic.List<GameActivityData> gameActivityList = new System.Collections.Generic.List<GameActivityData>();
    
    public void clearGameActivityList() {
        gameActivityList.Clear();
    }

    /// <summary>
    /// True if the money island, the exp island or the first chips mission has passes below its
    /// total; chipsMissionList must hold at least one element.
    /// </summary>
    public static bool ShowTip {
        get {
            return
                TreasureLandManager.passTimesExp < TreasureLandManager.totalTimesExp
                || TreasureLandManager.passTimesMoney < TreasureLandManager.totalTimesMoney
                || Player.Instance.chipsMissionList[0].passTimes < Player.Instance.chipsMissionList[0].totalTimes;
        }
    }
}
