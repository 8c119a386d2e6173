/*
 * Base for one side of a fight. It builds an ActorController for each Robot, keeps them in
 * fightRobots and tracks which one is fighting now. Call SetOppActor before JoinFight, because
 * JoinFight reads the opponent's current robot. Call CreateRobots before any robot switching,
 * since switching indexes into fightRobots. Subclass constructors set tag, which is passed to
 * every actor, and they supply the parameterless JoinFight hook. The camera focus follows the
 * current robot's center point.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class FightOperator
{
    protected string tag;
    public List<ActorController> fightRobots;
    public ActorController currentFightRobot;
    public Transform cameraFocus;
    public int currentIndex;
    public int combo;
    public int currentMp;
    public Vector3 robotPositon;
    public FightOperator oppFightOperator;
    public abstract void JoinFight();
    public FightOperator()
    {
        fightRobots = new List<ActorController>();
    }
    /// <summary>
    /// 设置对手操作者
    /// </summary>
    /// <param name="oppFightOperator"></param>
    public void SetOppActor(FightOperator oppFightOperator)
    {
        this.oppFightOperator = oppFightOperator;
    }

    /// <summary>
    /// Robot ids follow list order starting at 0.
    /// </summary>
    public void CreateRobots(List<Robot> robots, bool isBoss)
    {
        int i = 0;
        foreach (Robot robot in robots)
        {
            fightRobots.Add(CreateFightRobot(robot, i++, isBoss));
            GameTool.GC();
        }
    }

    protected virtual ActorController CreateFightRobot(Robot robot, int id, bool isBoss)
    {
        ActorController Robott = CreateActor(robot, isBoss, id);
        // The true argument includes inactive children, so the whole hierarchy goes to the Robot
        // layer. The robot then stays inactive until it joins the fight.
        foreach (Transform t in Robott.GetComponentsInChildren<Transform>(true))
        {
            t.gameObject.layer = LayerMask.NameToLayer("Robot");
        }
        Robott.gameObject.SetActive(false);
        return Robott;
    }


    private ActorController CreateActor(Robot robot, bool isBoss, int id)
    {
        // Each robot gets a root object from the scene manager. The weapon type then indexes the
        // weapon name table and both the attack and animation data arrays.
        GameObject robotRoot = FightSceneManager.instance.GetRobotRoot();
        robotRoot.SetActive(true);
        InitFightParts ifp = robotRoot.GetComponentInChildren<InitFightParts>();

        ifp.weaponType = robot.WeaponType;
        string weaponName = Constant.weaponTypeNames[(int)ifp.weaponType];
        ifp.CreateRobot(robot, FightSceneManager.instance.partsRoot);

        Actor actor = new Actor(weaponName, robot);
        actor.attackDatas = GameResources.attackDatas[(int)ifp.weaponType];
        actor.animDatas = GameResources.animDatas[(int)ifp.weaponType];
        actor.isBoss = isBoss;

        ActorController ac = robotRoot.GetComponentInChildren<ActorController>();
        ac.InitActor(weaponName, actor, id, tag, this);
        return ac;
    }

    /// <summary>
    /// The index steps forward with wraparound and skips DEAD robots, so at least one robot must be
    /// not DEAD or the loop never ends. The chosen robot joins and then enters the Birth state.
    /// </summary>
    public ActorController NextFightRobot()
    {
        do
        {
            currentIndex = NextIndex();
        } while (fightRobots[currentIndex].actor.actorState == ActorState.DEAD);
        JoinFight(currentIndex);
        currentFightRobot.ChangeState("Birth");
        return currentFightRobot;
    }

    /// <summary>
    /// For example, with 3 robots and currentIndex 2, the result is 3 % 3 = 0.
    /// </summary>
    protected int NextIndex()
    {
        int i = currentIndex;
        i++;
        i %= fightRobots.Count;
        return i;
    }

    public void JoinFight(int i)
    {
        currentIndex = i;
        currentFightRobot = fightRobots[i];
        currentFightRobot.ChangeState("Stand");
        currentFightRobot.JoinFight();
        // The new robot faces the opponent only when the opponent already has a current robot.
        if (oppFightOperator.currentFightRobot != null)
        {
            currentFightRobot.transform.LookAt(oppFightOperator.currentFightRobot.playerCenter.position);
        }
        SetCameraFocus();
    }

    public void SetCameraFocus()
    {
        cameraFocus = currentFightRobot.playerCenter;
    }
    public void ReleaseCameraFocus()
    {
        cameraFocus = null;
    }

    public void ShowStartAnim()
    {
        currentFightRobot.skillManager.SetSuper("Start", currentFightRobot);
        currentFightRobot.skillManager.SetHitedActor(oppFightOperator.currentFightRobot);
    }

    /// <summary>
    /// Null entries are skipped, and an empty list counts as all dead.
    /// </summary>
    public bool AllDead
    {
        get
        {
            foreach (ActorController actor in fightRobots)
            {
                if (actor == null) continue;
                if (actor.actor.actorState != ActorState.DEAD)
                    return false;
            }
            return true;
        }
    }

    public int DeadCount
    {
        get
        {
            int c = 0;
            foreach (ActorController actor in fightRobots)
            {
                if (actor.actor.actorState == ActorState.DEAD)
                    c++;
            }
            return c;
        }
    }

}
