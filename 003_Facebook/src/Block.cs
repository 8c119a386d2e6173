/*
 * Plain data holder for a position together with a range and a height value.
 */
using UnityEngine;

public class Block {

	public Vector3 position;
	public float range;
	public float height;

}
