/*
 * One fire pool with a state cycle. FireOver puts it in WAIT, stops its particles and draws a
 * random wait on its "firepool" timer. Update calls Down when the wait ends, which moves the pool
 * to a random spot and plays its animation and particles in DOWN. Fire switches to FIRE, the only
 * state in which FieldFire burns actors, and knocks nearby actors flying through
 * FightSceneManager.
 */
using UnityEngine;
public class FirePool : MonoBehaviour
{
    public int id;
    public FireState state;
    public enum FireState
    {
        WAIT,
        NULL,
        DOWN,
        FIRE,
    }
    Animator animator;
    float durationTime;
    public float maxTime;
    public float minTime;
    public float Range = 10;

    void Start()
    {
        // Parks the pool far off the field until Down places it.
        transform.position = Vector3.one * -1000000;
    }

    public void Update()
    {
        if (state == FireState.WAIT)
        {
            if (FightTimeManager.instance.GetTimePass("firepool", this) > durationTime)
            {
                Down();
            }
        }
    }

    public void Down()
    {
        state = FireState.DOWN;
        // Random point within the battlefield radius minus Range, so the whole circle stays on the
        // field; id gives each pool its own height, e.g. id 2 sits at 0.03.
        Vector2 pos = UnityEngine.Random.insideUnitCircle * (GameState.BATTLEFIELD_RANGE - Range);
        transform.position = new Vector3(pos.x, 0.01f * (id + 1), pos.y);
        animator = GetComponent<Animator>();
        animator.enabled = true;
        animator.Play(0);

        // Passing true also includes particle systems on inactive children.
        ParticleSystem[] ps = gameObject.GetComponentsInChildren<ParticleSystem>(true);
        foreach (ParticleSystem p in ps)
        {
            p.Play();
        }
    }

    public void Fire()
    {
        state = FireState.FIRE;
        FightSceneManager.instance.CheckAttackActors(DoFire);
    }

    /// <summary>
    /// Skips NPC-tagged actors, supers and actors that can't be attacked. An actor within Range on
    /// the ground plane goes to Flying and loses totalHp*fireHitScale, truncated (e.g. 1000*0.1 =
    /// 100), and a Bomb hit effect appears, frozen for 0.05 s.
    /// </summary>
    public void DoFire(ActorController hiter)
    {
        if (hiter.tag == "NPC")
        {
            return;
        }

        if (GameState.isSupering)
        {
            return;
        }
        if (!hiter.actor.CanBeAttack)
        {
            return;
        }
        if (Vector3.Distance(GameTool.PositionY0(transform.position), GameTool.PositionY0(hiter.playerCenter.position)) < Range)
        {
            hiter.ChangeState("Flying");
            hiter.actor.HpChange(-(int)(hiter.actor.totalHp * GameResources.fightDataBase.fireHitScale), hiter.playerCenter, 0);
            EffectManager.instance.SetHitEffect("Bomb", hiter.playerCenter.position, true, 0.05f);
        }
    }

    public void FireOver()
    {
        state = FireState.WAIT;
        FightTimeManager.instance.SetStartTime("firepool", true, this);
        durationTime = Random.Range(minTime, maxTime);
        ParticleSystem[] ps = gameObject.GetComponentsInChildren<ParticleSystem>(true);
        foreach (ParticleSystem p in ps)
        {
            p.Stop();
        }
        // The animator is disabled, so the pool does not animate while it waits.
        animator = GetComponent<Animator>();
        animator.enabled = false;
    }

    void OnDrawGizmos()
    {
        Gizmos.DrawWireSphere(transform.position, Range);
    }
}
