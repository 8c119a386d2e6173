/*
 * Shares CMD_FRIEND_WEARGET with the request; it reads no body and its Logic is empty.
 */
using UnityEngine;

public class GetWearResponse : GameResponse
{
    
	
	public GetWearResponse()
	{
		
	}
	
	public override short CommandID()
	{
		return CmdID.CMD_FRIEND_WEARGET;
	}
	
	protected override void DecodeBody(IGameInput input)
	{
	}
	
	protected override void Logic()
	{
		
	}
}
