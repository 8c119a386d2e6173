/*
 * Loads every achievement definition from xml/achieveData.xml, keyed by id, and builds live
 * Achieve objects from them. addMap starts each achievement at its first tier, with maxNum set to
 * the number of thresholds. UpdateAchieve later copies in the threshold and reward for the
 * achievement's current level, and uses the last tier once level passes maxNum.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

public class AchieveDataManage {
    //成就
    public Dictionary<int, AchieveData> achieveMap = new Dictionary<int, AchieveData>();
    public AchieveDataManage() {
        List<AchieveData> achieveList = GallavexXmlTools.Deserialize<List<AchieveData>>("xml/achieveData.xml");
        initData(achieveList); 
    }

    private void initData(List<AchieveData> list) { 
        for (int i = 0; i < list.Count; i ++) {
            list[i].init(); 
            // Dictionary.Add throws on a repeated id, so each id may appear only once in the XML.
            achieveMap.Add(list[i].id, list[i]); 
        }
    }

    public void addMap(Dictionary<int, Achieve> map)
    {
        foreach (AchieveData achieveData in achieveMap.Values) {
            Achieve achieve = new Achieve();
            achieve.id = achieveData.id;
            achieve.type = achieveData.type;
            achieve.maxNum = achieveData.ifNumList.Length;
            achieve.ifNum = achieveData.ifNumList[0];
            achieve.rewardNum = achieveData.rewardNumList[0];
            map.Add(achieve.id, achieve);
        }
    }

    public void UpdateAchieve(Achieve achieve)
    {
        // Example with three thresholds: level 2 reads index 1, and level 4 (finished) stays on
        // index 2.
        if (achieve.level > achieve.maxNum) {
            achieve.ifNum = achieveMap[achieve.id].ifNumList[achieve.maxNum - 1];
            achieve.rewardNum = achieveMap[achieve.id].rewardNumList[achieve.maxNum - 1];
        }else {
            achieve.ifNum = achieveMap[achieve.id].ifNumList[achieve.level - 1];
            achieve.rewardNum = achieveMap[achieve.id].rewardNumList[achieve.level - 1];
        } 
    }
}
