using UnityEngine;

public class TestBackKey : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// On Android the back button is reported as KeyCode.Escape.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			CloseManager.DoClose();
		}
	}
}
