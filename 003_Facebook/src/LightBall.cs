/*
 * Holds a charging ball that plays a looping sound and explodes once attack.range1 seconds have
 * passed since it was created. The explosion first removes the object and swaps the loop for a
 * blast sound. Only during a fight and outside super moves does it then spawn an effect and damage
 * each hittable target within a horizontal radius.
 */
using UnityEngine;

public class LightBall : MonoBehaviour
{
    [HideInInspector]
    public ActorController actor;
    [HideInInspector]
    public Vector3 hitedPosition;
    [HideInInspector]
    public string attackData;
    private AttackData attack;
    private float startTime;
    private bool droped;
    private string soundOwner;
    // Use this for initialization
    void Awake()
    {
        soundOwner = actor.name;
        AudioManager.PlaySoundLoop("Sound8_leiguangqiu", soundOwner, "a");
        attack = actor.actor.attackDatas[attackData];
        startTime = GameState.CurrentTime;
    }

    // Update is called once per frame
    void Update()
    {
        if (GameState.GetTimePass(startTime) < attack.range1)
        {
            return;
        }

        Boomb();
    }

    void Boomb()
    {
        // This runs before the guard clauses, so the ball is removed and its loop silenced even
        // when no damage is dealt. Because the object is gone after this frame, Boomb runs only
        // once.
        DestroyMissile();
        if (actor == null)
            return;
        if (!actor.actor.IsFight)
        {
            return;
        }
        if (GameState.isSupering)
            return;

        EffectManager.instance.SetEffect("explosion2", GameTool.PositionY0(transform.position), Quaternion.identity, actor.actor.scale, actor.transform);
        foreach (ActorController target in FightSceneManager.instance.actors)
        {
            if (!actor.CanHitTheActor(target, false))
                continue;

            // Heights are flattened before measuring. A target counts if its horizontal distance
            // is under ActorRange plus range2 times the shooter's scale, e.g. 1 + 2 × 1.5 = 4.
            if (Vector3.Distance(GameTool.PositionY0(transform.position), GameTool.PositionY0(target.playerCenter.position)) < target.actor.ActorRange + attack.range2 * actor.actor.scale)
            {
                // The push direction points horizontally from the ball to the target.
                actor.HitedActor(target, target.playerCenter.position, GameTool.PositionY0(target.playerCenter.position - transform.position).normalized, actor.actor.GetAttackData(attackData));
                actor.HitedPerformance(target, actor.actor.GetAttackData(attackData));
            }

        }
    }

    void DestroyMissile()
    {
        Destroy(gameObject);


        AudioManager.PlaySoundOnce("Sound6_zadibaopo");
        AudioManager.StopSound("Sound8_leiguangqiu", soundOwner, "a");
    }
}
