/*
 * Attaches a beam to a parent transform and, after a warm-up of attack.angle seconds, hits every
 * target its beam segment crosses. The beam lasts only while the shooter keeps playing the
 * animation it had when the beam appeared. A change destroys the beam and stops the looping sound
 * keyed by the shooter's name. All hits share one cooldown of attack.baseAngle seconds after the
 * most recent hit, so damage comes in pulses rather than every frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class Laser : MonoBehaviour
{
    [HideInInspector]
    public ActorController actor;
    private float startTime;
    private float attackTime;
    private float distance;
    [HideInInspector]
    public bool counter_back;//反击模式
    [HideInInspector]
    public Transform parentTransform;
    [HideInInspector]
    [SerializeField]
    public string attackData;
    private AttackData attack;
    private List<ActorController> hiters;
    private string startAnim;

    // Use this for initialization
    void Awake()
    {
        attack = actor.actor.attackDatas[attackData];
        startTime = Time.time;
        transform.position = parentTransform.position;
        transform.localScale = Vector3.one * actor.actor.scale;

        transform.rotation = parentTransform.rotation;
        GameTool.RescaleParticleSystem(gameObject, actor.actor.scale);

        // Once parented, the beam moves and turns with parentTransform.
        transform.parent = parentTransform;
        hiters = new List<ActorController>();

        // Remembered so LateUpdate can end the beam when the shooter's animation changes.
        startAnim = actor.actor.animationName;
        AudioManager.PlaySoundLoop("Sound9_jiguang", actor.name, "a");
    }

    // Update is called once per frame
    void LateUpdate()
    {
        if (GameState.GetTimePass(startTime) < attack.angle)
        {
            return;
        }
        // Destroy is deferred, so the cooldown check below can still run a final AttackCheck in
        // this frame.
        if (actor.actor.animationName != startAnim)
        {
            Destroy(gameObject);
            AudioManager.StopSound("Sound9_jiguang", actor.name, "a");
        }
        // attackTime stays 0 until the first hit, and each hit then restarts the cooldown for
        // every target.
        if (GameState.GetTimePass(attackTime) > attack.baseAngle)
        {
            AttackCheck();
        }
    }

    void AttackCheck()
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
            if (!actor.CanHitTheActor(target, counter_back))
                continue;
            Vector2 interv2 = Vector2.zero;
            Vector2 v2 = Vector2.zero;
            // The beam runs forward from the laser's origin for range2 minus 0.5 units, so range2
            // 4 gives a segment 3.5 long. It is tested against a circle of ActorRange plus range1
            // times the shooter's scale.
            if (GameTool.LineInterCircle(actor.GetV2(transform.position), actor.GetV2(transform.position + transform.forward * attack.range2 - transform.forward * 0.5f), actor.GetV2(target.playerCenter.position), target.actor.ActorRange + attack.range1 * actor.actor.scale, ref interv2, ref v2))
            {
                actor.HitedActor(target, new Vector3(interv2.x, transform.position.y, interv2.y), transform.forward, actor.actor.GetAttackData(attackData));
                actor.HitedPerformance(target, actor.actor.GetAttackData(attackData));
                hiters.Add(target);
                attackTime = Time.time;
            }

        }

    }

    void OnDisable()
    {
        // The sound is stopped here as well, so removal through any path silences the loop.
        AudioManager.StopSound("Sound9_jiguang", actor.name, "a");
    }
}
