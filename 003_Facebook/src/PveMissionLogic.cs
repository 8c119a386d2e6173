using UnityEngine;

public class PveMissionLogic : MonoBehaviour
{
	// Use this for initialization
	void Awake ()
	{
	}
	

}
