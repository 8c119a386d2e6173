/*
 * One quicksand circle. InitData links it to its FieldSand, stores its life and starts its
 * "sandpool" timer. DoSuction drags an actor toward its center at sandPoolSuctionSpeed per unit of
 * fight time.
 */
using UnityEngine;

public class SandPool : MonoBehaviour
{
    FieldSand sandManager;
    float life;

    public float Range = 15;

    void OnDrawGizmos()
    {
        Gizmos.DrawWireSphere(this.transform.position, Range);
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void InitData(FieldSand sandManager, float life)
    {
        FightTimeManager.instance.SetStartTime("sandpool", true, this);
        this.sandManager = sandManager;
        this.life = life;
    }

    public void DoSuction(ActorController actorController)
    {
        // An actor within one step's pull distance of the center is left in place, so it never
        // overshoots; e.g. speed 2 and DetalTime 0.02 stop it within 0.04.
        if (Vector3.Distance(GameTool.PositionY0(this.transform.position), GameTool.PositionY0(actorController.playerCenter.position))
            <= GameResources.fightDataBase.sandPoolSuctionSpeed * FightTimeManager.instance.DetalTime)
        {
            return;
        }
        // The direction is flattened to the ground plane, so only x and z change.
        Vector3 direct = GameTool.PositionY0(this.transform.position - actorController.playerCenter.position).normalized;

        actorController.transform.Translate(direct * GameResources.fightDataBase.sandPoolSuctionSpeed * FightTimeManager.instance.DetalTime, Space.World);
    }
}
