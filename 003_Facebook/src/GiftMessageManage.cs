/*
 * Keeps received gifts as a list in arrival order. Lookup goes by position and removal by
 * reference, so removing one shifts later indexes down.
 */
using UnityEngine;
using System.Collections.Generic;

public class GiftMessageManage
{
	public List<GiftMessage> giftList = new List<GiftMessage> ();
	
	public GiftMessageManage ()
	{
	}
	
	public GiftMessage getGiftMessage (int i)
	{
		return giftList [i];
	}
	
	public void deleteGiftMessage (GiftMessage giftMessage)
	{
		giftList.Remove (giftMessage);
	}

	public void clearGiftMessage(){
		giftList.Clear();
	}
	
}
