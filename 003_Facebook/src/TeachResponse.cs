/*
 * Shares CMD_TEACH with the request; it reads no body and its Logic is empty.
 */
using UnityEngine;

public class TeachResponse : GameResponse
{
	public TeachResponse()
	{
		
	}
	
	public override short CommandID()
	{
	 return CmdID.CMD_TEACH;	
	}
	
	protected override void DecodeBody(IGameInput input)
	{	
		
	}
	
	protected override void Logic()
	{
    }
}
