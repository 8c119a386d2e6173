/*
 * Spins the object about its forward axis by speed degrees every frame.
 */
using UnityEngine;

public class RotateController : MonoBehaviour
{
	public float speed;

	void Update ()
	{
		gameObject.transform.Rotate (Vector3.forward * speed);
	}
}
