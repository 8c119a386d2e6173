using UnityEngine;

/// <summary>
/// An energy point that flies from where it was made to the super energy bar (p) in a fixed time
/// and is gone when it gets there.
/// </summary>
public class PowerPointFly : MonoBehaviour
{
	public Transform p;
	public float time = 0.5f;

	private Vector3 startPosition;
	private float passTime;

	void Start ()
	{
		startPosition = transform.position;
	}

	void Update ()
	{
		if (p == null) {
			return;
		}
		passTime += Time.deltaTime;
		if (passTime >= time) {
			Destroy (gameObject);
			return;
		}
		transform.position = Vector3.Lerp (startPosition, p.position, passTime / time);
	}
}
