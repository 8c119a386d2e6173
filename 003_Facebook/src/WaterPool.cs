/*
 * Gives a water area a radius and draws it as a wire sphere in the editor.
 */
using System;
using UnityEngine;

public class WaterPool : MonoBehaviour
{
	public float Range = 5f;

	private void OnDrawGizmos()
	{
		Gizmos.DrawWireSphere(base.transform.position, this.Range);
	}
}
