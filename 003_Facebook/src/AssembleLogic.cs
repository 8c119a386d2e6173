/*
 * Runs a garbage-collection pass through GameTool when this object wakes.
 */
using UnityEngine;
 

public class AssembleLogic : MonoBehaviour {
	
	private GameObject assemble;
	private GameObject temp;
   
	void Awake()
    {
        GameTool.GC();
    }
}
