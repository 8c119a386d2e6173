/*
 * Shares CMD_STARTHIRE with the request; it reads no body and its Logic is empty.
 */
using UnityEngine;

public class HireStartResponse : GameResponse
{
	public HireStartResponse()
	{
		
	}
	
	public override short CommandID()
	{
        return CmdID.CMD_STARTHIRE;	
	}
	
	protected override void DecodeBody(IGameInput input)
	{	
		
	}
	
	protected override void Logic()
	{
    }
}
