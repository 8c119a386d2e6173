/*
 * Shares CMD_TEACHMENU with the request; it reads no body and its Logic is empty.
 */
using UnityEngine;

public class TeachMenuResponse : GameResponse
{
	public TeachMenuResponse()
	{
		
	}
	
	public override short CommandID()
	{
	 return CmdID.CMD_TEACHMENU;	
	}
	
	protected override void DecodeBody(IGameInput input)
	{	
		
	}
	
	protected override void Logic()
	{
    }
}
