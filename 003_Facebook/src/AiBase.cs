/*
 * Drives a computer-controlled fighter as a set of timed behaviours. Update refreshes the target
 * every frame and then passes a series of gates: AI is enabled, the fight is running, there is no
 * tutorial and no network error, and the robot is alive, not fainted and able to take input. Only
 * then does it call the subclass's DoAi. The behaviour methods share actionTime as a per-state
 * timer: ACTION_OVER means "not started", the first call of a state sets a duration, and
 * ActionTime counts it down and calls DoThink on expiry. DoThink then picks the next aiState at
 * random from the aiData weights. InitAi must run before any of this, and WaitNextThink returns
 * control to the THINK state.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class AiBase : MonoBehaviour
{
	/// <summary>
	/// Sentinel for actionTime meaning no timer is running; the behaviour methods test for equality
	/// with it to know they are on their first call.
	/// </summary>
	protected const float ACTION_OVER = -10000;
    protected ActorController robot;
    protected ActorController target;
	protected Actor actor;

    protected AiState aiState;

    [HideInInspector]
	public static int speciallyAi;

    [HideInInspector]
    public static bool useSpeciallyAi = false;

    [SerializeField]
    protected Dictionary<string, int[]> aiData;
    protected MoveType moveType;

    protected enum MoveType
    {
		CLOSE = 0,
        AWAY = 1,
        EDGE = 2,
        CIRCLE = 3,
        XL_MOVE = 4,
    }

    /// <summary>
    /// Seconds left in the current state, or ACTION_OVER; several states also use specific values
    /// such as 1 and 2 as phase flags.
    /// </summary>
    protected float actionTime = ACTION_OVER;

    protected abstract void Start();

    void Update()
    {
        // The target is refreshed before the gates, so it tracks the player's current robot even
        // while the AI is paused.
        target = FightSceneManager.instance.fightCourse.player.currentFightRobot;

        if (!TestDataRbx.ai)
        {
            return;
        }

        if (robot == null)
        {
            return;
        }

        if (robot.actor.animationName == null)
        {
            return;
        }

        if (!FightSceneManager.instance.IsFighting)
        {
            return;
        }

        //教学状态下不产生AI
        if ( TeacherData.isTalk || TeacherData.isTeachBs || FightTeach.instance.noAi )
        {
            return;
        }
        //有网络问题的时候不产生AI
        if (NetError.netError != 0)
        {
            return;
        }
        //AI死后不产生AI
        if (robot.actor.IsState("COMMON_Die"))
        {
            return;
        }
        if (robot.debuffManager.IsFaint)
        {
            return;
        }

        if (robot.actor.currentInputState == 0)
        {
            return;
        }

        DoAi();
    }

    protected abstract void DoAi();

    /// <summary>
    /// Sets aiData to an empty dictionary, so entries must be added before DoThink runs.
    /// </summary>
    public virtual void InitAi(ActorController robot, ActorController target)
    {
        this.robot = robot;
        this.target = target;
		this.actor = robot.actor;
		aiState = AiState.THINK;
        aiData = new Dictionary<string, int[]>();
    }

    protected int CountAll(int[] data)
    {
        int temp = 0;
        foreach (int num in data)
        {
            temp += num;
        }
        return temp;
    }

    protected virtual void DoThink()
    {

        // The first key that is a substring of the target's animation name wins, so key order
        // matters; with no match the "Other" entry is used, and the Dictionary indexer throws if
        // it is absent.
        string tName = "Other";
        foreach (string data in aiData.Keys)
        {
            if (target.actor.animationName.Contains(data))
            {
                tName = data;
                break;
            }
        }

        // This is a weighted pick over cumulative sums. With weights [2,3,5], a roll of 4.7
        // becomes 4; the running sum is 2 (no), then 5 (4<5), so index 1 is cast to AiState.
        int temp = (int)(Random.value * CountAll(aiData[tName]));
        int tempNum = 0;
        int j = 0;
        foreach (int num in aiData[tName])
        {
            tempNum += num;
            if (temp < tempNum)
            {
                aiState = (AiState)j;
                break;
            }
            j++;
        }

        // Near the edge, walking or standing states are replaced by EDGE so the robot does not
        // keep backing out of the arena.
        if (AtEdge())
        {
            if (aiState == AiState.AWAY || aiState == AiState.CLOSE || aiState == AiState.STAND)
            {
                actionTime = ACTION_OVER;
                aiState = AiState.EDGE;
                
                Debug.Log("think edge");
            }
        }

        // Choosing THINK again means waiting half a second before the next pick; every other state
        // starts with its timer unset.
        if (aiState == AiState.THINK)
        {
            actionTime = 0.5f;
        }
        else
        {
            actionTime = ACTION_OVER;
        }
    }

    protected void WaitNextThink()
    {
        aiState = AiState.THINK;
        actionTime = ACTION_OVER;
    }

    protected void AiThink()
    {
		// The idle timer only runs while the actor is at priority 0, ending an animation or in an
		// Up state, so thinking waits until the current action has finished.
		if (actor.CurrentPriority == 0 || actor.animationName.Contains("END") || actor.IsState("Up"))
        {
            ActionTime();
        }
    }

    protected void AiStand()
    {
        Debug.Log("Ai Stand");
		
		// Does nothing until the actor actually reaches Stand, so the timer does not start during
		// an earlier animation.
		if (!actor.IsState("Stand"))
        {
            return;
        }

        if (actionTime == ACTION_OVER)
        {
            robot.ActionStand();
            // Stands for 1 to 1.5 seconds.
            actionTime = Random.value * 0.5f + 1;
        }
        ActionTime();
    }

    protected void AiClose()
    {
        Debug.Log("Ai Close");
        if (actionTime == ACTION_OVER)
        {
            actionTime = Random.value * 2 + 1;
        }

        DoMove(MoveType.CLOSE);

        // Reaching attack range re-picks at once instead of waiting out the 1 to 3 second timer.
        if(TargetDistance <= actor.AttackDistance )
        {
            DoThink();
            return;
        }

        ActionTime();
    }

    protected void AiAway()
    {
        if (actionTime == ACTION_OVER)
        {
            actionTime = Random.value * 1 + 1;
        }
        Debug.Log("Ai Away " + actionTime);
        
        DoMove(MoveType.AWAY);
        ActionTime();
    }

    protected void Ai_D_Close(bool isPvP)
    {
        Debug.Log("D_Close");
        // In PvP the robot walks in while it is farther than the dodge distance and attacks when
        // it is inside the dodge-attack distance. The walking branch leaves aiState unchanged, so
        // it repeats every frame.
        if (isPvP && TargetDistance > actor.DodgeDistance)
        {
            DoMove(MoveType.CLOSE);
        }
        else if(isPvP && TargetDistance < actor.DodgeAtkDistance)
        {
            actionTime = ACTION_OVER;
            aiState = AiState.NORMAL_ATTACK;
            AiNormalAttack();
        }
        else
        {
            Vector3 tv = GameTool.PositionY0(target.playerCenter.position) - GameTool.PositionY0(robot.playerCenter.position);
            tv.Normalize();
            // Dodges toward the target with roughly ±15 degrees of random spread, so repeated
            // dodges are not identical.
            Quaternion nv = Quaternion.Euler(0, Random.Range(-15, 15), 0);
            tv = nv * tv;
            robot.ActionDodgeTo( new Vector2(tv.x, tv.z) );
			    
            WaitNextThink();
        }
    }

    protected void Ai_D_Away()
    {
        Debug.Log("D_Away");
        if (AtEdge())
        {
            // At the edge the dodge heads back toward the centre instead of further away from the
            // target.
            Vector2 v = GetEdgeAwayV();
            robot.ActionDodgeTo(v);

            WaitNextThink();
        }
        else
        {
			Vector3 tv = GameTool.PositionY0(robot.playerCenter.position) - GameTool.PositionY0(target.playerCenter.position);
            tv.Normalize();
            // The ±90 degree spread lets the escape dodge go anywhere in the half-plane facing
            // away from the target.
            Quaternion nv = Quaternion.Euler(0, Random.Range(-90, 90), 0);
            tv = nv * tv;
            robot.ActionDodgeTo(new Vector2(tv.x, tv.z) );
			
            WaitNextThink();
        }
    }
    protected void AiNormalAttack()
    {
		if (actionTime == ACTION_OVER)
        {
            actionTime = Random.value * 2 + 1;
        }
        robot.ActionNormalAttack(target);
        // Once the attack has actually started, a new pick is made; otherwise the call repeats
        // until the timer runs out.
        if (actor.IsNormalAttacking)
        {
            WaitNextThink();
        }
        else
        {
            ActionTime();
        }
    }

    protected void AiSuper()
    {
        robot.ActionStartSuper("Super1");
        WaitNextThink();
    }

    protected void AiXLFake()
    {
		if (actor.animationName.Contains("END"))
        {
            return;
        }
        // While shielded, the robot commits to a 2-second charge-and-retreat. The timer resets to
        // 2 whenever the target attacks, so the feint lasts until the target stops.
        if (actor.IsShield)
        {
            Debug.Log("Shield defend");
            if (actionTime == ACTION_OVER)
            {
                actionTime = 2;
                robot.ActionDoXL();
                robot.ActionShowPrepareXL();
            }
            DoMove(MoveType.AWAY);
            if (target.actor.IsAllAttacking)
            {
                actionTime = 2;
            }
            if (actionTime > 0)
            {
                actionTime -= Time.deltaTime;
            }
            else
            {
                // Only a charge in XS or XM is cut short into XA; any other state just re-thinks.
                if (actor.IsState("XS") ||
					actor.IsState("XM"))
                {
                    robot.ActionCloseXLFull();
                    robot.ChangeState("XA");
                }
                WaitNextThink();
            }
        }
        else
        {
            if (actionTime == ACTION_OVER)
            {
                // The fake charge lasts between 1 and GetXlTime(2) - 0.1 seconds; for example, a
                // value of 3 gives 1 to 2.9 s, so it ends before a real charge would fire.
                actionTime = (Random.value * (actor.GetXlTime(2) - 1.1f) + 1);
                robot.ActionPrepareXL();
                robot.ActionShowPrepareXL();
            }
            DoMove(MoveType.AWAY);
            ActionTime();
        }
    }

    protected void AiXLReal(int homeLevel)
    {
        if (actor.animationName.Contains("END"))
        {
            return;
        }
		// Here actionTime = 1 only marks that preparation has started. It is also the guard for
		// the one-time dodge roll in the FULL phase.
		if (actor.xlState == Actor.XLState.NONE && actionTime == ACTION_OVER)
        {
			actionTime = 1;
            robot.ActionPrepareXL();
            robot.ActionShowPrepareXL();
            DoMove(MoveType.AWAY);
        }

		if (actor.xlState == Actor.XLState.PREPARE)
        {
            // While charging, the robot keeps its distance inside the [XLAiDistanceClose,
            // XLAiDistanceFar] band; inside the band it repeats the last move direction.
            if (TargetDistance < actor.XLAiDistanceClose)
            {
                DoMove(MoveType.AWAY);
            }
            else if (TargetDistance > actor.XLAiDistanceFar)
            {
                DoMove(MoveType.CLOSE);
            }
            else
            {
                DoMove(moveType);
            }

            if (Time.time - actor.xlStartTime > actor.GetXlTime(2))
            {
                robot.ActionDoXL();
            }
        }
		else if (actor.xlState == Actor.XLState.FULL)
        {
            DoMove(MoveType.CLOSE);
            if (TargetDistance < actor.XlAtkDistance)
            {
                robot.ActionDoXLAttack();
                WaitNextThink();
            }
			else if (Time.time - actor.xlStartTime > actor.GetXlTime(3) - 0.2f && actionTime == 1)
            {
                actionTime = 2;
                int tTemp = Random.Range(0, 100);
                // Dodge chance in percent, using integer division: homeLevel 40 gives 70+10, so an
                // 80% chance; homeLevel 10 gives 72%.
                if (tTemp < 70 + homeLevel / 4)
                {
                    robot.ActionDodgeTo(Random.insideUnitCircle * 10);
                    WaitNextThink();
                }
            }
        }
        else
        {
            WaitNextThink();
        }
    }

    /// <summary>
    /// Counts down by the frame time on each call. When the timer expires, it stops any walk,
    /// cancels a charge preparation and picks again.
    /// </summary>
    private void ActionTime()
    {
        if (actionTime > 0)
        {
            actionTime -= Time.deltaTime;
        }
        else
        {
            if (robot.actor.IsState("Move"))
            {
                robot.ChangeState("Stand");
            }
            // Closes any leftover charge preparation so that the next state starts uncharged.
            robot.ActionCloseXlPrepare();
            DoThink();
        }
    }

    protected void DoMove(MoveType type)
    {
        moveType = type;
        switch (moveType)
        {
            case MoveType.AWAY:
                // The destination is the target's position reflected through the robot (2·robot −
                // target). For robot (1,0,0) and target (3,0,0) this gives (−1,0,0).
                robot.ActionMoveTo(GameTool.PositionY0(robot.playerCenter.position) - (GameTool.PositionY0(target.playerCenter.position) - 
                     GameTool.PositionY0(robot.playerCenter.position)), false, false);
                break;
            case MoveType.CLOSE:
                robot.ActionMoveTo(GameTool.PositionY0(target.playerCenter.position), false, false);
                break;
            case MoveType.EDGE:
                // Picks a random point within 70% of the arena radius around the origin, then
                // shifts it 2 units toward the robot. Half the time the robot walks there;
                // otherwise it dodges along the offset from its own position.
                Vector2 tv2 = Random.insideUnitCircle * GameState.BATTLEFIELD_RANGE * 0.7f;
                Vector3 tv3 = Vector3.zero + new Vector3(tv2.x, 0, tv2.y);
                Vector3 tv4 = GameTool.PositionY0(robot.playerCenter.position) - tv3;
                tv4.Normalize();
                tv3 += tv4 * 2;
                if (Random.Range(0, 100) < 50)
                {
                    robot.ActionMoveTo(tv3, false, false);
                }
                else
                {
					Vector2 temp = new Vector2((tv3 - robot.playerCenter.position).x, (tv3 - robot.playerCenter.position).z);
                    robot.ActionDodgeTo(temp);
                }
                break;
        }
    }

    protected float TargetDistance
    {
        get { return Vector3.Distance(GameTool.PositionY0(robot.playerCenter.position), GameTool.PositionY0(target.playerCenter.position)); }
    }

    protected float ZeroDistance
    {
        get
        {
            return Vector3.Distance(
                GameTool.PositionY0(robot.playerCenter.position),
                Vector3.zero);
        }
    }

    /// <summary>
    /// The edge zone is the outer 20% of the arena radius, measured from the world origin.
    /// </summary>
    bool AtEdge()
    {
        return ZeroDistance > GameState.BATTLEFIELD_RANGE * 0.8f;
    }

    protected Vector2 GetEdgeAwayV()
    {
        // Points from the robot toward the origin with up to 45 degrees of random spread.
        Vector3 tv = - GameTool.PositionY0(robot.playerCenter.position);
        tv.Normalize();
        Quaternion nv = Quaternion.Euler(0, Random.Range(-45, 45), 0);
        tv = nv * tv;
        return new Vector2(tv.x, tv.z);
    }
}
