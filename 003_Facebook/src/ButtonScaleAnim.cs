/*
 * Pulses the object's scale between 1 and 1.1 on all axes, flipping direction at each bound; at
 * 0.2 per second each swing takes about half a second.
 */
using UnityEngine;

public class ButtonScaleAnim : UnityEngine.MonoBehaviour {
	Vector3 v = new Vector3(1, 1, 1);
	Vector3 v1 = new Vector3(1, 1, 1);
	Vector3 v2 = new Vector3(1.1f, 1.1f, 1.1f);
	float speed = 0.2f;

	void Update()
	{
		gameObject.transform.localScale += v * RealTime.deltaTime * speed;
		if (gameObject.transform.localScale.x > 1.1f)
		{
			gameObject.transform.localScale = v2;
			v = -v;
		}
		if (gameObject.transform.localScale.x < 1.0f)
		{
			gameObject.transform.localScale = v1;
			v = -v;
		}
	}
}
