/*
 * Shows a random localized tip on this label and swaps in another random one every six seconds.
 */
using UnityEngine;

public class logotips : MonoBehaviour {
	// Use this for initialization
	void  Start () {
	
		// Range is max-exclusive, so keys run from tipslabel0 to tipslabel13 here.
		int rank = UnityEngine.Random.Range (0, 14);	
		gameObject.GetComponent<UILabel> ().text = Localization.instance.Get ("tipslabel"+rank);
		InvokeRepeating ("ChangeTips", 6, 6);	   //In this method change Tips
	}

	
	void ChangeTips ()
	{
	    
		int rank = UnityEngine.Random.Range (0, 15);

		gameObject.GetComponent<UILabel> ().text = Localization.instance.Get ("tipslabel"+rank);
	}

}
