/*
 * Lets the object destroy itself through DestroyThis.
 */
using UnityEngine;

public class LittlePoint : MonoBehaviour {

	void Start () {
	
	}
	void Update () {
	
	}

	public void DestroyThis () {
		Destroy(this.gameObject);
	}

	public void EndRedPoint () {
	}

}
