/// <summary>
/// A fighting robot's place in the fight: READY before it joins or after it is changed out, FIGHT
/// while it is on the field, DEAD once it has died.
/// </summary>
public enum ActorState
{
	READY,
	FIGHT,
	DEAD
}
