/*
 * Fire hazard built from FirePool instances. SplitData must run before Start, because Start
 * creates poolCount pools with the configured wait range. Once the fight begins, Update activates
 * every pool and restarts its wait cycle. EffectCheck burns an actor standing inside a burning
 * pool, and a single checkTime acts as a cooldown shared by all pools and actors.
 */
using UnityEngine;
using System.Collections.Generic;
public class FieldFire : FieldEffect
{
    List<FirePool> firePools;

    public FirePool firePoolPrefab;
    int poolCount;
    float scale;
    float minScale;
    float maxScale;

    bool inited;

    float minTime;
    float maxTime;

    //最近一次攻击的时间
    float checkTime = -1;

    // Use this for initialization
    void Start()
    {
        firePools = new List<FirePool>();

        // Each pool starts in WAIT through FireOver and stays inactive until the fight starts;
        // scale is set to 1, which keeps the pool at the prefab's size.
        for (int i = 0; i < poolCount; i++)
        {
            FirePool fp = Instantiate(firePoolPrefab) as FirePool;
            fp.transform.parent = transform;
            scale = 1f;
            fp.transform.localScale = fp.transform.localScale * scale;
            fp.minTime = minTime;
            fp.maxTime = maxTime;
            fp.id = i;
            fp.FireOver();
            fp.gameObject.SetActive(false);
            firePools.Add(fp);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (!FightSceneManager.instance.IsFighting)
        {
            return;
        }

        // Activating each pool and calling FireOver again restarts its wait timer from the start
        // of the fight rather than from Start.
        if (!inited)
        {
            foreach (FirePool fp in firePools)
            {
                fp.gameObject.SetActive(true);
                fp.FireOver();
            }
            inited = true;
        }

        // If checkTime lies ahead of the fight clock, it is pulled back to the current time.
        if (FightTimeManager.instance.GetTimePass(checkTime) < 0)
        {
            checkTime = FightTimeManager.instance.CurrentTime;
        }
    }

    public override void SplitData(string[] dataStr)
    {
        // Fields 0 and 1 are not read here; fields 2–6 hold the wait range, the pool count and the
        // scale range.
        minTime = float.Parse(dataStr[2]);
        maxTime = float.Parse(dataStr[3]);
        poolCount = int.Parse(dataStr[4]);
        minScale = float.Parse(dataStr[5]);
        maxScale = float.Parse(dataStr[6]);
    }

    public override void EffectCheck(ActorController actorController)
    {
        foreach (FirePool fp in firePools)
        {
            if (fp.state != FirePool.FireState.FIRE)
            {
                continue;
            }
            // A burn needs the actor's ground-plane position within a pool's Range and more than
            // fireLifeTime since the last burn. Damage is totalHp*fireLifeScale+fireLifeAdd,
            // truncated, e.g. 1000*0.02+5 = 25.
            if (Vector3.Distance(GameTool.PositionY0(actorController.playerCenter.position), fp.transform.position) < fp.Range
                && FightTimeManager.instance.GetTimePass(checkTime) > GameResources.fightDataBase.fireLifeTime)
            {
                int hp = (int)(actorController.actor.totalHp * GameResources.fightDataBase.fireLifeScale + GameResources.fightDataBase.fireLifeAdd);
                actorController.actor.HpChange(-hp, actorController.playerCenter, 0);
                checkTime = FightTimeManager.instance.CurrentTime;
                // At most one pool burns per call, and the cooldown restarts for everyone.
                return;
            }
        }
    }
}
