/*
 * Quicksand hazard. Start parses the sandPoints string from fight data and spawns one SandPool at
 * each point of row 1, each with a random scale, rotation and life. SplitData must run before
 * Start, because Start reads the scale and life ranges that SplitData sets. EffectCheck gives the
 * actor the "sandslow" argument 2. If the actor stands inside a pool, it also adds 1, and that
 * pool pulls the actor in.
 */
using UnityEngine;
using System.Collections.Generic;

public class FieldSand : FieldEffect
{
    List<SandPool> sandPools;

    public SandPool sandPoolPrefab;
    int poolCount;
    float scale;
    float minScale;
    float maxScale;

    float space;

    float life1;
    float life2;

    // Use this for initialization
    void Start()
    {
        sandPools = new List<SandPool>();

        // Rows are separated by '$', points by '#' and coordinates by ','; e.g. "0,0#50,-50$20,30"
        // gives row 0 with two points and row 1 with one.
        string[] rows = GameResources.fightDataBase.sandPoints.Split('$');
        float[][][] points = new float[rows.Length][][];
        int i = 0;
        foreach (string row in rows)
        {
            string[] eles = row.Split('#');
            points[i] = new float[eles.Length][];
            int j = 0;
            foreach (string ele in eles)
            {
                string[] xy = ele.Split(',');
                points[i][j] = new float[2];
                points[i][j][0] = float.Parse(xy[0]);
                points[i][j][1] = float.Parse(xy[1]);
                j++;
            }
            i++;
        }

        // Only row 1 is used, so sandPoints needs at least two rows.
        foreach (float[] xy in points[1])//1是副本中规定的流沙
        {
            float x = xy[0];
            float y = xy[1];

            SandPool sp = Instantiate(sandPoolPrefab) as SandPool;

            scale = Random.Range(minScale, maxScale);
            sp.Range *= scale;
            // Coordinates are percentages of the radius left after subtracting the pool's Range;
            // e.g. with a battlefield range of 30 and Range 15*1.2 = 18, x 50 gives 6.
            x = (GameState.BATTLEFIELD_RANGE - sp.Range) * x / 100f;
            y = (GameState.BATTLEFIELD_RANGE - sp.Range) * y / 100f;
            // Here i equals the number of rows after parsing, so every pool sits at the same
            // height, 0.1+0.001*(rows+1).
            sp.transform.position = new Vector3(x, 0.1f + 0.001f * (i + 1), y);
            // Random whole-degree turn of 0–359 about the pool's local z axis.
            sp.transform.Rotate(Vector3.forward, Random.Range(0, 360));
            sp.transform.parent = transform;
            sp.transform.localScale = sp.transform.localScale * scale;
            sp.InitData(this, Random.Range(life1, life2));
            GameTool.RescaleParticleSystem(sp.gameObject, scale);
            sandPools.Add(sp);
        }
    }

    /// <summary>
    /// True when pp is closer to any listed pool than the sum of both ranges plus space; a pool
    /// already in the list matches itself.
    /// </summary>
    bool HasClose(SandPool pp)
    {
        foreach (SandPool sp in sandPools)
        {
            if (Vector3.Distance(pp.transform.position, sp.transform.position) < (pp.Range + sp.Range + space))
            {
                return true;
            }
        }
        return false;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public override void SplitData(string[] dataStr)
    {
        // Integer Random.Range excludes the maximum, so poolCount falls in count1..count2-1.
        int count1 = int.Parse(dataStr[2]);
        int count2 = int.Parse(dataStr[3]);
        poolCount = UnityEngine.Random.Range(count1, count2);
        minScale = float.Parse(dataStr[4]);
        maxScale = float.Parse(dataStr[5]);

        if (dataStr.Length > 6)
        {
            space = float.Parse(dataStr[6]);
            life1 = float.Parse(dataStr[7]);
            life2 = float.Parse(dataStr[8]);
        }
        else
        {
            // Without fields 6–8 the spacing is 0 and both life bounds are float.MaxValue.
            space = 0;
            life1 = float.MaxValue;
            life2 = float.MaxValue;
        }
    }

    public override void EffectCheck(ActorController actorController)
    {
        // The argument 2 is added every check; the argument 1 is added only when the actor is
        // inside a pool.
        actorController.debuffManager.AddArgs("sandslow", 2);
        foreach (SandPool pool in sandPools)
        {
            if (Vector3.Distance(GameTool.PositionY0(actorController.playerCenter.position), pool.transform.position) < pool.Range)
            {
                actorController.debuffManager.AddArgs("sandslow", 1);
                pool.DoSuction(actorController);
                break;
            }
        }
    }
}
