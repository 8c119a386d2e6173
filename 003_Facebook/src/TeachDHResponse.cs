/*
 * Shares CMD_TEACHDH with the request; it reads no body and its Logic is empty.
 */
using UnityEngine;

public class TeachDHResponse : GameResponse
{
	public TeachDHResponse()
	{
		
	}
	
	public override short CommandID()
	{
	 return CmdID.CMD_TEACHDH;	
	}
	
	protected override void DecodeBody(IGameInput input)
	{	
		
	}
	
	protected override void Logic()
	{
    }
}
