/*
 * Drives a pillar that, after attack.range1 seconds, damages each hittable target within a
 * horizontal radius at most once. It removes itself after attack.angle seconds. With line set, it
 * also spawns one copy of itself offset along lineD after attack.baseAngle seconds. The copy
 * repeats that step, forming a chain.
 */
using UnityEngine;
using System.Collections.Generic;

public class LightPillar : MonoBehaviour
{
    [HideInInspector]
    public ActorController actor;
    [HideInInspector]
    public Vector3 hitedPosition;
    [HideInInspector]
    public string attackData;
    private AttackData attack;
    private float startTime;
    private List<ActorController> hiters;
    public int count;
    public bool line;
    public Vector3 lineD;
    private bool droped;
    // Use this for initialization
    void Awake()
    {
        hiters = new List<ActorController>();
        attack = actor.actor.attackDatas[attackData];
        startTime = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
        if (line && GameState.GetTimePass(startTime) > attack.baseAngle && count > 0)
        {
            // count is lowered before cloning and line is cleared after, so the clone inherits
            // line true and the smaller count. Example: count 2 gives two more pillars, each
            // placed lineD times attack.position beyond the previous one.
            count--;
            Debug.Log("new");
            Instantiate(gameObject, transform.position + lineD * attack.position, Quaternion.identity);
            line = false;
        }
        if (GameState.GetTimePass(startTime) > attack.angle)
        {
            // Destroy is deferred, so the rest of this Update still runs.
            DestroyMissile();
        }
        if (GameState.GetTimePass(startTime) < attack.range1)
        {
            return;
        }
        // droped makes the impact sound play only on the first active frame.
        if (!droped)
        {
            AudioManager.PlaySoundOnce("Sound6_zadibaopo");
            droped = true;
        }
        Boomb();
    }

    void Boomb()
    {
        if (actor == null)
            return;
        if (!actor.actor.IsFight)
        {
            return;
        }
        if (GameState.isSupering)
            return;
        foreach (ActorController target in FightSceneManager.instance.actors)
        {
            if (!actor.CanHitTheActor(target, false))
                continue;
            // Boomb runs every frame once the pillar is active, and hiters prevents repeated hits
            // on the same target.
            if (hiters.Contains(target))
                continue;

            if (Vector3.Distance(GameTool.PositionY0(transform.position), GameTool.PositionY0(target.playerCenter.position)) < target.actor.ActorRange + attack.range2 * actor.actor.scale)
            {
                actor.HitedActor(target, target.playerCenter.position, GameTool.PositionY0(target.playerCenter.position - transform.position).normalized, actor.actor.GetAttackData(attackData));
                actor.HitedPerformance(target, actor.actor.GetAttackData(attackData));
                hiters.Add(target);
            }
        }
    }

    void DestroyMissile()
    {
        Destroy(gameObject);
    }
}
