/// <summary>
/// Enemy-side operator. Its robots are tagged "NPC", marked as non-player and given a hit collider
/// parented to the robot. Bosses take their endurance flag from boss data and their scale from a
/// percentage, so 150 becomes 1.5. The parameterless JoinFight points the current robot's AI at the
/// opponent's current robot and refreshes the enemy portrait.
/// </summary>
public class FightOperatorEnemy : FightOperator
{
    public FightOperatorEnemy()
    {
        tag = "NPC";
    }

    protected override ActorController CreateFightRobot(Robot robot, int id, bool isBoss)
    {
        ActorController actor = base.CreateFightRobot(robot, id, isBoss);
        Actor a = actor.actor;
        a.isPlayer = false;
        if (isBoss)
        {
            a.isEndure = robot.bossData.isEndure;
            a.scale = robot.scale / 100f;
        }
        HitCollider collider;
        if (!isBoss)
        {
            collider = UnityEngine.Object.Instantiate(FightSceneManager.instance.pvpCollider) as HitCollider;
        }
        else
        {
            // Bosses at scale 1 or below reuse the PVP collider with its radius divided by the
            // scale, so scale 0.5 doubles it. Larger bosses use the PVE collider.
            if (a.scale <= 1)
            {
                collider = UnityEngine.Object.Instantiate(FightSceneManager.instance.pvpCollider) as HitCollider;
                collider.GetComponent<UnityEngine.SphereCollider>().radius /= a.scale;
            }
            else
            {
                collider = UnityEngine.Object.Instantiate(FightSceneManager.instance.pveCollider) as HitCollider;
            }
        }
        collider.target = actor.playerCenter;
        collider.go = actor.gameObject;
        collider.transform.parent = actor.transform;
        collider.transform.localScale = UnityEngine.Vector3.one;
        return actor;
    }

    public override void JoinFight()
    {
        currentFightRobot.SetAI(oppFightOperator.currentFightRobot);
        FightSceneManager.instance.ui.warUI.enemyUI.SetRobotImage();
    }
}
