/*
 * One end of a teleport pair. TranserCheck moves an actor that enters Range to transTo, charges
 * transMp, clears its movement and ends its skill. It then marks the partner firstIn, so the actor
 * is not sent straight back. SetColor shows the color object for the pair index.
 */
using UnityEngine;
using System.Collections.Generic;

public class TransferPoint : MonoBehaviour
{
    /// <summary>
    /// 是否刚刚传送过来的
    /// </summary>
    public bool firstIn;
    public TransferPoint transTo;

    public float Range = 5;

    public List<GameObject> colorList;

    public void TranserCheck(ActorController actorController)
    {
        if (Vector3.Distance(GameTool.PositionY0(actorController.playerCenter.position), this.transform.position) < Range)
        {
            // firstIn is a single flag shared by all actors and is cleared only when a check finds
            // an actor outside Range.
            if (firstIn)
            {
                return;
            }
            else
            {
                // The root moves by the ground-plane gap between transTo and playerCenter, so
                // playerCenter lands over transTo while its offset from the root is kept.
                actorController.transform.position = GameTool.PositionY0(transTo.transform.position) - GameTool.PositionY0(actorController.playerCenter.position) + actorController.transform.position;

                actorController.actor.MpChangeAdd(-GameResources.fightDataBase.transMp);

                actorController.ClearMoveTarget();
                actorController.ChangeState("Stand");

                actorController.skillManager.End();

                transTo.firstIn = true;
            }
        }
        else
        {
            firstIn = false;
        }
    }

    void OnDrawGizmos()
    {
        Gizmos.DrawWireSphere(this.transform.position, Range);
    }

    /// <summary>
    /// Enables only colorList[index]; an index past the end hides all of them.
    /// </summary>
    public void SetColor(int index)
    {
        for (int i = 0; i < colorList.Count; i++)
        {
            if (i == index)
            {
                colorList[i].gameObject.SetActive(true);
            }
            else
            {
                colorList[i].gameObject.SetActive(false);
            }
        }
    }
}
