using UnityEngine;

/// <summary>
/// The hit sphere of an enemy fighter: it stays on the fighter's centre (target), which moves with
/// the animation; go is the fighter it stands for.
/// </summary>
public class HitCollider : MonoBehaviour
{
	public Transform target;
	public GameObject go;

	void LateUpdate ()
	{
		if (target != null) {
			transform.position = target.position;
		}
	}
}
