/*
 * Sends CMD_FRIEND_CONT with an empty body; FriendConstResponse handles the reply.
 */
using UnityEngine;

public class FriendContRequest : GameRequest
{
	public FriendContRequest()
	{
		
	}
	
	public override short CommandID()
	{	
		return CmdID.CMD_FRIEND_CONT;
	}
	
	public override byte isReSend()
	{
		return 1;
	}
	
	protected override void EncodeBody(IGameOutput output)
	{
	
	}
}
