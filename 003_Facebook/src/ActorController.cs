/*
 * Drives one fighting robot in the battle scene. The Unity component turns queued player or AI
 * input into animation states and moves and turns the body around its center bone. It keeps the
 * robot inside the arena and outside blocks, detects hits during the current attack window, and
 * applies damage, knockback, buffs and debuffs to the robot that was hit. Events fired by the
 * animation clips call the AnimEvent methods, which open and close attack windows and spawn
 * projectiles, trails and effects. The lifecycle is InitActor once, then JoinFight and StartFight
 * when the robot enters, and LeftFight when it leaves, is swapped out or dies; state is shared
 * with the Actor data object, the scene-wide FightSceneManager actor list and the static GameState
 * super flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class ActorController : MonoBehaviour
{
    /// <summary>
    /// Kinds of input InputCache can hold. StartXL and CloseXL go into the separate cacheXL slot
    /// through XlCache, so a charge toggle never replaces a pending action.
    /// </summary>
    public enum INPUT_TYPE
    {
        Null,
        Stand,
        Move,
        Dodge,
        NormalAttack,
        Flip,
        Super,
        StartXL,
        CloseXL,
        ChangePlayer
    }

    /// <summary>
    /// Move target. DoMove ignores it while its y is still 10000; MakeMoveTarget replaces it with a
    /// PositionY0 point, so walking only starts once a real target has been given.
    /// </summary>
    private Vector3 moveToPosition = new Vector3(0f, 10000f, 0f);

    [HideInInspector]
    public string type;
    public Transform playerCenter;
    public Transform[] weaponBones;
    [HideInInspector]
    public Actor actor;


    public AnimationState currentAnimation;
    public GameObject[] effectDatas;
    /// <summary>
    /// Built on the first InitBufferEffect call from effectDatas and keyed by each GameObject's
    /// name. ShowBufferEffect and CloseBufferEffect look effects up here.
    /// </summary>
    private Dictionary<string, GameObject> bufferEffects;

    public Bullet bullet;
    public Missile missile;
    public LightBall lightBall;
    public LightPillar lightPillar;
    public LightPillarPoint lightPillarPoint;
    public Sball sball;
    public Laser laser;
    public DoubleFly doublefly;
    public Transform gunFire;
    public Transform laserFire;

    /// <summary>
    /// Counters for periodic heals. A heal fires when the elapsed time passes count times the
    /// interval, and then the count goes up by one.
    /// </summary>
    private int lifeUpCount14 = 0;
    private int lifeUpCount68 = 0;
    private int lifeUpCount79 = 0;
    private int animLifeUpCount = 0;
    /// <summary>
    /// Names of effects opened by "open" animation events. ChangeState closes all of them, and the
    /// pause and resume methods freeze and restart them together with the body.
    /// </summary>
    private List<string> animEffect = new List<string>();

    private bool animLifeUp = false;
    private bool scaleChanged = false;

    /// <summary>
    /// All trail components on the model. InitActor enables only those whose name contains the
    /// weapon string and copies them into trails.
    /// </summary>
    [SerializeField]
    private MeleeWeaponTrail[] trailBase;
    private Dictionary<string, MeleeWeaponTrail> trails;

    /// <summary>
    /// Set on enemies by an attack whose changeState starts with "suction". Update then drags them
    /// toward suctionActor at suctionSpeed until that robot's AnimEventStopAttack clears the flag.
    /// </summary>
    [HideInInspector]
    public bool beSuction = false;
    private float suctionSpeed = 0f;
    [HideInInspector]
    public ActorController suctionActor;

    /// <summary>
    /// skillManager is this robot's own instance, created in InitActor. attackerSkillManager is the
    /// one belonging to whoever last hit this robot with a super or counter, and AnimEventSuper
    /// uses it during "common" animations.
    /// </summary>
    public SuperSkillManager skillManager;
    public SuperSkillManager attackerSkillManager;
    public DebuffManager debuffManager;

    public int ID;
    public FightOperator fightOperator;
    /// <summary>
    /// True between InitActor and the next StartFight, which runs its one-time setup only while
    /// this is set.
    /// </summary>
    private bool firstStart = false;
    public AiBase ai;
    /// <summary>
    /// Marks robots whose scale was changed by another robot's SCALE_SMALL_TIME buff, so
    /// ChangeOthersScale restores only those.
    /// </summary>
    public bool scaleChanedBuff77 = false;
    /// <summary>
    /// Set by DoDie. While the death animation plays, it stops buff, movement, input and hit logic
    /// in Update.
    /// </summary>
    public bool doDie = false;
    /// <summary>
    /// Center position after the last RangeCheck. RangeCheck uses it to pull the center back onto
    /// the arena edge along the path it came from.
    /// </summary>
    private Vector3 lastCenter;
    /// <summary>
    /// Set by AttackCheck when a normal attack lands before the last combo step. ChangeNext then
    /// chains into the next attack instead of the END clip, and clears the flag.
    /// </summary>
    private bool attackAdded = false;
    #region hitInfo
    /// <summary>
    /// While true, DoMove calls ActionNormalAttack with attackNpc every frame until the target is
    /// in reach. ChangeState and MakeMoveTarget clear it.
    /// </summary>
    public bool waitAttacking = false;
    private ActorController attackNpc;
    public ActorController hitedActor;
    private float hitSpeed = 0f;
    private float hitResist = 0f;
    private Vector3 hitDirection = Vector3.zero;

    /// <summary>
    /// Hit payload that HitedActor builds from the attacker's current AttackData and Atk, and hands
    /// to the victim's BeHited.
    /// </summary>
    public struct HitMessage
    {
        public Vector3 hitPosition;
        public float atkScale;
        public int atk;
        public string hitType;
        public string hitEffect;
        public string hitSound;
        public float hitSpeed;
        public float hitResist;
    }
    #endregion
    public string currentAnim;
    /// <summary>
    /// Turn rate set by AnimEventHalfRote. While it is above zero, Update keeps turning toward
    /// hitedActor; ChangeState resets it to 0.
    /// </summary>
    private float halfRoteD = 0f;

    public Vector3 missileTarget = Vector3.zero;
    /// <summary>
    /// Set by AnimEventMissileAim so the next missile uses the stored missileTarget instead of
    /// aiming again at launch.
    /// </summary>
    private bool missileTargeted = false;

    /// <summary>
    /// Robots already hit during the current attack window. CanHitTheActor rejects them, so each
    /// target takes one hit per window; AnimEventStartAttack and DieBoomb start a new list.
    /// </summary>
    public List<ActorController> hiters;
    private Vector3 point0;
    private Vector3 point1;
    /// <summary>
    /// Bone or center that InAttackRange chose as the origin of the current attack. AttackCheck
    /// reuses it to place the hit point.
    /// </summary>
    private Transform attackTarget;
    private Camera blurCamera;
    /// <summary>
    /// True while a hit pause or a freeze holds the animation. HalfRoteWithCenter and DoHurt do
    /// nothing in the meantime.
    /// </summary>
    private bool pauseAnimation;

    /// <summary>
    /// One pending action, its arguments and the time it was queued. InputUpdate tries the action
    /// each frame until it succeeds or is older than inputCacheTime.
    /// </summary>
    private INPUT_TYPE cacheType;
    private INPUT_TYPE cacheXL;
    private float cacheTime;
    private object[] cacheParams;

    private static Dictionary<string, int> hl;
    /// <summary>
    /// The order of steps matters: trails must exist before LeftFight at the end walks through
    /// them, and actor must be linked before InitData runs. The robot ends up hidden and parked;
    /// JoinFight and StartFight bring it in.
    /// </summary>
    public void InitActor(string weapon, Actor actor, int ID, string tag, FightOperator fightOperator)
    {
        Debug.Log("weapon " + weapon);
        this.ID = ID;
        name = tag + ID;
        gameObject.tag = tag;
        this.fightOperator = fightOperator;

        trails = new Dictionary<string, MeleeWeaponTrail>();
        foreach (MeleeWeaponTrail m in trailBase)
        {
            // Only trails whose object name contains the weapon string take part. Each gets the
            // robot's single trail color and starts with emission off; two trails with the same
            // name would make Dictionary.Add throw.
            if (m.name.Contains(weapon))
            {
                m.gameObject.SetActive(true);
                m._colors = new Color[1];
                m._colors[0] = actor.robot.wqTxColor;
                m.Emit = false;
                m.gameObject.layer = gameObject.layer;
                trails.Add(m.name, m);
            }
        }

        skillManager = Instantiate(FightSceneManager.instance.startSkillManager) as SuperSkillManager;
        skillManager.transform.parent = transform;
        skillManager.SetAttackActor(this);

        this.actor = actor;
        actor.actorController = this;
        // With SCALE_CHANGE, the buff value replaces the stored scale before the transform is
        // sized. For example, a value of 1.2 gives a localScale of 1.2 on every axis.
        if (actor.IsHasBuffer(Buffer.BufferType.SCALE_CHANGE))
        {
            actor.scale = actor.refBufferValues[0];
        }
        transform.localScale = Vector3.one * actor.scale;
        debuffManager = new DebuffManager(this);
        actor.InitData();

        // LeftFight hides the object and removes it from the scene list. firstStart makes the next
        // StartFight run the one-time setup.
        LeftFight();
        firstStart = true;
        fightOperator.combo = 0;
    }

    /// <summary>
    /// Puts the robot into FIGHT and turns input back on. The first call after InitActor also
    /// starts the fightStart and life14Start timers, applies full energy, the enemy shrink and the
    /// scene-wide "crazy" and "life" effects, and primes the periodic-heal counters.
    /// </summary>
    public void StartFight()
    {
        actor.actorState = ActorState.FIGHT;
        if (firstStart)
        {
            FightTimeManager.instance.SetStartTime("fightStart", true, actor);
            FightTimeManager.instance.SetStartTime("life14Start", true, actor);
            if (actor.IsHasBuffer(Buffer.BufferType.FULL_ENERGY, 0f))
            {
                actor.MpChange(actor.totalMp);
            }
            if (!scaleChanged && FightSceneManager.instance.IsFighting && actor.IsHasBuffer(Buffer.BufferType.SCALE_SMALL_TIME))
            {
                ChangeOthersScale(actor.refBufferValues[0], false);
                scaleChanged = true;
            }
            if (FightSceneManager.instance.fightEffects.ContainsKey("crazy"))
            {
                if (!actor.isBoss)
                {
                    debuffManager.AddArgs("crazyplayer", "open", "alltime");
                }
                else
                {
                    debuffManager.AddArgs("crazyhp", "open", "alltime");
                }
            }
            if (FightSceneManager.instance.fightEffects.ContainsKey("life"))
            {
                // The "life" scene effect sets HP to a fraction of the total. For example, 0.5
                // with totalHp 2000 gives 1000.
                actor.currentHp = (int)(actor.totalHp * FightSceneManager.instance.fightEffects["life"]);
            }
            // The counters start at 1, so the first periodic heal waits one full interval after
            // fightStart.
            lifeUpCount14 = 1;
            lifeUpCount68 = 1;
            firstStart = false;
        }
        doDie = false;
        actor.UpdateHpUI();
        actor.MpChange(actor.currentMp);
        actor.currentInputState = GameState.InputState.NORMAL;
    }

    /// <summary>
    /// Makes the robot visible and part of the fight at the position its FightOperator remembers.
    /// lastCenter must be set before SynchPosition, because its RangeCheck uses it as the previous
    /// center.
    /// </summary>
    public void JoinFight()
    {
        if (actor.buffers != null)
        {
            FightSceneManager.instance.ui.warUI.CreateBuffIcons(actor.buffers, actor.isPlayer);
        }

        InitBufferEffect();
        gameObject.SetActive(true);
        gameObject.GetComponentInChildren<Animation>().enabled = true;
        // The true argument includes inactive children, so effects that are enabled later are also
        // on the "Robot" layer.
        foreach (Transform t in GetComponentsInChildren<Transform>(true))
        {
            t.gameObject.layer = LayerMask.NameToLayer("Robot");
        }
        FightSceneManager.instance.actors.Add(this);
        actor.UpdateHpUI();
        actor.MpChange(fightOperator.currentMp);
        fightOperator.JoinFight();
        transform.position = fightOperator.robotPositon;
        animation.Sample();
        lastCenter = playerCenter.position;
        SynchPosition();
    }

    /// <summary>
    /// Hides the robot and parks it at -1000 on every axis, after storing its flattened center in
    /// the operator so JoinFight can put it back there. It also stops trails, iTween motion, queued
    /// input, the current attack and its sounds.
    /// </summary>
    public void LeftFight()
    {
        foreach (MeleeWeaponTrail m in trails.Values)
        {
            m.Emit = false;
            m.ClearTrail();
            Destroy(m._trailObject);
        }
        iTween.Stop(gameObject);
        gameObject.SetActive(false);
        FightSceneManager.instance.actors.Remove(this);
        fightOperator.robotPositon = GameTool.PositionY0(playerCenter.position);
        transform.position = Vector3.one * -1000f;

        actor.currentInputState = GameState.InputState.NONE;
        ClearInputCache();
        AnimEventStopAttack();
        AudioManager.StopSoundHandle(name, "");
    }

    /// <summary>
    /// Brings a dead robot back: it rejoins and restarts the fight, resets debuffs, plays Birth and
    /// heals by totalHp.
    /// </summary>
    public void Revive()
    {
        JoinFight();
        StartFight();
        debuffManager.Init(this);
        ChangeState("Birth");
        ShowBufferEffect("Slay");
        actor.HpChange(actor.totalHp, null, 0);
    }

    /// <summary>
    /// Brings this robot in during a swap. The changetime timer started here opens a window of
    /// playerChangeInvincibleTime in which CanHitTheActor refuses hits on it.
    /// </summary>
    public void ChangeIn()
    {
        StartFight();

        ChangeState("Stand");
        animation.Play(actor.GetAnimation(actor.animationName));
        ShowBufferEffect("Slay");

        FightTimeManager.instance.SetStartTime("changetime", true, this);
    }

    /// <summary>
    /// Swaps the robot out and saves its MP in the operator. An active enemy shrink is undone here
    /// only if buffer_77_time has not yet passed; after that, BuffUpdate has already undone it.
    /// </summary>
    public void ChangeOut()
    {
        fightOperator.currentMp = actor.currentMp;
        actor.actorState = ActorState.READY;
        if (actor.IsHasBuffer(Buffer.BufferType.SCALE_SMALL_TIME)
            && scaleChanged
            && FightTimeManager.instance.GetTimePass("fightStart", actor) < GameResources.fightDataBase.buffer_77_time)
        {
            ChangeOthersScale(1f / actor.refBufferValues[0], true);
            scaleChanged = false;
        }
        LeftFight();
    }

    /// <summary>
    /// Starts death: marks the robot dead, plays COMMON_Die, and after 2 seconds DieCallBack
    /// removes it. An enemy kill feeds job counters according to the last hit's kind and whether
    /// the robot was crazy; a player robot's swap button is disabled.
    /// </summary>
    private void DoDie()
    {
        actor.actorState = ActorState.DEAD;
        fightOperator.currentMp = actor.currentMp;
        doDie = true;
        ChangeState("COMMON_Die");
        Invoke("DieCallBack", 2f);
        fightOperator.ReleaseCameraFocus();
        if (!actor.isPlayer)
        {
            if (actor.hitedAttackSuper)
            {
                Player.Instance.jobManage.addDeadBSEnemyNum();
            }
            if (actor.hitedAttackXl)
            {
                Player.Instance.jobManage.addDeadXlEnemyNum();
            }
            if (debuffManager.IsCrazy)
            {
                Player.Instance.jobManage.addDeadNuEnemyNum();
            }
        }
        else
        {
            FightSceneManager.instance.ui.warUI.changeButtons.buttons[ID].SetClickAble(false);
            FightSceneManager.instance.ui.warUI.changeButtons.buttons[ID].setDie();
        }
        CameraMoveNew.instance.DieHit(playerCenter, actor);
        if (actor.IsHasBuffer(Buffer.BufferType.SCALE_SMALL_TIME)
            && scaleChanged
            && FightTimeManager.instance.GetTimePass("fightStart", actor) < GameResources.fightDataBase.buffer_77_time)
        {
            ChangeOthersScale(1f / actor.refBufferValues[0], true);
            scaleChanged = false;
        }
        if (!actor.isPlayer && GameState.fightMode == GameState.FightMode.PVM)
        {
            EffectManager.instance.CloseHudHp(ID);
        }
    }

    /// <summary>
    /// Removes the robot only if it is still DEAD, so a Revive during the 2-second wait cancels the
    /// removal.
    /// </summary>
    public void DieCallBack()
    {
        if (actor.actorState == ActorState.DEAD)
        {
            LeftFight();
            Remove();
        }
    }

    /// <summary>
    /// 倒下
    /// </summary>
    public void Die()
    {
        actor.actorState = ActorState.DEAD;
        fightOperator.currentMp = actor.currentMp;
        LeftFight();

        Remove();
    }
    /// <summary>
    /// 下一回合
    /// </summary>
    public void NextRound()
    {
        fightOperator.currentMp = actor.currentMp;
        LeftFight();
        Remove();
    }
    /// <summary>
    /// Only non-player robots are affected. The GameObject is destroyed only in PVM with
    /// GameSetting.LD set.
    /// </summary>
    public void Remove()
    {
        if (!actor.isPlayer)
        {
            if (GameState.fightMode == GameState.FightMode.PVM && GameSetting.LD)
            {
                DestroyObject(gameObject);
            }
            GameTool.GC();
        }
    }

    /// <summary>
    /// Picks the AI component by mode: the treasure-island AI first, then the boss AI, and
    /// otherwise the PvP AI.
    /// </summary>
    public void SetAI(ActorController actorController)
    {
        if (GameState.isTreasureIsland)
        {
            ai = gameObject.AddComponent<AiTreasureLand>();
        }
        else if (actor.isBoss)
        {
            ai = gameObject.AddComponent<AiPve>();
        }
        else
        {
            ai = gameObject.AddComponent<AiPvp>();
        }
        InitAi(actorController);
    }

    public void InitAi(ActorController actorController)
    {
        ai.InitAi(this, actorController);
    }

    public void StopTrails()
    {
        foreach (MeleeWeaponTrail m in trails.Values)
        {
            m.Emit = false;
            m.ClearTrail();
        }
    }

    /// <summary>
    /// Turns the robot about the vertical axis through its center bone so it faces the target while
    /// the center stays in place. C lies one unit behind the center along forward, so v1 = B - C is
    /// the facing direction and v2 points at the target. The sign of the cross product's y picks
    /// the turn side, and Vector3.Angle gives the size. Example: facing +z with the target at +x,
    /// v1=(0,0,1) and v2=(1,0,0) give a cross y of 1, so the robot turns +90 degrees to face +x.
    /// </summary>
    public void RoteWithCenter(Vector3 target)
    {
        // Sampling before and after the turn keeps the center bone's position matched to the
        // current pose and the new rotation.
        animation.Sample();
        Vector3 C = GameTool.PositionY0(playerCenter.position - transform.forward);
        Vector3 A = GameTool.PositionY0(target);
        Vector3 B = GameTool.PositionY0(playerCenter.position);
        Vector3 v1 = B - C;
        Vector3 v2 = A - B;
        // A zero v1 gives no usable facing direction, so the code falls back to LookAt.
        if (v1 == Vector3.zero)
        {
            transform.LookAt(A);
        }
        else
        {
            bool isRight;
            // If forward points away from B - C, the cross-product sign rule is flipped so the
            // turn still goes toward the target.
            if (Vector3.Dot(B - C, transform.forward) > 0)
            {
                isRight = (Vector3.Cross(v1, v2)).y > 0;
            }
            else
            {
                isRight = (Vector3.Cross(v1, v2)).y < 0;
            }
            float roteDegree;
            if (isRight)
            {
                roteDegree = Vector3.Angle(v1, v2);
            }
            else
            {
                roteDegree = -Vector3.Angle(v1, v2);
            }
            transform.RotateAround(B, Vector3.up, roteDegree);
        }
        animation.Sample();
    }

    /// <summary>
    /// Works like RoteWithCenter but turns gradually. angle is a rate scaled by GameTool.DetalTime
    /// and capped at the remaining angle: with 90 requested and 30 left, the turn is 30 times
    /// DetalTime this frame. Nothing happens while the animation is paused.
    /// </summary>
    public void HalfRoteWithCenter(Vector3 target, float angle)
    {
        if (pauseAnimation)
            return;
        animation.Sample();
        Vector3 C = GameTool.PositionY0(playerCenter.position - transform.forward);
        Vector3 A = GameTool.PositionY0(target);
        Vector3 B = GameTool.PositionY0(playerCenter.position);
        Vector3 v1 = B - C;
        Vector3 v2 = A - B;
        if (v1 == Vector3.zero)
        {
            transform.LookAt(A);
        }
        else
        {
            bool isRight;
            if (Vector3.Dot(B - C, transform.forward) > 0)
            {
                isRight = (Vector3.Cross(v1, v2)).y > 0;
            }
            else
            {
                isRight = (Vector3.Cross(v1, v2)).y < 0;
            }
            float roteDegree = Vector3.Angle(v1, v2);
            angle = angle > roteDegree ? roteDegree : angle;
            if (!isRight)
            {
                angle = -angle;
            }
            transform.RotateAround(B, Vector3.up, angle * GameTool.DetalTime);
        }
        animation.Sample();
    }

    /// <summary>
    /// Multiplies the scale of every robot with a different tag by scaleTo, tweening over one
    /// second and rescaling particles. With resume set, only robots flagged by an earlier shrink
    /// are touched. A shrink skips robots already at scale 0.5 or below, while growth always
    /// applies. Example: 0.8 turns 1.0 into 0.8, and resuming with 1/0.8 = 1.25 brings it back to
    /// 1.0.
    /// </summary>
    private void ChangeOthersScale(float scaleTo, bool resume)
    {
        foreach (ActorController a in FightSceneManager.instance.actors)
        {
            if (!a.gameObject.tag.Equals(this.gameObject.tag))
            {
                if (resume && !a.scaleChanedBuff77)
                    continue;

                if (a.actor.scale > 0.5f || scaleTo >= 1f)
                {
                    a.actor.scale = scaleTo * a.actor.scale;
                    iTween.ScaleTo(a.gameObject, Vector3.one * a.actor.scale, 1f);
                    GameTool.RescaleParticleSystem(a.gameObject, scaleTo);
                    a.scaleChanedBuff77 = true;
                }
            }
        }
    }
    /// <summary>
    /// Per-frame driver. Effects apply within a frame in the order of the steps below.
    /// </summary>
    void Update()
    {
        DebugKey();
        if (actor == null)
            return;

        if (currentAnimation == null)
            return;

        // Non-looping clips move on through ChangeNext when they finish, even outside the fight,
        // so end-of-fight animations still chain.
        if (currentAnimation.wrapMode != WrapMode.Loop)
            if (currentAnimation.normalizedTime >= 1f)
            {
                ChangeNext();
            }


        if (!FightSceneManager.instance.IsFighting && !FightSceneManager.instance.IsFightState(CourseBase.FightState.OVER))
            return;

        // Death waits while any super is running, so a super sequence always finishes before the
        // death animation starts.
        if (actor.currentHp <= 0 && !GameState.isSupering && !doDie)
        {
            DoDie();
            return;
        }

        if (!doDie)
        {
            BuffUpdate();
            debuffManager.Update();

            //主角Buff检测
            if (actor.isPlayer && !GameState.isSupering
                && FightSceneManager.instance.fieldEffect != null)
            {
                FightSceneManager.instance.fieldEffect.EffectCheck(this);
            }

            // Both Move and XM walk toward moveToPosition.
            if (actor.IsState("Move") || actor.IsState("XM"))
            {
                DoMove();
            }

            // GunMove pushes the robot forward by gunSuperMove per DetalTime while it keeps
            // turning toward the nearest target.
            if (actor.GunMove)
            {
                FaceATarget();
                transform.Translate(Vector3.forward * GameResources.fightDataBase.gunSuperMove * GameTool.DetalTime);
            }

            // Knockback slides only during Hurt animations or endure. Otherwise any leftover slide
            // speed is dropped.
            if (actor.animationName.Contains("Hurt") || actor.IsEndure)
            {
                DoHurt();
            }
            else
            {
                hitSpeed = 0f;
            }

            InputUpdate();
            if (actor.CanAttack)
            {
                // An attack with faceTarget "true" snaps toward hitedActor every frame. One
                // starting with "half" turns gradually at the rate after the fifth character, so
                // "half_120" gives 120.
                if (actor.currentAttack != null && actor.currentAttack.faceTarget == "true")
                {
                    RoteWithCenter(GameTool.PositionY0(hitedActor.playerCenter.position));
                }
                if (actor.currentAttack != null && actor.currentAttack.faceTarget.StartsWith("half"))
                {
                    HalfRoteWithCenter(GameTool.PositionY0(hitedActor.playerCenter.position), GameTool.StrToFloat(actor.currentAttack.faceTarget.Substring(5)));
                }
            }
            if (hitedActor != null && halfRoteD > 0)
            {
                HalfRoteWithCenter(GameTool.PositionY0(hitedActor.playerCenter.position), halfRoteD);
            }

            XLUpdate();

            // Suction pull moves the robot toward the pulling robot's center in world space, at
            // suctionSpeed per DetalTime.
            if (beSuction)
            {
                Vector3 targetDirection = GameTool.PositionY0(suctionActor.playerCenter.position - playerCenter.position).normalized;
                transform.Translate(targetDirection * suctionSpeed * GameTool.DetalTime, Space.World);
            }
        }

        // Arena and block limits run even while the robot is dying, so a body knocked back during
        // death stays inside.
        RangeCheck();
        EggManager.instance.EggCheck(this);

        if (!doDie)
        {
            AttackCheck();
            // Only yaw is kept; any pitch or roll left by LookAt is removed.
            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
        }
        fightOperator.robotPositon = GameTool.PositionY0(playerCenter.position);

    }

    /// <summary>
    /// Charge state machine timed from xlStartTime. READY becomes PREPARE if charging is allowed;
    /// after GetXlTime(1) the prepare effect shows, and after GetXlTime(2) ActionDoXL makes the
    /// charge FULL with a fresh start time. Unless XULI_FOREVER is present, FULL lasts
    /// GetXlTime(3): past 70% the effect switches, and at the end the charge collapses into XQ.
    /// Example: GetXlTime(3)=5 switches at 3.5 seconds and collapses at 5.
    /// </summary>
    private void XLUpdate()
    {
        if (actor.xlState == Actor.XLState.READY)
        {
            ActionPrepareXL();
        }
        else if (actor.xlState == Actor.XLState.PREPARE)
        {
            if (Time.time - actor.xlStartTime > actor.GetXlTime(1) && !actor.showingXlPrepare)
            {
                ActionShowPrepareXL();
            }
            if (Time.time - actor.xlStartTime > actor.GetXlTime(2))
            {
                ActionDoXL();
            }
        }
        else if (actor.xlState == Actor.XLState.FULL && !actor.IsHasBuffer(Buffer.BufferType.XULI_FOREVER))
        {
            if (Time.time - actor.xlStartTime > actor.GetXlTime(3))
            {
                actor.xlState = Actor.XLState.NONE;
                ChangeState("XQ");
                EffectManager.instance.SetEffect("xulibengkui", playerCenter.position, Quaternion.identity, actor.scale, transform);
                CloseBufferEffect("power2");
                CloseBufferEffect("power3");
            }
            else if (Time.time - actor.xlStartTime > actor.GetXlTime(3) * 0.7f)
            {
                // This runs every frame in the last 30%. ShowBufferEffect returns at once for an
                // effect that is already shown, so the effect is not restarted.
                if (actor.isShielding)
                {
                    CloseBufferEffect("hudun");
                    ShowBufferEffect("hudun1");
                }
                else
                {
                    CloseBufferEffect("power2");
                    ShowBufferEffect("power3");
                }
            }
        }

        // FULL_XL_RECOVERY heals while the charge or shield is showing, once every buffer_79_count
        // seconds since "xlstart". lifeUpCount79 counts the heals and the charge methods reset it
        // to 0, so a count of 1 heals just after 0, 1, 2 seconds and so on.
        if (actor.showingXLFull || actor.showingXlPrepare || actor.isShielding)
        {
            if (actor.IsHasBuffer(Buffer.BufferType.FULL_XL_RECOVERY, actor.totalHp)
            && FightTimeManager.instance.GetTimePass("xlstart", this) > lifeUpCount79 * GameResources.fightDataBase.buffer_79_count)
            {
                actor.HpChange((int)actor.refBufferValues[0], playerCenter, 0);
                lifeUpCount79++;
            }
        }
    }

    /// <summary>
    /// Applies timed buff effects each frame. Nothing runs during Birth.
    /// </summary>
    private void BuffUpdate()
    {
        if (actor.IsState("Birth"))
            return;

        // Undoes the enemy shrink once buffer_77_time has passed since fightStart, unless a super
        // is running.
        if (actor.IsHasBuffer(Buffer.BufferType.SCALE_SMALL_TIME)
            && !GameState.isSupering
            && FightTimeManager.instance.GetTimePass("fightStart", actor) >= GameResources.fightDataBase.buffer_77_time
            && scaleChanged
            && !GameState.isSupering)
        {
            ChangeOthersScale(1f / actor.refBufferValues[0], true);
            scaleChanged = false;
        }

        // LIFE_RECOVERY heals every lifeRecoveryTime by restarting its own timer after each heal.
        if (actor.currentHp > 0
            && actor.IsHasBuffer(Buffer.BufferType.LIFE_RECOVERY, actor.totalHp)
            && FightTimeManager.instance.GetTimePass("life14Start", actor) >= GameResources.fightDataBase.lifeRecoveryTime)
        {
            actor.HpChange((int)actor.refBufferValues[0], playerCenter, 0);
            FightTimeManager.instance.SetStartTime("life14Start", true, actor);
        }

        // ENERGY_RECOVERY adds MP once per second while MP is below the total.
        if (actor.currentMp < actor.totalMp
            && actor.IsHasBuffer(Buffer.BufferType.ENERGY_RECOVERY, actor.totalMp)
            && FightTimeManager.instance.GetTimePass("energyUp", actor) >= 1f)
        {
            actor.MpChangeAdd((int)actor.refBufferValues[0]);
            FightTimeManager.instance.SetStartTime("energyUp", true, actor);
        }

        // LIFE_RECOVERY_N counts its heals from fightStart instead, with a 0.2-second lag. With
        // lifeRecoveryTime 5 it heals at 5.2, 10.2 and 15.2 seconds.
        if (actor.currentHp > 0
            && actor.IsHasBuffer(Buffer.BufferType.LIFE_RECOVERY_N, actor.totalHp)
            && FightTimeManager.instance.GetTimePass("fightStart", actor) - 0.2f >= lifeUpCount68 * GameResources.fightDataBase.lifeRecoveryTime)
        {
            actor.HpChange((int)actor.refBufferValues[0], playerCenter, 0);
            lifeUpCount68++;
        }

        // An attack whose id contains "life" heals totalHp times atkScale every pauseTime. The
        // count starts at 0, so the first heal is immediate; totalHp 1000 and atkScale 0.05 give
        // 50 each time.
        if (animLifeUp && FightTimeManager.instance.GetTimePass("animLifeUp", this) >= animLifeUpCount * actor.currentAttack.pauseTime)
        {
            int upValue = (int)(actor.totalHp * actor.currentAttack.atkScale);
            actor.HpChange(upValue, playerCenter, 0);
            animLifeUpCount++;
        }

    }

    /// <summary>
    /// Keeps the center inside a circle of radius BATTLEFIELD_RANGE around the origin. When the
    /// center leaves it, it is put where the segment from the last center to the current one meets
    /// the circle, or back at the last center if it did not move or no crossing is found. The root
    /// moves by the same flat offset, so the pose is unchanged. Skipped during supers.
    /// </summary>
    private void RangeCheck()
    {
        if (GameState.isSupering)
        {
            return;
        }

        animation.Sample();
        if (Vector3.Distance(GameTool.PositionY0(playerCenter.position), Vector3.zero) > GameState.BATTLEFIELD_RANGE)
        {
            Vector2 result0 = Vector2.zero;
            Vector2 result1 = Vector2.zero;
            Vector2 result;
            if (GetV2(playerCenter.position) == GetV2(lastCenter))
            {
                result = GetV2(lastCenter);
            }
            else if (GameTool.LineInterCircle(GetV2(playerCenter.position), GetV2(lastCenter), Vector2.zero, GameState.BATTLEFIELD_RANGE, ref result0, ref result1))
            {
                result = result0;
            }
            else
            {
                result = GetV2(lastCenter);
            }

            // Root minus center gives the root-to-center offset, which is added to the chosen
            // point on the circle.
            transform.position = GameTool.PositionY0(transform.position) - GameTool.PositionY0(playerCenter.position) + GameTool.PositionY0(new Vector3(result.x, 0, result.y));
            animation.Sample();
        }

        BlockCheck();
    }

    /// <summary>
    /// Pushes the center out of any block it overlaps, to exactly b.range + ActorRange from the
    /// block along the line from block to center. Example: range 2 and ActorRange 1, with the
    /// center 2.5 away, moves it out to 3. Ends by recording lastCenter for the next RangeCheck.
    /// </summary>
    private void BlockCheck()
    {
        Vector3 centerOffset = GameTool.PositionY0(playerCenter.position) - GameTool.PositionY0(transform.position);
        foreach (Block b in FightSceneManager.instance.blocks)
        {
            if (Vector3.Distance(GameTool.PositionY0(playerCenter.position), GameTool.PositionY0(b.position))
                < b.range + actor.ActorRange)
            {
                Vector3 moveDirection = GameTool.PositionY0(playerCenter.position - GameTool.PositionY0(b.position));
                Vector3.RotateTowards(moveDirection, moveDirection + GameTool.PositionY0(transform.forward), 10f, 50f);
                Vector3 direction = moveDirection.normalized;
                Vector3 target = GameTool.PositionY0(b.position) + direction * (b.range + actor.ActorRange);
                transform.position = target - centerOffset;
                animation.Sample();
            }
        }

        lastCenter = playerCenter.position;
    }

    public Vector2 GetV2(Vector3 v)
    {
        return new Vector2(v.x, v.z);
    }

    /// <summary>
    /// 走到某个坐标
    /// </summary>
    public bool ActionMoveTo(Vector3 position, bool isPlayer, bool first)
    {
        // Starts or redirects a walk. While fully charged it uses XM instead of Move so the charge
        // is kept. Returns false when a higher-priority state blocks the change.
        if (actor.xlState != Actor.XLState.FULL)
        {
            if (actor.HighPriority("Move") || actor.IsState("Move"))
            {
                ChangeState("Move");
                MakeMoveTarget(position, isPlayer, first);
                return true;
            }
            return false;
        }
        else
        {
            if (actor.HighPriority("XM") || actor.IsState("XM"))
            {
                ChangeState("XM");
                MakeMoveTarget(position, isPlayer, first);
                return true;
            }
            return false;
        }
    }

    public void ClearMoveTarget()
    {
        FightSceneManager.instance.cursor.SetActive(false);
    }

    /// <summary>
    /// Stores the flattened target. For the player it also shows the ground cursor there,
    /// restarting the cursor's particles only if it was hidden.
    /// </summary>
    private void MakeMoveTarget(Vector3 position, bool isPlayer, bool isFisrt)
    {
        moveToPosition = GameTool.PositionY0(position);
        if (isPlayer)
        {
            if (!FightSceneManager.instance.cursor.activeSelf)
            {
                foreach (ParticleSystem p in FightSceneManager.instance.cursor.GetComponentsInChildren<ParticleSystem>(true))
                {
                    p.Stop();
                    p.Play();
                }
            }
            FightSceneManager.instance.cursor.SetActive(true);
            FightSceneManager.instance.cursor.transform.position = moveToPosition;
        }
        waitAttacking = false; //向目标走动的过程中取消攻击打断
    }

    /// <summary>
    /// Walks toward moveToPosition at MoveSpeed, multiplied by hpCrazySpeed while "crazyhp" is
    /// open. When the remaining distance is no more than one step, the walk stops: Move becomes
    /// Stand and XM becomes XS. A pending attack is retried first, so the walk ends as soon as the
    /// target is in reach.
    /// </summary>
    private void DoMove()
    {
        if (actor.IsState("Stand"))
        {
            return;
        }
        if (moveToPosition.y == 10000f)
        {
            return;
        }

        if (debuffManager.IsFreeze)
            return;

        transform.LookAt(moveToPosition);
        if (waitAttacking)
        {
            ActionNormalAttack(attackNpc);
        }
        float speed;
        if (debuffManager.IsOpen("crazyhp"))
        {
            speed = actor.MoveSpeed * actor.robot.bossData.hpCrazySpeed * GameTool.DetalTime;
        }
        else
        {
            speed = actor.MoveSpeed * GameTool.DetalTime;
        }
        if (Vector3.Distance(transform.position, moveToPosition) > speed)
            transform.Translate(Vector3.forward * speed);
        else
        {
            if (actor.IsState("Move"))
                ChangeState("Stand");
            if (actor.IsState("XM"))
                ChangeState("XS");
        }
    }

    /// <summary>
    /// Knockback slide: moves hitSpeed times 30 times DetalTime along hitDirection, then lowers
    /// hitSpeed by hitResist times 30 times DetalTime. It stops once speed is no longer above
    /// resist. Example: speed 0.5 and resist 0.1 with DetalTime 0.02 move 0.3 and drop the speed to
    /// 0.44.
    /// </summary>
    private void DoHurt()
    {
        if (!pauseAnimation && hitSpeed > hitResist)
        {
            transform.Translate(hitDirection * hitSpeed * 30 * GameTool.DetalTime, Space.World);
            hitSpeed -= hitResist * 30 * GameTool.DetalTime;
        }
    }

    private void DoRebirth()
    {
        transform.position = Vector3.zero;
    }

    /// <summary>
    /// 站立
    /// </summary>
    public bool ActionStand()
    {
        ChangeState("Stand");
        return true;
    }
    /// <summary>
    /// 闪避
    /// </summary>
    public bool ActionDodgeTo(Vector2 p)
    {
        // p is a flat offset from the center that gives the dodge direction. A "humb" debuff takes
        // the dodge: it shows its effect and still reports success, so the queued input is used
        // up.
        if (actor.HighPriority("DodgeStart") && !actor.IsState("1_Attack"))
        {
            if (debuffManager.IsOpen("humb"))
            {
                debuffManager.AddArgs("humb", "show");
            }
            else
            {
                ChangeState("DodgeStart");
                RoteWithCenter(GameTool.PositionY0(playerCenter.position + new Vector3(p.x, 0, p.y)));
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Uses the same gate as dodging. The operator is cast to FightOperatorPlayer.
    /// </summary>
    public bool ActionChangePlayer(int index)
    {
        if (actor.HighPriority("DodgeStart") && !actor.IsState("1_Attack"))
        {
            (fightOperator as FightOperatorPlayer).ChangePlayer(index);
            return true;
        }
        return false;
    }
    /// <summary>
    /// 普通攻击
    /// </summary>
    public bool ActionNormalAttack(ActorController npcActor)
    {
        // Returns false and goes back to Stand if the target is gone or not fighting. attackState
        // wraps to 1 once it reaches NormalAttackTimes. If the target is in reach (flat distance
        // under AttackDistance plus the target's HitedRange), it plays attackState + "_Attack",
        // such as "2_Attack", and turns to the target. If not, it walks there and sets
        // waitAttacking only afterward, because both ActionMoveTo and ChangeState clear it.
        if (npcActor == null || npcActor.actor.actorState != ActorState.FIGHT)
        {
            waitAttacking = false;
            ClearMoveTarget();
            ChangeState("Stand");
            return false;
        }

        if (!actor.IsNormalAttacking)
        {
            if (actor.attackState >= actor.NormalAttackTimes)
            {
                actor.attackState = 1;
            }
            if (!actor.HighPriority(actor.attackState + "_Attack") && !actor.IsState("DodgeEND"))
                return false;

            attackNpc = npcActor;

            if (Vector3.Distance(GameTool.PositionY0(playerCenter.position), GameTool.PositionY0(npcActor.playerCenter.position))
            < actor.AttackDistance + npcActor.actor.HitedRange)
            {
                ChangeState(actor.attackState + "_Attack");
                waitAttacking = false;
                hitedActor = npcActor;
                RoteWithCenter(GameTool.PositionY0(npcActor.playerCenter.position));
                return true;
            }
            else
            {
                ClearMoveTarget();
                ActionMoveTo(GameTool.PositionY0(npcActor.playerCenter.position), false, true);
                waitAttacking = true;
            }

            return false;
        }

        return false;

    }
    /// <summary>
    /// 开始必杀技准备阶段
    /// </summary>
    public bool ActionStartSuper(string attackName)
    {
        // Requires that the fight is not over, HP is above 0, no other super is running and MP is
        // full. On success it spends all MP, plays the super, faces the nearest target and hands
        // the weapon type to skillManager.
        if(FightSceneManager.instance.IsFightState(CourseBase.FightState.OVER))
        {
            return false; 
        }
        if (actor.currentHp <= 0)
        {
            return false;
        }
        if (attackName == null || GameState.isSupering)
            return false;

        if (actor.currentMp< actor.totalMp)
            return false;

        //播放动画
        if (actor.HighPriority(attackName))
        {
            actor.MpChange(0);
            actor.playerSuperCount = 0;
            ChangeState(attackName);
            FaceATarget();
            FightSceneManager.instance.ui.teachUI.bsTeacherEnd();
            FightSceneManager.instance.ui.warUI.enemyUI.ShowPv2Message(false);

            if (FightTeach.instance.IsState("dosuper"))
                FightTeach.instance.NextStep();

            if (actor.weaponType == "Gun")
            {
                FightSceneManager.instance.ui.FlyOut();

            }

            skillManager.SetSuper(actor.weaponType, this);
            if (actor.isPlayer)
            {
                Player.Instance.achieveGame.addKillHitRobotNum();

                Player.Instance.jobManage.addHitBSEnemyNum();
            }

            AudioManager.PlaySoundOnce("Sound18_dazhaofadong");
            FightSceneManager.instance.ui.teachUI.closeBsWordUI();
            return true;

        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Always reports success; SlipAdd on the skill manager does the work.
    /// </summary>
    public bool ActionDoFlipSkill()
    {
        skillManager.SlipAdd();
        return true;
    }

    /// <summary>
    /// 蓄力攻击判定
    /// </summary>
    public void ActionDoXL()
    {
        // Reached from XLUpdate when the prepare time ends. Only Stand or Move change to the
        // charged XS or XM; in any other state the charge stays in PREPARE.
        if (actor.IsState("Stand"))
        {
            ChangeState("XS");
            DoXlFull();
        }
        if (actor.IsState("Move"))
        {
            ChangeState("XM");
            DoXlFull();
        }
    }

    /// <summary>
    /// Replaces the prepare effects with the full-charge ones. Shields show "hudun" and restart the
    /// heal timer; other robots show "power2" with sound. The charge ends in FULL with a new start
    /// time for the GetXlTime(3) limit.
    /// </summary>
    private void DoXlFull()
    {
        ActionCloseXlPrepare();
        actor.showingXLFull = true;
        if (actor.IsShield)
        {
            actor.isShielding = true;
            ShowBufferEffect("hudun");
            FightTimeManager.instance.SetStartTime("xlstart", true, this);
            lifeUpCount79 = 0;
        }
        else
        {
            ShowBufferEffect("power2");
            EffectManager.instance.SetGroundEffect("powerShan", playerCenter, actor.scale);
            AudioManager.PlaySoundOnce("Sound103_nengliangman");
            AudioManager.PlaySoundLoop("Sound20_xulichenggong", gameObject.name, "a");
        }
        actor.xlState = Actor.XLState.FULL;
        actor.xlStartTime = Time.time;
    }

    /// <summary>
    /// XLUpdate picks up READY on the next frame and calls ActionPrepareXL.
    /// </summary>
    public void ActionReadyXL()
    {
        actor.xlState = Actor.XLState.READY;
        actor.showingXlPrepare = false;
    }

    /// <summary>
    /// Releasing a full charge fires the charged attack XA, while any other stage is cancelled.
    /// Either way the charge ends in NONE.
    /// </summary>
    public void ActionReleaseXL()
    {
        if (actor.xlState == Actor.XLState.FULL)
        {
            if (FightTeach.instance.IsState("xuli") && !(FightSceneManager.instance.fightCourse is CourseFirstTeach))
            {
                FightSceneManager.instance.ui.teachUI.xuliTeacherEnd();
            }
            ActionDoXLAttack();
        }
        ActionCloseXLFull();
        ActionCloseXlPrepare();
        actor.xlState = Actor.XLState.NONE;
    }

    public void ActionPrepareXL()
    {
        if (actor.IsCanXuLi)
        {
            actor.xlState = Actor.XLState.PREPARE;
            actor.xlStartTime = Time.time;
        }
    }

    /// <summary>
    /// Guarded by showingXlPrepare, so the effects and the looping sound start only once. If
    /// charging is no longer allowed, it cancels instead. The "xlstart" timer and the heal counter
    /// restart on every call.
    /// </summary>
    public void ActionShowPrepareXL()
    {
        if (!actor.showingXlPrepare)
        {
            if (!actor.IsCanXuLi)
            {
                ActionCloseXlPrepare();
                return;
            }
            actor.showingXlPrepare = true;
            if (actor.IsShield)
            {
                actor.isShielding = true;
                ShowBufferEffect("hudun");
            }
            else
            {
                AudioManager.PlaySoundLoop("Sound19_xulichixu", gameObject.name, "a");
                ShowBufferEffect("power");
            }
        }
        FightTimeManager.instance.SetStartTime("xlstart", true, this);
        lifeUpCount79 = 0;
    }

    /// <summary>
    /// Fires the charged attack only if XA has priority; a shielding robot keeps its facing.
    /// </summary>
    public void ActionDoXLAttack()
    {
        if (actor.HighPriority("XA"))
        {
            ChangeState("XA");
            ActionCloseXLFull();
            if (!actor.IsShield)
            {
                FaceATarget();
            }
        }
    }

    /// <summary>
    /// Both close methods do nothing when their flag is already clear, which lets ChangeState,
    /// DoFreeze and ActionReleaseXL call them on every pass.
    /// </summary>
    public void ActionCloseXlPrepare()
    {
        if (actor.showingXlPrepare)
        {
            actor.xlState = Actor.XLState.NONE;
            actor.showingXlPrepare = false;
            if (actor.IsShield)
            {
                actor.isShielding = false;
                CloseBufferEffect("hudun");
                CloseBufferEffect("hudun1");
            }
            else
            {
                CloseBufferEffect("power");
                AudioManager.StopSound("Sound19_xulichixu", gameObject.name, "a");
            }
            CloseBufferEffect("power3");
        }
    }

    public void ActionCloseXLFull()
    {
        if (actor.showingXLFull)
        {
            actor.xlState = Actor.XLState.NONE;
            actor.showingXLFull = false;
            if (actor.IsShield)
            {
                actor.isShielding = false;
                CloseBufferEffect("hudun");
                CloseBufferEffect("hudun1");
            }
            else
            {
                CloseBufferEffect("power2");
                AudioManager.StopSound("Sound20_xulichenggong", gameObject.name, "a");
            }
            CloseBufferEffect("power3");
        }
    }

    /// <summary>
    /// Plays a boss attack state if it has priority and turns toward the nearest target.
    /// </summary>
    public void ActionBossAttack(string state)
    {
        if (actor.HighPriority(state))
        {
            ChangeState(state);
            FaceATarget();
        }
    }

    /// <summary>
    /// Chooses a target and turns toward it. If there is no target, the robot keeps its facing.
    /// </summary>
    private void FaceATarget()
    {

        ChooseATarget();
        if (hitedActor != null)
            RoteWithCenter(GameTool.PositionY0(hitedActor.playerCenter.position));
    }

    /// <summary>
    /// Keeps the robot being attacked on purpose if it is still fighting. Otherwise it picks the
    /// nearest active, fighting robot with a different tag; an existing hitedActor stays unless a
    /// nearer one is found.
    /// </summary>
    public void ChooseATarget()
    {
        if (attackNpc != null && attackNpc.actor.IsFight)
        {
            hitedActor = attackNpc;
            return;
        }
        foreach (ActorController a in FightSceneManager.instance.actors)
        {
            if (a.actor.actorState != ActorState.FIGHT)
                continue;
            if (a.gameObject.activeSelf)
                if (!a.gameObject.tag.Equals(this.gameObject.tag))
                {
                    if (hitedActor == null)
                    {
                        hitedActor = a;
                    }
                    else if (Vector3.Distance(playerCenter.position, hitedActor.playerCenter.position) > Vector3.Distance(playerCenter.position, a.playerCenter.position))
                    {
                        hitedActor = a;
                    }
                }
        }
    }

    /// <summary>
    /// Applies one hit to this robot. In a CourseFirstTeach fight it also advances teaching steps,
    /// and a hit always ends freeze. If this robot is in a counter window and the attack allows
    /// counters, the hit is turned back and no damage is taken. Otherwise the robot's own super
    /// ends, knockback and the hit state are set, a scene "hitfly" roll is made, the attacker's
    /// combo counts up, and, unless the robot is shielding, damage, MP, buff reactions and debuffs
    /// are applied.
    /// </summary>
    private void BeHited(HitMessage message, ActorController attacker, Vector3 backDirection, float pauseTime, AttackData attackData)
    {
        if (FightSceneManager.instance.fightCourse is CourseFirstTeach)
        {
            if (!actor.isPlayer)
            {
                if (FightTeach.instance.IsState("xuli") && attacker.actor.IsState("XA"))
                {
                    FightSceneManager.instance.ui.teachUI.xuliTeacherEnd();
                }
                else if (FightTeach.instance.IsState("goAttack1"))
                {
                    ChangeState("PVE_1");
                    FightTeach.instance.NextStep();
                }
            }
        }
        debuffManager.AddArgs("freeze", "close");
        if (message.hitSound != null)
        {
            if (actor.isShielding)
            {
                AudioManager.PlaySoundOnce("Sound22_fangyuaida");
            }
            else
            {
                AudioManager.PlaySoundOnce(message.hitSound);
            }
        }

        // Counter reply by attack id. A bullet is fired back from just in front of the hit point,
        // in the reverse of backDirection. A missile is sent back at the attacker, and "random"
        // only shows the effect. Any other id starts a shield super against the attacker, sets the
        // global and local super flags and resumes the attacker's paused animation.
        if (actor.counter_attack
        && !attackData.nocounter)
        {
            if (attackData.id.Contains("bullet"))
            {
                Debug.Log("counter attack bullet");
                bullet.actor = attacker;
                bullet.attackData = attackData.id;
                bullet.counter_back = true;
                Quaternion ss = new Quaternion();
                ss.SetLookRotation(-backDirection);
                // Fields set on the prefab before Instantiate are copied into the clone, so each
                // shot carries its own owner and data.
                Instantiate(bullet, message.hitPosition - backDirection * 0.8f, ss);
                EffectManager.instance.SetHitEffect(message.hitEffect, message.hitPosition, true, pauseTime);
            }
            else if (attackData.id.Contains("missile"))
            {
                ChangeState(actor.currentAttack.changeState + "Gun");

                missile.actor = attacker;
                missile.attackData = attackData.id;
                missile.hitedPosition = attacker.playerCenter.position;
                missile.counter_back = true;
                missile.down = false;
                Instantiate(missile, message.hitPosition, transform.rotation);
            }
            else if (attackData.id.Contains("random"))
            {
                EffectManager.instance.SetHitEffect(message.hitEffect, message.hitPosition, true, pauseTime);
            }
            else
            {
                FightSceneManager.instance.ui.FlyOut();
                ChangeState(actor.lastAttack.changeState);
                attacker.ChangeState(actor.lastAttack.hitType);
                hitedActor = attacker;
                skillManager.SetSuper("Shield", this);
                skillManager.SetHitedActor(hitedActor);
                hitedActor.attackerSkillManager = skillManager;
                hitedActor.ResumeCurrentAnimation();
                actor.isSupering = true;
                GameState.isSupering = true;
            }
            return;
        }

        if (actor.isSupering)
        {
            actor.isSupering = false;
            GameState.isSupering = false;
            actor.currentInputState = GameState.InputState.NORMAL;
        }

        EffectManager.instance.SetHitEffect(message.hitEffect, message.hitPosition, true, pauseTime);
        hitSpeed = message.hitSpeed;
        hitResist = message.hitResist;
        hitDirection = backDirection;
        // Knockback speed and resist scale with the attacker's size, so an attacker at scale 1.5
        // pushes 1.5 times as hard.
        hitSpeed *= attacker.actor.scale;
        hitResist *= attacker.actor.scale;

        // && binds tighter than ||. The hit state plays if the robot is neither shielding nor
        // enduring, and always when the attack breaks endure.
        if (!actor.isShielding && !actor.IsEndure || attackData.breakEndure)
        {
            ChangeState(message.hitType);
            RoteWithCenter(GameTool.PositionY0(playerCenter.position - backDirection));
        }

        if (!attackData.breakEndure && !actor.isShielding)
        {
            float flyRate = 0f;
            if (FightSceneManager.instance.fightEffects.ContainsKey("hitfly"))
            {
                flyRate = FightSceneManager.instance.fightEffects["hitfly"];
            }
            // The scene "hitfly" value is a probability: 0.25 turns about one in four such hits
            // into Flying.
            if (UnityEngine.Random.Range(0f, 1f) < flyRate)
            {
                ChangeState("Flying");
                RoteWithCenter(GameTool.PositionY0(playerCenter.position - backDirection));
            }
        }

        attacker.DoCombo();
        if (!actor.isShielding)
        {
            bool crit = false;
            int dam = Damage(message.atk, message.atkScale, ref crit, attacker.actor, attackData);
            actor.currentDamageType = message.hitEffect;
            actor.HpChange(-dam, playerCenter, crit ? 1 : 0);

            // MP from damage is dam times 1000 divided by totalHp in integer math, so 50 damage
            // against 2000 total gives 25. It goes to the attacker if it has STEAL_ENERGY and is
            // not in its own super, and otherwise to the victim.
            if (attacker.actor.IsHasBuffer(Buffer.BufferType.STEAL_ENERGY) && !attacker.actor.isSupering)
            {
                attacker.actor.MpChangeAdd( dam * 1000 / actor.totalHp);
            }
            else
            {
                actor.MpChangeAdd(dam * 1000 / actor.totalHp);
            }


            if (actor.IsHasBuffer(Buffer.BufferType.RESIST_ATK, dam))
            {
                attacker.actor.HpChange((int)-actor.refBufferValues[0], attacker.playerCenter, 0);
            }

            if (attacker.actor.IsHasBuffer(Buffer.BufferType.LIFE_SUCK, dam))
            {
                attacker.actor.HpChange((int)(attacker.actor.refBufferValues[0]), attacker.playerCenter , 0);
            }

            float debuffUp = 0f;
            if (attacker.actor.IsHasBuffer(Buffer.BufferType.DEBUFFER_DMG_UP))
            {
                debuffUp = attacker.actor.refBufferValues[0];
            }

            // Debuff-on-hit buffs apply only to non-super attacks, each using the buff value as
            // its amount. debuffUp is passed to each buff test.
            if (!attackData.superAttack)
            {
                if (attacker.actor.IsHasBuffer(Buffer.BufferType.FAINT, debuffUp))
                {
                    debuffManager.AddArgs("faint", "add", attacker, (int)attacker.actor.refBufferValues[0]);
                }
                if (attacker.actor.IsHasBuffer(Buffer.BufferType.POSION, debuffUp))
                {
                    debuffManager.AddArgs("poison", "add", attacker, (int)attacker.actor.refBufferValues[0]);
                }
                if (attacker.actor.IsHasBuffer(Buffer.BufferType.WEAK, debuffUp))
                {
                    debuffManager.AddArgs("weak", 0, attacker, (int)attacker.actor.refBufferValues[0]);
                }
                if (attacker.actor.IsHasBuffer(Buffer.BufferType.SLOW, debuffUp))
                {
                    debuffManager.AddArgs("slow", 0, attacker, (int)attacker.actor.refBufferValues[0]);
                }
            }
            // FIRST_BLOOD is removed on its first hit, so it applies only once.
            if (attacker.actor.IsHasBuffer(Buffer.BufferType.FIRST_BLOOD))
            {
                attacker.actor.RemoveBuffer(Buffer.BufferType.FIRST_BLOOD);
                debuffManager.AddArgs("firstfaint", "open", attacker);
            }

            // DoDie reads these two flags to count super kills and charged kills.
            actor.hitedAttackSuper = attackData.superAttack;
            actor.hitedAttackXl = attacker.actor.XlAttack(attackData);
        }
    }

    /// <summary>
    /// Computes damage with this robot as the victim. The base is (atk - def) times atkScale after
    /// the weak adjustments; for example atk 120, def 40 and scale 1.5 give 120. Crit chance is
    /// Crit out of 1000: CIRT_UP raises it, it is capped at 1000, OPP_NO_CRIT lowers it, and it is
    /// floored at 0. Many buffs then adjust dam, and d keeps the post-crit value for buffs that
    /// scale from it. The result gets 0 to 4 random extra when above 10, is capped at current HP
    /// and is at least 1.
    /// </summary>
    private int Damage(int atkBase, float atkScale, ref bool crit, Actor atkActor, AttackData attackData)
    {
        int atk = atkBase;
        int def = actor.Def;
        if (atkActor.actorController.debuffManager.IsWeak)
        {
            atk = Mathf.RoundToInt(atk * GameResources.fightDataBase.weakAtkScale);
        }
        if (debuffManager.IsWeak)
        {
            def = Mathf.RoundToInt(def * GameResources.fightDataBase.weakDefScale);
        }

        // Base damage can be negative here; only the final clamp raises it to 1.
        int dam = (int)Mathf.Round((atk - def) * atkScale);
        if (TestDataRbx.instance.testBuff)
        {
            dam = (int)Mathf.Round(100f * atkScale);
        }

        // rand runs from 0 to 999, so a cir of 250 crits about a quarter of the time and 1000
        // always crits.
        int rand = UnityEngine.Random.Range(0, 1000);
        int cir = atkActor.Crit;

        //暴击buff
        if (atkActor.IsHasBuffer(Buffer.BufferType.CIRT_UP))
        {
            cir += (int)Mathf.Round(atkActor.refBufferValues[0]);
        }
        if(cir >1000)
        {
            cir = 1000;
        }
        //击退暴击buff
        if (actor.IsHasBuffer(Buffer.BufferType.OPP_NO_CRIT))
        {
            cir -= (int)Mathf.Round(actor.refBufferValues[0] * 10);
        }
        if (cir < 0)
        {
            cir = 0;
        }

        // && binds tighter than ||. LIFE_LESS_CIRIT forces a crit when the victim's HP is below
        // totalHp times the buff value; with 0.3 and a total of 2000, that means under 600.
        if (rand < cir || atkActor.IsHasBuffer(Buffer.BufferType.LIFE_LESS_CIRIT) && actor.totalHp * atkActor.refBufferValues[0] > actor.currentHp)
        {
            crit = true;
        }
        if (actor.IsHasBuffer(Buffer.BufferType.ONLY_FAINT_CRIT) && debuffManager.IsFaint)
        {
            crit = true;
        }
        if (atkActor.IsHasBuffer(Buffer.BufferType.FULL_LIFE_CRIT) && atkActor.currentHp == atkActor.totalHp)
        {
            crit = true;
        }
        if (debuffManager.IsWeak)
        {
            crit = true;
        }
        if (crit)
        {
            dam = (int)Mathf.Round(dam * GameResources.fightDataBase.critScale);
        }
        // Each test below reads refBufferValues[0] right after IsHasBuffer, so the value used is
        // whatever the array holds after that call.
        int d = dam;

        if (atkActor.IsHasBuffer(Buffer.BufferType.SUPER_ATK_UP, d, dam))
        {
            if (atkActor.IsState("XA") || attackData.superAttack)
            {
                dam = (int)Mathf.Round(atkActor.refBufferValues[0]);
            }
        }

        if (atkActor.IsHasBuffer(Buffer.BufferType.START_ATK_UP, d, dam) && FightTimeManager.instance.GetTimePass("fightStart", atkActor) < GameResources.fightDataBase.buffer_55_time)
        {
            dam = (int)Mathf.Round(atkActor.refBufferValues[0]);
        }

        if (actor.IsHasBuffer(Buffer.BufferType.START_DEF_UP, -d, dam) && FightTimeManager.instance.GetTimePass("fightStart", actor) < 30f)
        {
            dam = (int)Mathf.Round(actor.refBufferValues[0]);
        }

        if (crit && atkActor.IsHasBuffer(Buffer.BufferType.CIRT_DMG_UP, d, dam))
        {
            dam = (int)Mathf.Round(atkActor.refBufferValues[0]);
        }
        if (crit && atkActor.IsHasBuffer(Buffer.BufferType.CIRT_MP_UP, atkActor.currentMp,atkActor.totalMp))
        {
            atkActor.MpChange((int)Mathf.Round(atkActor.refBufferValues[0]));
        }

        if (atkActor.IsState("XA") &&atkActor.IsHasBuffer(Buffer.BufferType.XULI_DMG_UP, d, dam))
        {
            dam = (int)Mathf.Round(atkActor.refBufferValues[0]);
        }

        if (atkActor.attackState == atkActor.NormalAttackTimes && atkActor.IsHasBuffer(Buffer.BufferType.LAST_ATK_DMG_UP, d, dam))
        {
            dam = (int)Mathf.Round(atkActor.refBufferValues[0]);
        }

        if (attackData.superAttack && atkActor.IsHasBuffer(Buffer.BufferType.SUPER_DMG_UP, d, dam))
        {
            dam = (int)Mathf.Round(atkActor.refBufferValues[0]);
        }

        if (atkActor.IsHasBuffer(Buffer.BufferType.WEAPON_DMG_UP, d, dam))
        {
            dam = (int)Mathf.Round(atkActor.refBufferValues[0]);
        }
        if (atkActor.IsHasBuffer(Buffer.BufferType.HEAVY_UP, d, dam) && atkActor.weaponType.ToUpper() == "HEAVY")
        {
            dam = (int)Mathf.Round(atkActor.refBufferValues[0]);
        }

        if (atkActor.IsHasBuffer(Buffer.BufferType.DOUBLE_UP, d, dam) && atkActor.weaponType.ToUpper() == "DOUBLE")
        {
            dam = (int)Mathf.Round(atkActor.refBufferValues[0]);
        }

        if (atkActor.IsHasBuffer(Buffer.BufferType.SPEAR_UP, d, dam) && atkActor.weaponType.ToUpper() == "SPEAR")
        {
            dam = (int)Mathf.Round(atkActor.refBufferValues[0]);
        }

        if (atkActor.IsHasBuffer(Buffer.BufferType.GUN_UP, d, dam) && atkActor.weaponType.ToUpper() == "GUN")
        {
            dam = (int)Mathf.Round(atkActor.refBufferValues[0]);
        }

        if (atkActor.IsHasBuffer(Buffer.BufferType.SHIELD_DMG_UP, d, dam) && actor.weaponType.ToUpper() == "SHIELD")
        {
            dam = (int)Mathf.Round(atkActor.refBufferValues[0]);
        }

        if (atkActor.IsHasBuffer(Buffer.BufferType.HEAVY_DMG_UP, d, dam) && actor.weaponType.ToUpper() == "HEAVY")
        {
            dam = (int)Mathf.Round(atkActor.refBufferValues[0]);
        }

        if (atkActor.IsHasBuffer(Buffer.BufferType.DOUBLE_DMG_UP, d, dam) && actor.weaponType.ToUpper() == "DOUBLE")
        {
            dam = (int)Mathf.Round(atkActor.refBufferValues[0]);
        }

        if (atkActor.IsHasBuffer(Buffer.BufferType.SPEAR_DMG_UP, d, dam) && actor.weaponType.ToUpper() == "SPEAR")
        {
            dam = (int)Mathf.Round(atkActor.refBufferValues[0]);
        }
        if (atkActor.IsHasBuffer(Buffer.BufferType.GUN_DMG_UP, d, dam) && actor.weaponType.ToUpper() == "GUN")
        {
            dam = (int)Mathf.Round(atkActor.refBufferValues[0]);
        }
        if (atkActor.IsHasBuffer(Buffer.BufferType.DEBUFF_OPP_DMG_UP, d, dam) && debuffManager.IsDebuffing)
        {
            dam = (int)Mathf.Round(atkActor.refBufferValues[0]);
        }
        if (atkActor.IsHasBuffer(Buffer.BufferType.DODGE_ATK_UP, d, dam) && FightTimeManager.instance.GetTimePass("startDodge", atkActor) < 3)
        {
            dam = (int)Mathf.Round(atkActor.refBufferValues[0]);
        }
        if (actor.IsHasBuffer(Buffer.BufferType.DODGE_DEF_UP, -d, d) && FightTimeManager.instance.GetTimePass("startDodge", actor) < 3)
        {
            dam = (int)Mathf.Round(actor.refBufferValues[0]);
        }

        if (atkActor.IsHasBuffer(Buffer.BufferType.CRAZY_UP, d, dam) && debuffManager.IsCrazy)
        {
            dam = (int)Mathf.Round(atkActor.refBufferValues[0]);
        }

        // Compares robot Fraction. A higher attacker adds d times the buff value, a lower one
        // subtracts it, and equal values change nothing.
        if (atkActor.IsHasBuffer(Buffer.BufferType.HI_PARTS_HI_ATK))
        {
            if (atkActor.robot.Fraction > actor.robot.Fraction)
            {
                dam += (int)Mathf.Round(d * atkActor.refBufferValues[0]);
            }
            else if (atkActor.robot.Fraction < actor.robot.Fraction)
            {
                dam -= (int)Mathf.Round(d * atkActor.refBufferValues[0]);
            }
        }
        if (actor.IsHasBuffer(Buffer.BufferType.LOW_DEF_HIGH_ATK, d))
        {
            dam += (int)Mathf.Round(actor.refBufferValues[0]);
        }
        if (atkActor.IsHasBuffer(Buffer.BufferType.LOW_DEF_HIGH_ATK, d))
        {
            dam += (int)Mathf.Round(atkActor.refBufferValues[0]);
        }

        // The _DOWN buffs and the multipliers after them scale dam; 0.8 cuts 100 to 80.
        if (actor.IsHasBuffer(Buffer.BufferType.HEAVY_DOWN) && atkActor.weaponType.ToUpper() == "HEAVY")
        {
            dam = (int)Mathf.Round(dam * actor.refBufferValues[0]);
        }

        if (actor.IsHasBuffer(Buffer.BufferType.DOUBLE_DOWN) && atkActor.weaponType.ToUpper() == "DOUBLE")
        {
            dam = (int)Mathf.Round(dam * actor.refBufferValues[0]);
        }

        if (actor.IsHasBuffer(Buffer.BufferType.SPEAR_DOWN) && atkActor.weaponType.ToUpper() == "SPEAR")
        {
            dam = (int)Mathf.Round(dam * actor.refBufferValues[0]);
        }

        if (actor.IsHasBuffer(Buffer.BufferType.GUN_DOWN) && atkActor.weaponType.ToUpper() == "GUN")
        {
            dam = (int)Mathf.Round(dam * actor.refBufferValues[0]);
        }
        if (actor.IsHasBuffer(Buffer.BufferType.SHIELD_DOWN) && atkActor.weaponType.ToUpper() == "SHIELD")
        {
            dam = (int)Mathf.Round(dam * actor.refBufferValues[0]);
        }

        // Scales with the attacker operator's DeadCount: a value of 0.1 with two dead adds 0.2
        // times d.
        if (atkActor.IsHasBuffer(Buffer.BufferType.DEAD_NEXT_UP))
        {
            int index = atkActor.actorController.fightOperator.DeadCount;
            Debug.LogError("atk actor index:" + index);
            dam += (int)Mathf.Round(d * atkActor.refBufferValues[0] * index);
        }

        // A scene effect named after the attacker's weapon type in lower case multiplies the
        // damage, truncating the result.
        if (FightSceneManager.instance.fightEffects.ContainsKey(atkActor.weaponType.ToLower()))
        {
            dam = (int)(dam * FightSceneManager.instance.fightEffects[atkActor.weaponType.ToLower()]);
        }

        if (atkActor.actorController.debuffManager.IsOpen("crazyplayer"))
        {
            dam = (int)(Mathf.Round(dam * GameResources.fightDataBase.playerCrazyAtkScale));
        }

        if (debuffManager.IsOpen("crazyplayer"))
        {
            dam = (int)(Mathf.Round(dam * GameResources.fightDataBase.playerCrazyDefScale));
        }


        if (actor.IsHasBuffer(Buffer.BufferType.SHIELD_UP, d, dam) && actor.weaponType.ToUpper() == "SHIELD")
        {
            dam = (int)Mathf.Round(dam * actor.refBufferValues[0]);
        }
        if (actor.IsHasBuffer(Buffer.BufferType.DAMAGE_DOWN))
        {
            dam = (int)Mathf.Round(dam * actor.refBufferValues[0]);
        }
        if (actor.IsHasBuffer(Buffer.BufferType.SHIELD_BUFF))
        {
            dam = (int)Mathf.Round(dam * actor.refBufferValues[0]);
        }

        if (actor.IsHasBuffer(Buffer.BufferType.SHIELD_BUFF_SUPER)&&attackData.superAttack)
        {
            dam = (int)Mathf.Round(dam * actor.refBufferValues[0]);
        }

        // Test mode skips the random extra.
        if (!TestDataRbx.instance.testBuff && dam > 10)
        {
            dam += UnityEngine.Random.Range(0, 5);
        }
        if (dam > actor.currentHp)
        {
            dam = actor.currentHp;
        }
        if (dam <= 0)
        {
            dam = 1;
        }

        // tag here is this robot's, so hit data is recorded only for victims tagged "NPC".
        if (tag == "NPC") FightSceneManager.instance.AddHitData(dam, atkActor, actor);

        return dam;
    }

    /// <summary>
    /// The first call builds bufferEffects and rescales each effect's particles to the robot's
    /// scale; unless LD is set, each effect is turned on briefly before that. Later calls only hide
    /// every effect. Effect names must be unique, because Dictionary.Add throws on repeats.
    /// </summary>
    public void InitBufferEffect()
    {
        gameObject.SetActive(true);
        if (bufferEffects == null)
        {
            bufferEffects = new Dictionary<string, GameObject>();
            foreach (GameObject effect in effectDatas)
            {
                bufferEffects.Add(effect.name, effect);
                if (!GameSetting.LD)
                {
                    effect.SetActive(true);
                }
                GameTool.RescaleParticleSystem(effect, actor.scale);
                effect.SetActive(false);
            }
        }
        else
        {
            foreach (GameObject effect in bufferEffects.Values)
            {
                effect.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Central state change. It ignores null, freeze unless the robot is dying, and anim when the
    /// actor is already in it and NextAnim equals animationName. Otherwise it clears a pending
    /// attack walk, stops the old state's sounds, tells the actor, restarts the clip at AnimSpeed
    /// and stops trails. Dodge speed overrides apply in order, so sand slow beats slow, which beats
    /// DODGE_QUICK. DodgeEND grants its bonuses and starts the "startDodge" timer that Damage
    /// checks for 3 seconds. Charge effects, animation-event effects and the attack window are
    /// closed, so any state change ends the current attack.
    /// </summary>
    public void ChangeState(string anim)
    {
        if (anim == null)
            return;

        if (debuffManager.IsFreeze && !doDie)
            return;

        if (actor.IsState(anim) && actor.NextAnim == actor.animationName)
            return;

        waitAttacking = false;
        AudioManager.StopSoundHandle(name, actor.animationName);
        actor.ChangeState(anim);
        animation.Stop();
        animation.Play(actor.GetAnimation(anim));
        currentAnimation = animation[actor.GetAnimation(anim)];
        currentAnimation.speed = actor.AnimSpeed;
        StopTrails();

        if (actor.IsState("DodgeStart") || actor.IsState("DodgeEND"))
        {
            if (actor.IsHasBuffer(Buffer.BufferType.DODGE_QUICK, currentAnimation.speed))
            {
                currentAnimation.speed = actor.refBufferValues[0];
            }
            if (debuffManager.IsSlow)
            {
                currentAnimation.speed = GameResources.fightDataBase.slowDodgeSpeed;
            }
            if (debuffManager.IsSandSlow)
            {
                currentAnimation.speed = GameResources.fightDataBase.slowDodgeSpeedSand;
            }
        }

        if (actor.IsState("DodgeEND"))
        {
            if (actor.IsHasBuffer(Buffer.BufferType.DODGE_HP_UP, actor.currentHp, actor.totalHp))
            {
                actor.HpChange((int)actor.refBufferValues[0], playerCenter, 0);
            }
            if (actor.IsHasBuffer(Buffer.BufferType.DODGE_MP_UP, actor.currentMp, actor.totalMp))
            {
                actor.MpChange((int)actor.refBufferValues[0]);
            }
            FightTimeManager.instance.SetStartTime("startDodge", true, actor);
        }

        if (actor.GetSync())
        {
            SynchPosition();
        }

        if (actor.isPlayer && anim != "Move" && anim != "XM")
        {
            ClearMoveTarget();
        }

        // Leaving attack and END clips resets the combo to its first step.
        if (!actor.animationName.Contains("Attack") && !actor.animationName.Contains("END"))
        {
            actor.attackState = 1;
        }

        // A full charge survives only in XS and XM, and a preparing charge only while charging is
        // allowed. With no charge, both closes run.
        if (actor.xlState == Actor.XLState.FULL)
        {
            if (!actor.IsState("XS") && !actor.IsState("XM"))
            {
                ActionCloseXLFull();
            }
        }
        else if (actor.xlState == Actor.XLState.PREPARE)
        {
            if (!actor.IsCanXuLi)
            {
                ActionCloseXlPrepare();
            }
        }
        else
        {
            ActionCloseXLFull();
            ActionCloseXlPrepare();
        }

        foreach (string effect in animEffect)
        {
            CloseBufferEffect(effect);
        }
        animEffect.Clear();
        AnimEventStopAttack();
        halfRoteD = 0f;
        currentAnim = anim;
    }

    /// <summary>
    /// Called by Update when a non-looping clip ends. During a normal-attack chain, a pending
    /// non-attack input cuts in at once. Otherwise attackState goes up: if the last attack landed
    /// the next attack plays, and if not the END clip of the finished step plays, so step 2 with no
    /// hit plays "2END". attackAdded is cleared in every case.
    /// </summary>
    private void ChangeNext()
    {
        if (debuffManager.IsFreeze)
            return;

        if (actor.IsNormalAttacking)
        {
            if (cacheType != INPUT_TYPE.Null && cacheType != INPUT_TYPE.NormalAttack)
            {
                ChangeState(actor.NextAnim);
                InputUpdate();
            }
            else
            {
                actor.attackState++;
                if (attackAdded)
                {
                    ChangeState(actor.attackState + "_Attack");
                }
                else
                {
                    ChangeState((actor.attackState - 1) + "END");
                }
            }
        }
        else
        {
            ChangeState(actor.NextAnim);
        }
        attackAdded = false;
    }

    /// <summary>
    /// Samples the pose, then sets the root's flat position from the pre-sample center plus the
    /// center-minus-root offset measured afterward, with y set to 0. Ends with RangeCheck.
    /// </summary>
    private void SynchPosition()
    {
        Vector3 lastPosition = playerCenter.position;
        animation.Sample();
        transform.position = new Vector3(lastPosition.x + playerCenter.position.x - transform.position.x, 0f, lastPosition.z + playerCenter.position.z - transform.position.z);
        RangeCheck();
    }

    /// <summary>
    /// Keyboard shortcuts by tag. For "Player", keys start a super, dodge, put debuffs on the
    /// target, toggle music, lose HP or fill MP. For "NPC", keys cut HP, play TestDataRbx.boss_anim
    /// or fill MP; J fills player MP for any tag.
    /// </summary>
    private void DebugKey()
    {
        if (tag == "Player")
        {
            if (Input.GetKeyDown(KeyCode.A))
            {
                ActionStartSuper("Super1");
            }
            if (Input.GetKeyDown(KeyCode.Q))
            {
                EffectManager.ShowDamage(100, playerCenter, 2);
            }
            if (Input.GetKeyDown(KeyCode.D))
            {
                ActionDodgeTo(Vector2.zero);
            }
            if (Input.GetKeyDown(KeyCode.R))
            {
                FaceATarget();
                debuffManager.AddArgs("faint", "add", hitedActor, 10000000);
            }
            if (Input.GetKeyDown(KeyCode.T))
            {
                FaceATarget();
                debuffManager.AddArgs("slow", "add", hitedActor, 10000000);
            }
            if (Input.GetKeyDown(KeyCode.Y))
            {
                FaceATarget();
                debuffManager.AddArgs("poison", "add", hitedActor, 10000000);
            }
            if (Input.GetKeyDown(KeyCode.U))
            {
                FaceATarget();
                debuffManager.AddArgs("weak", "add", hitedActor, 10000000);
            }
            if (Input.GetKeyDown(KeyCode.M))
            {
                GameSetting.hasMusic = !GameSetting.hasMusic;
            }
            if (Input.GetKeyDown(KeyCode.K))
            {
                actor.HpChange(-100, playerCenter, 0);
            }
            if (Input.GetKeyDown(KeyCode.O))
            {
                actor.MpChange(actor.totalMp);
            }
        }
        if (tag == "NPC")
        {
            if (Input.GetKeyDown(KeyCode.L))
            {
                actor.HpChange(-100000, playerCenter, 0);
            }
            if (Input.GetKeyDown(KeyCode.B))
            {
                ChangeState(TestDataRbx.instance.boss_anim);
            }
            if (Input.GetKeyDown(KeyCode.I))
            {
                actor.MpChange(actor.totalMp);
            }
            if (Input.GetKeyDown(KeyCode.E))
            {
                ChangeState(TestDataRbx.instance.boss_anim);
            }
        }
        if (Input.GetKeyDown(KeyCode.J))
        {
            FightSceneManager.instance.PlayerFullMp();
        }
    }

    /// <summary>
    /// 打击判定
    /// </summary>
    private void AttackCheck()
    {
        // Runs every frame while the attack window is open. During a super, only the skill
        // manager's target can be hit. For each hittable robot in range it places the hit point,
        // calls HitedActor, marks the combo chain, plays hit pause, shake and blur, and makes that
        // robot the current target.
        Sample();
        if (!actor.CanAttack)
            return;
        foreach (ActorController j in FightSceneManager.instance.actors)
        {
            if (actor.isSupering && j != skillManager.hitedActor)
            {
                continue;
            }

            if (!CanHitTheActor(j, false, true))
                continue;

            j.Sample();

            if (!InAttackRange(j))
                continue;

            Transform hitR = attackTarget;
            Transform hitC = j.playerCenter;
            Vector3 p1 = hitR.position;
            Vector3 p2 = hitC.position;
            // The hit point lies on the ray from the victim's center toward the attacking bone,
            // half of the victim's HitedRange out. When the bone is within HitedRange on the flat
            // plane, the center itself is used.
            Ray ray = new Ray(p2, p1 - p2);
            float length = j.actor.HitedRange * 0.5f;
            Vector3 hitPointR = ray.GetPoint(length);
            if (Vector3.Distance(GameTool.PositionY0(p1), GameTool.PositionY0(p2)) < j.actor.HitedRange)
            {
                hitPointR = p2;
            }
            HitedActor(j, hitPointR, GameTool.PositionY0(j.playerCenter.position - playerCenter.position).normalized, actor.currentAttack);

            if (actor.animationName.Contains("Attack") && actor.attackState < actor.NormalAttackTimes && !attackAdded)
            {
                attackAdded = true;
            }

            HitedPerformance(j, actor.currentAttack);
            hitedActor = j;

            if (actor.currentAttack != null && actor.currentAttack.superAttack && actor.weaponType != "Gun")
            {
                skillManager.SetHitedActor(hitedActor);
            }


        }
    }

    /// <summary>
    /// Sets attackTarget from the attack's target name ("Center" or a weapon bone), then tests the
    /// victim's flat center against a ring sector. point0 is the bone pushed forward by position
    /// times scale. The ring runs from AttackRange2 minus to AttackRange1 plus the victim's
    /// ActorRange, and the sector is centered on forward turned by baseAngle, spanning angle on
    /// either side; an angle of 45 accepts victims up to 45 degrees off that direction. The
    /// rotation used to build point1 is restored before the tests.
    /// </summary>
    private bool InAttackRange(ActorController hiter)
    {
        if (actor.currentAttack.target == "Center")
        {
            attackTarget = playerCenter;
        }
        else if (actor.currentAttack.target.Contains("weapon"))
        {

            foreach (Transform m in weaponBones)
            {
                if (m.name == actor.currentAttack.target)
                {
                    attackTarget = m;
                    break;
                }
            }
            if (attackTarget == null)
            {
                return false;
            }
        }
        else
        {
            return false;
        }
        Vector3 hiterCenter = GameTool.PositionY0(hiter.playerCenter.position);
        point0 = GameTool.PositionY0(attackTarget.position) + this.transform.forward * (actor.currentAttack.position * actor.scale);
        Quaternion rote = transform.rotation;
        this.transform.Rotate(this.transform.up, actor.currentAttack.baseAngle);
        point1 = GameTool.PositionY0(point0 + this.transform.forward * actor.AttackRange1);
        this.transform.Rotate(this.transform.up, actor.currentAttack.angle);
        this.transform.Rotate(this.transform.up, -2 * actor.currentAttack.angle);
        transform.rotation = rote;

        if (Vector3.Distance(hiterCenter, point0) > actor.AttackRange1 + hiter.actor.ActorRange || Vector3.Distance(hiterCenter, point0) < actor.AttackRange2 - hiter.actor.ActorRange)
            return false;
        Vector3 attackAngle = point1 - point0;
        Vector3 encountAngle = hiterCenter - point0;
        if (Vector3.Angle(attackAngle, encountAngle) < actor.currentAttack.angle)
            return true;
        else
            return false;
    }

    /// <summary>
    /// Rules in order: not itself or a teammate unless hitOwner is set, and within twice the sum of
    /// scales vertically when checkY is set (4 units for two robots at scale 1). Not already hit in
    /// this window, not inside its swap-in window, and fighting. Finally it must be attackable or
    /// in a counter attack, so that the counter can fire.
    /// </summary>
    public bool CanHitTheActor(ActorController hiter, bool hitOwner, bool checkY = false)
    {
        if (hiter.Equals(this) && !hitOwner)
            return false;

        if (hiter.tag == this.tag && !hitOwner)
            return false;

        if (Mathf.Abs(playerCenter.position.y - hiter.playerCenter.position.y) > (actor.scale + hiter.actor.scale) * 2 && checkY)
            return false;

        if (hiters.Contains(hiter))
            return false;

        if (FightTimeManager.instance.GetTimePass("changetime", hiter) < GameResources.fightDataBase.playerChangeInvincibleTime)
            return false;

        if (hiter.actor.actorState != ActorState.FIGHT)
            return false;

        return hiter.actor.CanBeAttack || (hiter.actor.currentAttack != null && hiter.actor.currentAttack.id.Contains("counter"));

    }

    /// <summary>
    /// Reports whether point p lies inside any block, playing the attack's hit sound and effect
    /// there if so.
    /// </summary>
    public bool CheckHitBlock(Vector3 p, AttackData atkData)
    {
        foreach (Block b in FightSceneManager.instance.blocks)
        {
            if (Vector3.Distance(GameTool.PositionY0(p),GameTool.PositionY0(b.position)) < b.range)
            {
                AudioManager.PlaySoundOnce(atkData.hitSound);
                EffectManager.instance.SetHitEffect(atkData.hitEffect, p, true, 0f);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Sends the hit to the victim and then records it in hiters. Normal attacks give HitMp plus
    /// MP_RISE_UP. A landed melee super starts the global super state and makes this robot's skill
    /// manager the victim's attackerSkillManager.
    /// </summary>
    public void HitedActor(ActorController hiter, Vector3 hitPointR, Vector3 backDirection, AttackData attackData)
    {
        HitMessage message = new HitMessage();
        message.hitPosition = hitPointR;
        message.atkScale = attackData.atkScale;
        message.hitSpeed = attackData.hitSpeed;
        message.hitResist = attackData.hitResist;
        message.atk = actor.Atk;
        message.hitType = attackData.hitType;
        message.hitEffect = attackData.hitEffect;
        message.hitSound = attackData.hitSound;
        hiter.BeHited(message, this, backDirection, attackData.pauseTime, attackData);
        hiters.Add(hiter);
        if (!attackData.superAttack)
        {
            float addMp = actor.HitMp;
            if (actor.IsHasBuffer(Buffer.BufferType.MP_RISE_UP))
            {
                addMp += actor.refBufferValues[0];
            }
            actor.MpChangeAdd(addMp);
        }
        else
        {
            if (!actor.isSupering && actor.weaponType != "Gun")
            {
                FightSceneManager.instance.ui.FlyOut();
                actor.isSupering = true;
                GameState.isSupering = true;
            }
            hiter.attackerSkillManager = skillManager;
        }

        if (FightTeach.instance.IsState("goattack"))
        {
            FightTeach.instance.NextStep();
        }
    }


    /// <summary>
    /// Hit pause on both sides, with the attacker paused only while its window is still open.
    /// Camera shake and blur run only when the AttackData asks for them.
    /// </summary>
    public void HitedPerformance(ActorController hiter, AttackData attackData)
    {
        if (attackData == null)
        {
            return;
        }
        if (attackData.pauseTime > 0)
        {
            if (actor.CanAttack)
            {
                PauseCurrentAnimation(attackData.pauseTime);
            }
            hiter.PauseCurrentAnimation(attackData.pauseTime);
        }

        if (attackData.shakeTimes > 0)
        {
            DoShake(attackData.shakeY, attackData.shakeTime, attackData.shakeTimes);
        }

        if (attackData.blurTime > 0)
        {
            BlurCamera(attackData.blurScale, attackData.blurScaleSpeed, attackData.blurTime);
        }
    }

    /// <summary>
    /// Turns on motion blur on the main camera and turns it off after blurTime through
    /// BlurCallBack. Skipped when GameSetting.LD is set.
    /// </summary>
    private void BlurCamera(float blurScale, float blurScaleSpeed, float blurTime)
    {
        if (GameSetting.LD)
            return;

        blurCamera = Camera.main;
        blurCamera.GetComponent<MotionBlur>().enabled = true;
        CameraMoveNew.instance.blurScale = blurScale;
        CameraMoveNew.instance.blurScaleSpeed = blurScaleSpeed;
        StartCoroutine(BlurCallBack(blurTime));
    }

    /// <summary>
    /// Freezes the clip, all weapon trails (MeleeWeaponTrail.pause is static) and the effects
    /// opened by animation events. A positive time schedules ResumeCurrentAnimation; DoFreeze
    /// passes -1, so nothing is scheduled.
    /// </summary>
    public void PauseCurrentAnimation(float time = -1f)
    {
        pauseAnimation = true;
        currentAnimation.speed = 0f;
        MeleeWeaponTrail.pause = true;
        foreach (string b in animEffect)
        {
            foreach (Animation a in bufferEffects[b].GetComponentsInChildren<Animation>(true))
            {
                foreach (AnimationState  s in a)
                {
                    s.speed = 0;
                }
            }
            foreach (ParticleSystem p in bufferEffects[b].GetComponentsInChildren<ParticleSystem>(true))
            {
                p.Pause();
            }
        }
        if (time > 0)
        {
            PauseCallBack(time);
        }
    }

    /// <summary>
    /// Resumes through Invoke, so a pending resume still fires after sleepTime.
    /// </summary>
    public void PauseCallBack(float sleepTime)
    {
        Invoke("ResumeCurrentAnimation", sleepTime);
    }

    /// <summary>
    /// Undoes PauseCurrentAnimation only when paused, restoring AnimSpeed on the clip and on the
    /// animation-event effects.
    /// </summary>
    public void ResumeCurrentAnimation()
    {
        if (pauseAnimation)
        {
            currentAnimation.speed = actor.AnimSpeed;
            foreach (string b in animEffect)
            {
                foreach (Animation a in bufferEffects[b].GetComponentsInChildren<Animation>(true))
                {
                    foreach (AnimationState s in a)
                    {
                        s.speed = actor.AnimSpeed;
                    }
                }
                foreach (ParticleSystem p in bufferEffects[b].GetComponentsInChildren<ParticleSystem>(true))
                {
                    p.Play();
                }
            }
            pauseAnimation = false;
            MeleeWeaponTrail.pause = false;
        }
    }

    public IEnumerator BlurCallBack(float sleepTime)
    {
        yield return new WaitForSeconds(sleepTime);
        blurCamera.GetComponent<MotionBlur>().enabled = false;
    }

    /// <summary>
    /// Returns null for an unknown name, and returns the effect untouched if it is already on.
    /// Otherwise it turns the effect on and restarts its animations from the start at AnimSpeed,
    /// along with its particles.
    /// </summary>
    public GameObject ShowBufferEffect(string name)
    {
        if (!bufferEffects.ContainsKey(name))
            return null;

        if (bufferEffects[name].activeSelf)
        {
            return bufferEffects[name];
        }

        bufferEffects[name].SetActive(true);
        foreach (Animation a in bufferEffects[name].GetComponentsInChildren<Animation>(true))
        {
            foreach (AnimationState s in a)
            {
                s.speed = actor.AnimSpeed;
            }
            a.Rewind();
            a.Play();
            a.Sample();
        }
        foreach (ParticleSystem p in bufferEffects[name].GetComponentsInChildren<ParticleSystem>(true))
        {
            p.Play();
        }
        return bufferEffects[name];
    }

    /// <summary>
    /// Unknown names are ignored.
    /// </summary>
    public void CloseBufferEffect(string name)
    {
        if (!bufferEffects.ContainsKey(name))
            return;
        try
        {
            bufferEffects[name].SetActive(false);

        }
        catch (KeyNotFoundException e)
        {
            Debug.LogError(e);
            Debug.LogError(gameObject.name + "  " + actor.animationName + "   " + name);
        }
    }

    /// <summary>
    /// 自爆伤害
    /// </summary>
    private void DieBoomb(float value)
    {
        // Builds a one-off AttackData, opens a fresh hit list and hits every hittable enemy whose
        // flat center is within its ActorRange plus AttackRange1. Nothing is hit during a super.
        EffectManager.instance.SetEffect("zibao", playerCenter.position, Quaternion.identity, actor.scale, transform);
        hiters = new List<ActorController>();
        actor.currentAttack = new AttackData();
        actor.currentAttack.atkScale = value;
        actor.currentAttack.range1 = 5f;
        actor.currentAttack.hitType = "Flying";
        actor.currentAttack.hitEffect = "Bomb";
        actor.currentAttack.id = "die_bomb";
        actor.CanAttack = false;
        if (GameState.isSupering)
        {
            return;
        }
        foreach (ActorController j in FightSceneManager.instance.actors)
        {
            if (!CanHitTheActor(j, false, false))
                continue;

            if (Vector3.Distance(GameTool.PositionY0(playerCenter.position), GameTool.PositionY0(j.playerCenter.position))
            < j.actor.ActorRange + actor.AttackRange1)
            {
                HitedActor(j, j.playerCenter.position, GameTool.PositionY0(j.playerCenter.position - playerCenter.position).normalized, actor.currentAttack);
                HitedPerformance(j, actor.currentAttack);
            }
        }
    }

    /// <summary>
    /// Counts hits that land within comboCountTime of the previous one, capped at 999; a slower hit
    /// restarts the count at 1. Only "Player" robots show the counter, from 2 hits up.
    /// </summary>
    public void DoCombo()
    {
        if (FightTimeManager.instance.GetTimePass("combo", this) < GameResources.fightDataBase.comboCountTime)
        {
            fightOperator.combo++;
            if (fightOperator.combo > 999)
            {
                fightOperator.combo = 999;
            }
            if (fightOperator.combo > 1 && tag == "Player")
            {
                FightSceneManager.instance.ui.warUI.hitDH(fightOperator.combo);
            }
        }
        else
        {
            fightOperator.combo = 1;
        }
        FightTimeManager.instance.SetStartTime("combo", true, this);
    }

    /// <summary>
    /// Queues an action for InputUpdate. A queued Super is never overwritten, and input is dropped
    /// while the input state is NONE.
    /// </summary>
    public void InputCache(INPUT_TYPE type, params object[] p)
    {
        if (cacheType == INPUT_TYPE.Super)
            return;

        if (actor.currentInputState == GameState.InputState.NONE)
            return;

        cacheType = type;
        cacheParams = p;
        cacheTime = Time.time;
    }

    /// <summary>
    /// Setting cacheXL to CloseXL makes the next InputUpdate release or cancel any charge, and a
    /// cacheTime of -1000 makes the cache count as expired.
    /// </summary>
    public void ClearInputCache()
    {
        cacheType = INPUT_TYPE.Null;
        XlCache(INPUT_TYPE.CloseXL);
        cacheParams = null;
        cacheTime = -1000f;
    }

    public void XlCache(INPUT_TYPE type)
    {
        cacheXL = type;
    }

    public bool IsInputCache(INPUT_TYPE type)
    {
        return cacheType == type;
    }

    /// <summary>
    /// Each frame it handles the charge slot first (start or release), then the queued action with
    /// its boxed arguments. Success clears attackNpc and the queue; a failed action is retried
    /// until it is older than inputCacheTime.
    /// </summary>
    private void InputUpdate()
    {
        switch (cacheXL)
        {
            case INPUT_TYPE.StartXL:
                ActionReadyXL();
                break;
            case INPUT_TYPE.CloseXL:
                ActionReleaseXL();
                break;
        }
        cacheXL = INPUT_TYPE.Null;

        bool done = false;
        switch (cacheType)
        {
            case INPUT_TYPE.Dodge:
                done = ActionDodgeTo((Vector2)cacheParams[0]);
                break;
            case INPUT_TYPE.NormalAttack:
                done = ActionNormalAttack((ActorController)cacheParams[0]);
                break;
            case INPUT_TYPE.Move:
                done = ActionMoveTo((Vector3)cacheParams[0], (bool)cacheParams[1], (bool)cacheParams[2]);
                break;
            case INPUT_TYPE.Stand:
                done = ActionStand();
                break;
            case INPUT_TYPE.Super:
                done = ActionStartSuper((string)cacheParams[0]);
                break;
            case INPUT_TYPE.Flip:
                done = ActionDoFlipSkill();
                break;
            case INPUT_TYPE.ChangePlayer:
                done = ActionChangePlayer((int)cacheParams[0]);
                break;
        }

        if (done)
        {
            attackNpc = null;
        }
        if (done || GameState.GetTimePass(cacheTime) > GameResources.fightDataBase.inputCacheTime)
        {
            cacheType = INPUT_TYPE.Null;
        }
    }

    /// <summary>
    /// Drops queued input, holds the animation with no timed resume, ends any charge and blocks
    /// input until FreezeOver.
    /// </summary>
    public void DoFreeze()
    {
        cacheType = INPUT_TYPE.Null;
        cacheXL = INPUT_TYPE.Null;
        PauseCurrentAnimation(-1f);
        ActionCloseXLFull();
        ActionCloseXlPrepare();
        ShowBufferEffect("Debuff_Freeze");
        actor.currentInputState = GameState.InputState.NONE;
    }

    public void FreezeOver()
    {
        currentAnimation.speed = actor.AnimSpeed;
        CloseBufferEffect("Debuff_Freeze");
        actor.currentInputState = GameState.InputState.NORMAL;
    }

    /// <summary>
    /// Plays Flying if it has priority and blocks input until FaintOver. Bosses on treasure island
    /// also stop their iTween motion.
    /// </summary>
    public void DoFaint()
    {
        if (actor.isBoss && GameState.isTreasureIsland)
        {
            iTween.Stop(gameObject);
        }
        Debug.Log("faint !!!!!!!!!!!!!!");
        if (actor.HighPriority("Flying"))
        {
            ChangeState("Flying");
        }
        ShowBufferEffect("Debuff_Faint");
        EffectManager.ShowDebuffWord("faint", playerCenter);
        actor.currentInputState = GameState.InputState.NONE;
    }

    /// <summary>
    /// Switches state only if the robot is still in COMMON_Faint: PVE_100 for bosses, Stand
    /// otherwise. Input is turned back on either way.
    /// </summary>
    public void FaintOver()
    {
        CloseBufferEffect("Debuff_Faint");
        if (actor.IsState("COMMON_Faint"))
        {
            if (actor.isBoss)
            {
                ChangeState("PVE_100");
            }
            else
            {
                ChangeState("Stand");
            }
        }
        actor.currentInputState = GameState.InputState.NORMAL;
    }

    public void AnimEventHideWeapon(int open)
    {
        foreach (SkinnedMeshRenderer s in GetComponentsInChildren<SkinnedMeshRenderer>())
        {
            if (s.name.Contains("weapon"))
            {
                s.gameObject.SetActive(open == 1);
            }
        }
    }

    /// <summary>
    /// Starts a gradual turn toward the chosen target at d per DetalTime. Update runs it until the
    /// next ChangeState.
    /// </summary>
    public void AnimEventHalfRote(float d)
    {
        halfRoteD = d;
        ChooseATarget();
    }

    /// <summary>
    /// With EXPLODE_SELF, the robot explodes using the buff value as atkScale before it hides.
    /// </summary>
    public void AnimEventActorDie(float time)
    {
        if (actor.IsHasBuffer(Buffer.BufferType.EXPLODE_SELF))
        {
            DieBoomb(actor.refBufferValues[0]);
        }
        gameObject.SetActive(false);
    }

    /// <summary>
    /// id has the form "trailName,lifeTime[,size...]"; "A,0.3,1,0.5" gives a lifetime of 0.3 and
    /// sizes 1 and 0.5. Weapons whose part name contains "boxer" use no trails.
    /// </summary>
    public void AnimEventStartTrail(string id)
    {
        if (actor.robot.getParts(Constant.PartsTYPE.WEAPON).name.Contains("boxer"))
        {
            return;
        }
        if (!id.Contains(","))
        {
            Debug.LogError("start tail error" + id + " ***** " + actor.animationName);
        }
        string[] p = id.Split(',');
        MeleeWeaponTrail trail = trails[p[0]];
        trail.ClearTrail();
        trail._lifeTime = GameTool.StrToFloat(p[1]);
        if (p.Length > 2)
        {
            trail._sizes = new float[p.Length - 2];
            for (int j = 0; j < trail._sizes.Length; j++)
            {
                trail._sizes[j] = GameTool.StrToFloat(p[j + 2]);
            }
        }
        trail.Emit = true;
    }

    public void AnimEventStopTrail(string id)
    {
        if (actor.robot.getParts(Constant.PartsTYPE.WEAPON).name.Contains("boxer"))
        {
            return;
        }
        trails[id].Emit = false;
    }

    /// <summary>
    /// Aims now and stores the point, so the next missile uses it.
    /// </summary>
    public void AnimEventMissileAim()
    {
        FaceATarget();
        missileTargeted = true;
        if (hitedActor != null)
            missileTarget = hitedActor.playerCenter.position;
    }

    /// <summary>
    /// Opens an attack window for id by loading its AttackData and starting a fresh hit list. The
    /// branches test id in order and the first match wins, so an id containing "bullet" or
    /// "missile" is taken before the later branches. Projectile and special branches leave
    /// CanAttack off, so only the final branch makes AttackCheck detect hits from this robot's
    /// body. An attack whose changeState starts with "suction" also pulls in all enemies.
    /// </summary>
    public void AnimEventStartAttack(string id)
    {
        Debug.Log(gameObject.name + "  start attack " + id);
        actor.SetAttackData(id);
        hiters = new List<ActorController>();

        if (id.ToLower().Contains("bullet"))
        {
            
            EffectManager.instance.SetEffect("bulletFire", gunFire.position, Quaternion.Euler(gunFire.eulerAngles.x, gunFire.eulerAngles.y + 180, gunFire.eulerAngles.z), actor.scale, transform);
            bullet.actor = this;
            bullet.attackData = id;
            bullet.counter_back = false;
            // Instantiate copies the prefab fields set just above, so the clone fires with this
            // robot as owner.
            Instantiate(bullet, gunFire.position, gunFire.rotation);

            AudioManager.PlaySoundOnce("Sound13_fazidan");
        }
        else if (id.ToLower().Contains("missile"))
        {
            Debug.Log("missile");

            AudioManager.PlaySoundOnce("Sound12_fapaodan");
            EffectManager.instance.SetEffect("missileFire", gunFire.position, gunFire.rotation, actor.scale, transform);
            missile.actor = this;
            missile.track = false;
            missile.attackData = id;
            // A position stored by AnimEventMissileAim is used once; otherwise the missile aims at
            // the nearest target's center now.
            if (missileTargeted)
            {
                missileTargeted = false;
                missile.hitedPosition = missileTarget;
            }
            else
            {
                FaceATarget();
                missile.hitedPosition = hitedActor.playerCenter.position;
            }

            missile.down = false;
            Instantiate(missile, gunFire.position, transform.rotation);
        }
        else if (id.ToLower() == "start_m")
        {
            AudioManager.PlaySoundOnce("Sound12_fapaodan");
            EffectManager.instance.SetEffect("missileFire", gunFire.position, gunFire.rotation, actor.scale, transform);
        }
        else if (id.ToLower().Contains("random_b"))
        {
            EffectManager.instance.SetEffect("bulletFire", gunFire.position, Quaternion.Euler(gunFire.eulerAngles.x + 270, gunFire.eulerAngles.y + 180, gunFire.eulerAngles.z), actor.scale, transform);
            bullet.actor = this;
            bullet.attackData = id;
            bullet.counter_back = false;

            Quaternion ss = Quaternion.Euler(gunFire.eulerAngles.x + UnityEngine.Random.Range(-40, 0), gunFire.eulerAngles.y + UnityEngine.Random.Range(-40, 0), gunFire.eulerAngles.z);

            Instantiate(bullet, gunFire.position, ss);

            AudioManager.PlaySoundOnce("Sound13_fazidan");
        }

        else if (id.ToLower().Contains("random_m"))
        {
            AudioManager.PlaySoundOnce("Sound12_fapaodan");
            EffectManager.instance.SetEffect("missileFire", gunFire.position, gunFire.rotation, actor.scale, transform);
            missile.actor = this;
            missile.attackData = id;
            // Random drop point within 3 times scale of the center on each flat axis, 3 units
            // below it.
            missile.hitedPosition = new Vector3(playerCenter.position.x + UnityEngine.Random.Range(-3f, 3f) * actor.scale, playerCenter.position.y - 3f, playerCenter.position.z + UnityEngine.Random.Range(-3f, 3f) * actor.scale);
            missile.track = false;
            missile.down = true;
            Instantiate(missile, gunFire.position, Quaternion.LookRotation(Vector3.down));
        }
        else if (id.ToLower().Contains("counter"))
        {
            actor.counter_attack = true;
        }
        else if (id.ToLower().Contains("track_m"))
        {
            Debug.Log("track_m");
            AudioManager.PlaySoundOnce("Sound12_fapaodan");
            EffectManager.instance.SetEffect("missileFire", gunFire.position, gunFire.rotation, actor.scale, transform);
            missile.actor = this;
            missile.attackData = id;
            FaceATarget();
            missile.trackAimer = hitedActor;
            missile.counter_back = false;
            missile.track = true;
            missile.down = false;
            Instantiate(missile, gunFire.position, transform.rotation);
        }
        else if (id.ToLower().Contains("down_m"))
        {
            missile.actor = this;
            missile.attackData = id;
            missile.track = false;
            missile.down = true;
            missile.hitedPosition = new Vector3(playerCenter.position.x, 0, playerCenter.position.z);

            EffectManager.instance.SetEffect("missileFire", playerCenter.position, Quaternion.LookRotation(Vector3.up), actor.scale, transform);
            AudioManager.PlaySoundOnce("Sound12_fapaodan");
            Instantiate(missile, playerCenter.position, Quaternion.LookRotation(Vector3.down));
        }
        else if (id.ToLower().Contains("flashmove"))
        {
            animation.Sample();
            FaceATarget();
            // Teleports behind the target by atkScale times the target's scale, keeping the
            // root-to-center offset, then turns to face it.
            transform.position = GameTool.PositionY0(hitedActor.playerCenter.position - hitedActor.transform.forward * actor.currentAttack.atkScale * hitedActor.actor.scale - (GameTool.PositionY0(playerCenter.position) - transform.position));
            RoteWithCenter(hitedActor.playerCenter.position);
            AudioManager.PlaySoundOnce("Sound24_shunyi");
        }
        else if (id.ToLower().Contains("jump"))
        {
            FaceATarget();
            // Reuses AttackData fields: blurScaleSpeed is the landing distance in front of the
            // target, blurScale the longest allowed jump and blurTime the tween time. For example,
            // a target 10 away with blurScale 4 gives a jump of only 4.
            Vector3 target = GameTool.PositionY0(hitedActor.playerCenter.position - transform.forward * actor.currentAttack.blurScaleSpeed);
            if (Vector3.Distance(transform.position, target) > actor.currentAttack.blurScale)
            {
                target = transform.position + transform.forward * actor.currentAttack.blurScale;
            }
            iTween.MoveTo(transform.gameObject, target
            , actor.currentAttack.blurTime);
        }
        else if (id.ToLower().Contains("lightball"))
        {
            FaceATarget();
            lightBall.actor = this;
            lightBall.attackData = id;
            Instantiate(lightBall, GameTool.PositionY0(hitedActor.playerCenter.position) + Vector3.up * 1.5f, transform.rotation);
            // Nine more balls follow at random delays of 0 to 1 second through WaitForLightBall.
            for (int i = 0; i < 9; i++)
            {
                StartCoroutine(WaitForLightBall(UnityEngine.Random.Range(0f, 1f), actor.currentAttack));
            }
        }
        else if (id.ToLower().Contains("lightpillar"))
        {
            FaceATarget();
            lightPillar.actor = this;
            lightPillar.line = false;
            lightPillar.attackData = id;
            lightPillarPoint.lp = lightPillar;
            lightPillarPoint.time = actor.currentAttack.baseAngle;
            Instantiate(lightPillarPoint, GameTool.PositionY0(hitedActor.playerCenter.position), transform.rotation);
        }
        else if (id.ToLower().Contains("lightlinepillar"))
        {
            lightPillar.actor = this;
            lightPillar.line = true;
            lightPillar.count = 5;
            lightPillar.lineD = Vector3.Normalize(transform.forward);
            lightPillar.attackData = id;
            Instantiate(lightPillar, GameTool.PositionY0(playerCenter.position + transform.forward * 4f * actor.scale), transform.rotation);
        }
        else if (id.ToLower().Contains("sball"))
        {
            sball.actor = this;
            sball.attackData = id;
            Instantiate(sball, gunFire.position, transform.rotation);
        }
        else if (id.ToLower().Contains("laser"))
        {
            laser.actor = this;
            laser.attackData = id;
            laser.parentTransform = laserFire;
            Instantiate(laser, laserFire.position, transform.rotation);
        }
        else if (id.ToLower().Contains("rengfeibiao"))
        {
            doublefly.actor = this;
            doublefly.attackData = id;
            Instantiate(doublefly, GameTool.PositionY0(playerCenter.position + transform.forward * actor.currentAttack.range2), transform.rotation);
        }
        else if (id.ToLower().Contains("life"))
        {
            animLifeUp = true;
            animLifeUpCount = 0;
            FightTimeManager.instance.SetStartTime("animLifeUp", true, this);
        }
        else
        {
            actor.CanAttack = true;
        }

        if (actor.currentAttack.changeState.Contains("suction"))
        {
            foreach (ActorController a in FightSceneManager.instance.actors)
            {
                if (!a.gameObject.tag.Equals(this.gameObject.tag))
                {
                    a.beSuction = true;
                    a.suctionActor = this;
                    // The speed follows the 8-character "suction_" prefix, so "suction_2.5" gives
                    // 2.5.
                    a.suctionSpeed = GameTool.StrToFloat(actor.currentAttack.changeState.Substring(8));
                }
            }
        }
    }

    /// <summary>
    /// Drops a ball near the target's flat center, offset by up to attackData.position, at a height
    /// between baseAngle and angle.
    /// </summary>
    IEnumerator WaitForLightBall(float time, AttackData attackData)
    {
        yield return new WaitForSeconds(time);
        Instantiate(lightBall, GameTool.PositionY0(hitedActor.playerCenter.position) + GameTool.PositionY0(UnityEngine.Random.insideUnitSphere * attackData.position)
            + Vector3.up * UnityEngine.Random.Range(attackData.baseAngle, attackData.angle), transform.rotation);
    }

    /// <summary>
    /// Closes the attack window: no more hits or counters, no current attack and no life-up. Robots
    /// pulled by this one are released and laser children are destroyed.
    /// </summary>
    public void AnimEventStopAttack()
    {
        actor.CanAttack = false;
        actor.counter_attack = false;
        actor.currentAttack = null;
        animLifeUp = false;

        foreach (ActorController c in FightSceneManager.instance.actors)
        {
            if (c.beSuction && c.suctionActor == this)
            {
                c.beSuction = false;
            }
        }
        StopLaser();
    }

    private void StopLaser()
    {
        foreach (Transform l in laserFire.GetComponentsInChildren<Transform>())
        {
            if (l != laserFire)
            {
                Destroy(l.gameObject);
            }
        }
        AudioManager.StopSound("Sound9_jiguang", gameObject.name, "a");
    }

    /// <summary>
    /// 镜头抖动
    /// </summary>
    public void AnimEventShake(string args)
    {
        // args has the form "y,time,times".
        string[] p = args.Split(',');
        DoShake(GameTool.StrToFloat(p[0]), GameTool.StrToFloat(p[1]), int.Parse(p[2]));
    }

    /// <summary>
    /// "move" picks a step sound by size: below scale 1.3 it plays Sound5_zoulu, otherwise
    /// Sound15_luodi.
    /// </summary>
    public void AnimEventSound(string sound)
    {
        if (sound == "move")
        {
            if (actor.scale < 1.3)
            {
                sound = "Sound5_zoulu";
            }
            else
            {
                sound = "Sound15_luodi";
            }
        }
        AudioManager.PlaySoundOnce(sound);
    }

    public void AnimEventSoundLoop(string sound)
    {
        AudioManager.PlaySoundLoop(sound, gameObject.name, actor.animationName);
    }

    public void AnimEventSoundLoopStop(string sound)
    {
        AudioManager.StopSound(sound, gameObject.name, actor.animationName);
    }

    /// <summary>
    /// Moves the camera up and down by y in turn, with times tweens each lasting time. Delays grow
    /// by time/2 after the first tween and by time after that, so time 0.2 with 3 tweens gives 0,
    /// 0.1 and 0.3. All targets are offsets from the camera position at the moment of the call.
    /// </summary>
    private void DoShake(float y, float time, int times)
    {
        Debug.Log("do shake  ================== " + actor.animationName);

        float to;
        float sleepTime = 0f;
        for (int i = 0; i < times; i++)
        {
            if (i % 2 == 0)
            {
                to = y;
            }
            else
            {
                to = -y;
            }
            iTween.MoveTo(Camera.main.gameObject, iTween.Hash("position",
                Camera.main.gameObject.transform.position + Vector3.up * to, "time", time, "delay", sleepTime));
            if (i == 0)
                sleepTime += time / 2;
            else
                sleepTime += time;
        }
    }

    /// <summary>
    /// During "common" animations the event goes to the attacker's skill manager; otherwise it goes
    /// to this robot's own.
    /// </summary>
    public void AnimEventSuper(string id)
    {
            Debug.Log("------------------   " + id + "   " + actor.animationName + "    " + GameState.isSupering);
        if (actor.animationName.ToLower().Contains("common"))
        {
            attackerSkillManager.SuperSkill(id);
        }
        else
        {
            skillManager.SuperSkill(id);

        }
    }

    /// <summary>
    /// id is "jinbi" (shown only on NPCs in PvP), "once,name[,forward,up,side]" for a one-shot
    /// effect offset by scale, "open,name" for an effect kept until the next ChangeState, or
    /// "close,name".
    /// </summary>
    public void AnimEventEffect(string id)
    {
        if (id == "jinbi")
        {
            if (GameState.isPvp && this.tag == "NPC")
            {
                EffectManager.instance.SetEffect("jinbi", playerCenter.position, Quaternion.identity, actor.scale, transform);
                AudioManager.PlaySoundOnce("Sound41_shoujinbi");
            }
            return;
        }

        string[] p = id.Split(',');
        float sideDetal = 0f;
        float upDetal = 0f;
        float forwardDetal=0f;

        switch (p[0])
        {
            case "once":
                if (p.Length > 2)
                    forwardDetal = GameTool.StrToFloat(p[2])*actor.scale;
                if (p.Length > 3)
                    upDetal = GameTool.StrToFloat(p[3])*actor.scale;
                if (p.Length > 4)
                    sideDetal = GameTool.StrToFloat(p[4])*actor.scale;

                EffectManager.instance.SetEffect(p[1], GameTool.PositionY0(playerCenter.position+transform.forward* forwardDetal+transform.right* sideDetal) + transform.up * upDetal, transform.rotation, actor.scale, transform);
                break;
            case "open":
                ShowBufferEffect(p[1]);
                animEffect.Add(p[1]);
                break;
            case "close":
                CloseBufferEffect(p[1]);
                break;
        }
    }

    private void Sample()
    {
        animation.Sample();
    }
}
