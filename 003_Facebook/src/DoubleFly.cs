/*
 * Flies a projectile forward and hits each target whose circle is crossed by the segment travelled
 * since the last check. Its lifetime (attack.angle) and travel limit (attack.baseAngle) are used
 * without the shooter's scale. Scale still sizes the object and widens the hit radius. It takes
 * the shooter's layer, has no ground or block check, and in counter mode relies on CanHitTheActor
 * alone.
 */
using UnityEngine;

public class DoubleFly : MonoBehaviour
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
    // Use this for initialization
    void Awake()
    {
        gameObject.layer = actor.gameObject.layer;
        attack = actor.actor.attackDatas[attackData];
        startTime = Time.time;
        startPoint = transform.position;
        GameTool.RescaleParticleSystem(this.gameObject, actor.actor.scale);

        transform.localScale = Vector3.one * actor.actor.scale;
    }

    // Update is called once per frame
    void Update()
    {
        // The distance counter grows by attack.position times DetalTime, the same amount the
        // transform moves this frame.
        distance += attack.position * GameTool.DetalTime;
        transform.Translate(Vector3.forward * attack.position * GameTool.DetalTime);
        AttackCheck();

        if (GameState.GetTimePass(startTime) > attack.angle)
        {
            Destroy(gameObject);
        }
        else if (distance > attack.baseAngle)
        {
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
        foreach (ActorController target in FightSceneManager.instance.actors)
        {
            if (!actor.CanHitTheActor(target, counter_back))
                continue;
            Vector2 interv2 = Vector2.zero;
            Vector2 v2 = Vector2.zero;

            // The band is measured against the previous checked position, not the target's height.
            // A target is skipped only if the projectile moved more than 2 units vertically since
            // the last check.
            if (transform.position.y > startPoint.y + 2f ||
                transform.position.y < startPoint.y - 2f)
            {
                continue;
            }
            if (GameTool.LineInterCircle(actor.GetV2(startPoint), actor.GetV2(transform.position), actor.GetV2(target.playerCenter.position), target.actor.ActorRange + attack.range1 * actor.actor.scale, ref interv2, ref v2))
            {
                actor.HitedActor(target, new Vector3(interv2.x, transform.position.y, interv2.y), transform.forward, actor.actor.GetAttackData(attackData));
                actor.HitedPerformance(target, actor.actor.GetAttackData(attackData));
                Destroy(gameObject);
            }
        }

        // Updated only after a full check, so frames where the guards returned early widen the
        // next swept segment.
        startPoint = transform.position;
    }
}
