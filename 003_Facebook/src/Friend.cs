/*
 * Serializable record of one friend's profile, including the photo bytes that GiftMessage reads.
 */
using UnityEngine;
using System;

[Serializable]
public class Friend
{
	public string faceBookID;
	public long UId;
	public string name;
	public string url;
	public byte[] photo;
	public int level;
	public int cup;
	public int wear;
	public bool isGive;
	public int rank;
	
	public Friend ()
	{
	}
}
