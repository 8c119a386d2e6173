/*
 * Shrinks the camera's orthographic size by 5 units per second each frame, with no lower limit.
 */
using UnityEngine;

public class SizeChange : MonoBehaviour {
	public Camera camera;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		camera.orthographicSize -= Time.deltaTime * 5;
	}
}
