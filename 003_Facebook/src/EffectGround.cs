using UnityEngine;

/// <summary>
/// A ground effect under a fighter: it keeps to the ground (y 0) below its target, however the
/// target rises.
/// </summary>
public class EffectGround : MonoBehaviour
{
	public Transform target;

	void LateUpdate ()
	{
		if (target != null) {
			transform.position = GameTool.PositionY0 (target.position);
		}
	}
}
