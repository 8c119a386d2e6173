/*
 * Base for battlefield hazards: SplitData reads a split configuration line and EffectCheck applies
 * the hazard to one actor.
 */
using UnityEngine;

public abstract class FieldEffect : MonoBehaviour
{
    public abstract void SplitData(string[] dataStr);

    public abstract void EffectCheck(ActorController actorController);
}
