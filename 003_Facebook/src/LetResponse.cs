/*
 * Shares CMD_LET with the request; it reads no body and its Logic is empty.
 */
using UnityEngine;

public class LetResponse : GameResponse
{
	public LetResponse()
	{
		
	}
	
	public override short CommandID()
	{
        return CmdID.CMD_LET;	
	}
	
	protected override void DecodeBody(IGameInput input)
	{	
		
	}
	
	protected override void Logic()
	{
    }
}
