/*
 * Instantiates the PveEnd prefab from Resources under this object on Awake and names it "PveEnd".
 */
using UnityEngine;

public class PveEndLogic : MonoBehaviour {

	private GameObject pveEnd;

	private GameObject temp;

	// Use this for initialization
	void Awake () {
		temp = Resources.Load("UI/prefab/pveEnd/PveEnd", typeof(GameObject)) as GameObject;
		pveEnd = NGUITools.AddChild(gameObject, temp); 
		pveEnd.name = "PveEnd";
		
		temp = null;
	}
	


}
