/*
 * Moves a projectile straight along its forward axis every frame and checks whether it crossed any
 * target's hit circle since the previous check. Speed, lifetime, maximum distance and hit radius
 * all come from the shooter's AttackData entry named by attackData. The shooter's scale enlarges
 * the projectile, its particles and its hit radius. The projectile is removed on a hit, on a block
 * reported by the shooter, or when its lifetime or distance runs out. It is also removed when it
 * drops below y 0, which first spawns a "Shot" effect and an impact sound.
 */
using UnityEngine;
using System.Collections.Generic;

public class Bullet : MonoBehaviour
{
    [HideInInspector]
    public ActorController actor;
    private float startTime;
    private float distance;
    [HideInInspector]
    public bool counter_back;//反击模式
    private Vector3 startPoint;
    [HideInInspector]
    [SerializeField]
    public string attackData;
    private AttackData attack;
    void Awake()
    {
        attack = actor.actor.attackDatas[attackData];
        startTime = Time.time;
        startPoint = transform.position;
        // Random.Range with int arguments excludes the upper bound, so the x and y angles each
        // shift by -1 or 0 degrees.
        transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x + UnityEngine.Random.Range(-1, 1), transform.rotation.eulerAngles.y + UnityEngine.Random.Range(-1, 1), transform.rotation.eulerAngles.z);

        transform.localScale = Vector3.one * actor.actor.scale;
        GameTool.RescaleParticleSystem(this.gameObject, actor.actor.scale);
    }

    void Update()
    {
        // attack.position serves as speed. With 20 and a DetalTime of 0.02, the bullet moves and
        // counts 0.4 units this frame.
        distance += attack.position * GameTool.DetalTime;
        transform.Translate(Vector3.forward * attack.position * GameTool.DetalTime);
        AttackCheck();
        float lengthScale;
        // A range2 of 1 makes the lifetime and travel limit grow with the shooter's scale, and any
        // other value leaves them as set. Example: angle 2 and scale 1.5 give a 3 second lifetime.
        if (attack.range2 == 1)
            lengthScale = actor.actor.scale;
        else
            lengthScale = 1;


        if (GameState.GetTimePass(startTime) > attack.angle * lengthScale)
        {
            Destroy(gameObject);

        }
        else if (distance > attack.baseAngle * lengthScale)
        {
            Destroy(gameObject);
        }
        else if (transform.position.y < 0f)
        {
            EffectManager.instance.SetEffect("Shot", GameTool.PositionY0(transform.position), Quaternion.identity, actor.actor.scale, actor.transform);
            AudioManager.PlaySoundOnce("Sound11_zidanjizhong");

            Destroy(gameObject);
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
        // The shooter's hiters list is replaced with an empty one before every check.
        actor.hiters = new List<ActorController>();
        if (actor.CheckHitBlock(transform.position, actor.actor.GetAttackData(attackData)))
        {
            Destroy(gameObject);
            return;
        }


        foreach (ActorController target in FightSceneManager.instance.actors)
        {
            if (!actor.CanHitTheActor(target, counter_back))
                continue;
            // In counter mode, the only target that can be hit is the shooter itself, and only
            // after CanHitTheActor has accepted it.
            if (counter_back && target != actor)
                continue;

            Vector2 interv2 = Vector2.zero;
            Vector2 v2 = Vector2.zero;

            // Vertical band test: with both scales at 1, the bullet must be within 2 units above
            // or below the target's center.
            if (transform.position.y > target.playerCenter.position.y + target.actor.scale * 1f + actor.actor.scale * 1f ||
                transform.position.y < target.playerCenter.position.y - target.actor.scale * 1f - actor.actor.scale * 1f)
            {
                continue;
            }
            // The segment from the previous checked position to the current one is tested against
            // a circle of radius ActorRange plus range1 times the shooter's scale, so a fast
            // bullet cannot pass a target between frames. Destroy takes effect after the update,
            // so the loop can still hit further targets this frame.
            if (GameTool.LineInterCircle(actor.GetV2(startPoint), actor.GetV2(transform.position), actor.GetV2(target.playerCenter.position), target.actor.ActorRange + attack.range1 * actor.actor.scale, ref interv2, ref v2))
            {
                actor.HitedActor(target, new Vector3(interv2.x, transform.position.y, interv2.y), transform.forward, actor.actor.GetAttackData(attackData));
                actor.HitedPerformance(target, actor.actor.GetAttackData(attackData));
                Destroy(gameObject);
            }
        }

        // Reached only when no early return fired. If checks were skipped, the next segment spans
        // every frame since the last completed check.
        startPoint = transform.position;
    }
}
