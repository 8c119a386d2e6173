using UnityEngine;

/// <summary>
/// Spins a ball on its z axis at a random speed.
/// </summary>
public class SameBallRotate : MonoBehaviour {
	private int speed;
	// Use this for initialization
	void Start () {
		// Int overload: 3 to 9 degrees per frame, so speed depends on frame rate.
		speed=Random.Range(3,10);
	
	}
	
	// Update is called once per frame
	void Update () {
		gameObject.transform.Rotate(Vector3.forward*speed);
	}
}
