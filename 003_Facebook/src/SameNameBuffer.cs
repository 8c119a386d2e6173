/*
 * Record of a name, two buffer ids, a parts id and pointID (default 22).
 */
using UnityEngine;

public class SameNameBuffer {
	public string name;
	public int bufferId;
	public int buffer2Id;
	public int partsId;
	public int pointID = 22;
}
