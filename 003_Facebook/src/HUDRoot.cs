/*
 * Publishes the GameObject of the most recently awakened HUDRoot through the static go.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Examples/HUD Root")]
public class HUDRoot : MonoBehaviour
{
	static public GameObject go; 

	void Awake () { go = gameObject; }
}
