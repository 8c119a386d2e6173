/*
 * Shares CMD_FRIEND_WEARGIVE with the request; it reads no body and its Logic is empty.
 */
using UnityEngine;

public class GiveWearResponse : GameResponse
{
    
	
	public GiveWearResponse()
	{
		
	}
	
	public override short CommandID()
	{
		return CmdID.CMD_FRIEND_WEARGIVE;
	}
	
	protected override void DecodeBody(IGameInput input)
	{
	}
	
	protected override void Logic()
	{
		
	}
}
