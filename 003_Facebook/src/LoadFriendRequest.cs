/*
 * Sends CMD_FRIEND_DOWN with the friend count followed by each friend's faceBookID string.
 */
using System.Collections.Generic;
using UnityEngine;

public class LoadFriendRequest : GameRequest {
	public List<Friend> list;

	public LoadFriendRequest()
	{
		
	}
	
	public override short CommandID()
	{	
		return CmdID.CMD_FRIEND_DOWN;
	}
	
	public override byte isReSend()
	{
		return 1;
	}
	
	protected override void EncodeBody(IGameOutput output)
	{
		// list must be set before encoding; an empty list sends only a count of 0.
		output.PutInt(list.Count);
		for(int i = 0; i < list.Count; i++)
		{
			output.PutString(list[i].faceBookID);
		}
	}
}
