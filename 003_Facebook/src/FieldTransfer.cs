/*
 * Teleport hazard. Start parses transPoints into groups of point pairs and picks a random starting
 * group. Once the fight runs, Init replaces all TransferPoints with the pairs of the next group,
 * links each pair both ways and tints it by its pair index. Init runs again whenever the
 * "transfer" timer passes a random duration between minTime and maxTime. EffectCheck lets each
 * point move the actor to its partner.
 */
using UnityEngine;
using System.Collections.Generic;

public class FieldTransfer : FieldEffect
{
    List<TransferPoint> pointList;

    public TransferPoint pointPrefab;
    float minTime;
    float maxTime;
    float minDistance;
    int minNum;
    int maxNum;
    float transpointScale;

    float[][][][] points;

    bool inited;

    float durationTime;

    int currentGroup;

    // Use this for initialization
    void Start()
    {
        // Groups are separated by '$', pairs by '#', the two ends of a pair by '|' and coordinates
        // by ','; e.g. "10,0|-10,0#0,20|0,-20" is one group of two pairs.
        string[] group = GameResources.fightDataBase.transPoints.Split('$');
        points = new float[group.Length][][][];
        int i = 0;
        foreach (string _eles in group)
        {
            string[] eles = _eles.Split('#');
            points[i] = new float[eles.Length][][];

            int j = 0;
            foreach (string _ele in eles)
            {
                string[] ele = _ele.Split('|');
                points[i][j] = new float[ele.Length][];

                int k = 0;
                foreach (string _xy in ele)
                {
                    string[] xy = _xy.Split(',');
                    points[i][j][k] = new float[2];
                    points[i][j][k][0] = float.Parse(xy[0]);
                    points[i][j][k][1] = float.Parse(xy[1]);
                    k++;
                }
                j++;
            }

            i++;
        }


        // Init advances the group before using it, so the first group shown is the one after this
        // random pick.
        currentGroup = UnityEngine.Random.Range(0, points.Length);


        pointList = new List<TransferPoint>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!FightSceneManager.instance.IsFighting)
        {
            return;
        }

        if (!inited)
        {
            Init();
            inited = true;
        }

        if (FightTimeManager.instance.GetTimePass("transfer", this) > durationTime)
        {
            Init();
        }
    }

    void Init()
    {
        // Cycles through the groups in order and wraps to 0; with 3 groups and a start of 2, the
        // first Init shows group 0.
        currentGroup = (currentGroup + 1) % points.Length;

        FightTimeManager.instance.SetStartTime("transfer", true, this);
        durationTime = Random.Range(minTime, maxTime);
        // The previous group's points are destroyed before the new ones are built, so only one
        // group is on the field at a time.
        if (pointList != null)
        {
            foreach (TransferPoint tp in pointList)
            {
                Destroy(tp.gameObject);
            }
            pointList.Clear();
        }

        int index = 0;
        foreach (float[][] points1 in points[currentGroup])
        {
            // Only the first two entries of each '|' list are used, so every pair needs at least
            // two points.
            TransferPoint tp1 = CreateATransferPoint(points1[0][0], points1[0][1], index);
            TransferPoint tp2 = CreateATransferPoint(points1[1][0], points1[1][1], index);
            tp1.transTo = tp2;
            tp2.transTo = tp1;
            pointList.Add(tp1);
            pointList.Add(tp2);

            // The pair index selects the color shared by both ends.
            index ++;
        }
    }

    TransferPoint CreateATransferPoint(float x, float y, int index)
    {
        TransferPoint tp1 = Instantiate(pointPrefab) as TransferPoint;
        tp1.transform.parent = transform;
        // Scale applies to the transform, the particles and Range; Range is scaled before the
        // position formula uses it.
        tp1.transform.localScale = tp1.transform.localScale * transpointScale;
        GameTool.RescaleParticleSystem(tp1.gameObject, transpointScale);
        // A new point starts with firstIn set, so an actor already standing on it is not sent away
        // until it steps off.
        tp1.firstIn = true;
        tp1.Range *= transpointScale;
        // Percentage coordinates as in FieldSand; e.g. with a battlefield range of 30 and Range
        // 5*2 = 10, x 50 gives 10.
        x = (GameState.BATTLEFIELD_RANGE - tp1.Range) * x / 100f;
        y = (GameState.BATTLEFIELD_RANGE - tp1.Range) * y / 100f;
        tp1.transform.position = new Vector3(x, 0.01f, y);
        tp1.SetColor(index);

        return tp1;
    }

    public override void SplitData(string[] dataStr)
    {
        minTime = float.Parse(dataStr[2]);
        maxTime = float.Parse(dataStr[3]);
        minDistance = float.Parse(dataStr[4]);
        minNum = int.Parse(dataStr[5]);
        maxNum = int.Parse(dataStr[6]);
        transpointScale = float.Parse(dataStr[7]);
    }

    public override void EffectCheck(ActorController actorController)
    {
        if (pointList.Count == 0)
        {
            return;
        }

        for (int i = 0; i < pointList.Count; i++)
        {
            pointList[i].TranserCheck(actorController);
        }
    }
}
