/*
 * A received gift entry. getPicture returns the sender's photo from Player.Instance.friendMap by
 * facebookId, or null when the sender is not a known friend.
 */
using UnityEngine;
using System;

[Serializable]
public class GiftMessage
{
	
	public long id;
	public int second;
	public long roleid;
	public string name;
	public string facebookId;
	public int type;
	public int contNum;
	
	public GiftMessage ()
	{
	}
	
	public byte[] getPicture ()
	{
		if (Player.Instance.friendMap.ContainsKey (facebookId)) {
			return Player.Instance.friendMap [facebookId].photo;
		} 
		return null;
	}
}
