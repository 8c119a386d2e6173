/*
 * Holds one achievement's definition read from XML. init splits the '|'-separated threshold and
 * reward strings into per-tier arrays, where index 0 is tier 1.
 */
using System.Xml.Serialization;

public class AchieveData {
    public int id;            //成就ID
    public int type;          //成就类型
    public string ifNumStrList;   //达成条件
    public string rewardNumStrList;     //奖励数量

    public long[] ifNumList;
    public int[] rewardNumList;
    public AchieveData() {
    }

    public void init() {
        ifNumList = GameTool.SplitStringToLong(ifNumStrList,'|');
        rewardNumList = GameTool.SplitString(rewardNumStrList, '|');
    }
}
