/*
 * Singleton store of star-milestone rewards for each mission, loaded from an XML config and
 * indexed by entry order. PveDiamond sets currentMissionId before its buttons call GetDiamond.
 * GetDiamond uses that id to find the milestone, credits its diamonds, marks it claimed, notifies
 * the server and shows a reward popup. The star counts themselves come from the player's
 * PointManage missions, not from this store.
 */
using System;
using System.Collections.Generic;
public class PveDiamondManager
{
    /// <summary>  
    /// 定义一个静态变量来保存类的实例  
    /// </summary>  
    public static PveDiamondManager instance = new PveDiamondManager();

    public int currentMissionId;
    public List<DiamondMission> missions = new List<DiamondMission>();
    public void GetDiamond(int pointId)
    {
        // pointId is an index into the point list of the mission selected by currentMissionId.
        int diamond = missions[currentMissionId].points[pointId].diamonds;
        Player.Instance.addRmb(diamond, "MISSION_STARS");
        missions[currentMissionId].points[pointId].geted = true;
        MissionMessage.INSTANCE.GetMissionDiamond(currentMissionId, pointId);
        GiftRewardManager.GetInstance(UnityEngine.GameObject.Find("UI")).initCjReward(diamond);
    }
    public void AddMission()
    {
        DiamondMission mission = new DiamondMission();
        missions.Add(mission);
    }
    public void AddPoint(int id, int star, int diamond, bool geted)
    {
        missions[id].AddPoint(star, diamond, geted);
    }
    public int CountCurrentStars(int id)
    {
        Mission targetMis = Player.Instance.pointManage.getMission(id);
        return targetMis.getStartNum();
    }
    public int CountTotalStars(int id)
    {
        Mission targetMis = Player.Instance.pointManage.getMission(id);
        return targetMis.getAllStarNum();
    }
    /// <summary>
    /// Rebuilds missions from scratch. Each XML entry becomes the mission at its position, and each
    /// comma-separated "stars|diamonds" pair becomes an unclaimed point. For example, "10|5,20|10"
    /// gives a 10-star milestone worth 5 diamonds and a 20-star milestone worth 10. int.Parse
    /// throws on malformed numbers.
    /// </summary>
    public void InitDatas()
    {
        List<PveDiamondData> datas = GallavexXmlTools.Deserialize<List<PveDiamondData>>("xml/missionDiamond.xml");
        missions = new List<DiamondMission>();
        int count = 0;
        foreach (PveDiamondData data in datas)
        {
            string[] parastrs = data.dataStr.Split(',');
            AddMission();
            foreach (string parastr in parastrs)
            {
                string[] paras = parastr.Split('|');
                AddPoint(count, int.Parse(paras[0]), int.Parse(paras[1]), false);
            }
            count++;
        }
    }
}
public class DiamondPoint
{
    public int stars;
    public int diamonds;
    public bool geted;
    public DiamondPoint(int stars, int diamonds, bool geted)
    {
        this.stars = stars;
        this.diamonds = diamonds;
        this.geted = geted;
    }
}
public class PveDiamondData
{
    /// <summary>  
    /// 格式：
    /// star1Num|diamond1Num,star2Num|star2diamond,....
    /// </summary>
    public string dataStr;
}
