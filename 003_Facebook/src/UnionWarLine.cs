/*
 * Builds the point markers of one war line from GameUnionWarManager data. Init creates
 * linePlayerNumber + 1 markers, with the boss at index 0 and players after it. Each marker is
 * placed under its matching pointList anchor and linked back to its WarPoint.
 */
using UnityEngine;
using System.Collections.Generic;

public class UnionWarLine : MonoBehaviour
{
    // 坐标点数据转化（傻逼数据实在不知道该如何填充）
    public List<GameObject> pointList;

    // 按钮名称
    public string buttonName;

    // 狗头节点
    public UnionWarPoint bossPoint;

    // 玩家节点
    public UnionWarPoint playerPoint;

    // 点集合
    public UnionWarPoint[] points;

    public void Init(GameUnionWarManager.WarLine line)
    {
        points = new UnionWarPoint[pointList.Count];

        UnionWarPoint v = null;
        GameUnionWarManager.WarPoint v2 = null;

        // Both pointList and line.points need at least linePlayerNumber + 1 entries.
        for (int i = 0; i < GameUnionWarManager.instance.linePlayerNumber + 1; i++)
        {
            v = null;

            if (i == 0)
            {
                v = Instantiate(bossPoint) as UnionWarPoint;

                // Only the boss gets its enabled state from line.bossOpen. UnionWarPoint.Init sets
                // player markers from their player ids.
                v.SetEnabled(line.bossOpen);

            }
            else
            {
                // 玩家的傻逼点
                v = Instantiate(playerPoint) as UnionWarPoint;
            }

            v2 = line.points[i];

            v.transform.parent = pointList[i].transform;
            v.transform.localScale = Vector3.one;
            v.transform.localPosition = Vector3.zero;

            points[i] = v;
            // id must be set before Init, because Init picks boss or player display by id == 0.
            v.id = i;
            v.Init(v2);

            // Stores a back-reference so the WarPoint data can reach its marker.
            v2.point = v;
        }
    }
}
