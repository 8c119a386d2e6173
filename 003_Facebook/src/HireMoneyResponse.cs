/*
 * Shares CMD_GETHIREMONEY with the request; it reads no body and its Logic is empty.
 */
using UnityEngine;

public class HireMoneyResponse : GameResponse
{
	public HireMoneyResponse()
	{
		
	}
	
	public override short CommandID()
	{
        return CmdID.CMD_GETHIREMONEY;	
	}
	
	protected override void DecodeBody(IGameInput input)
	{	
		
	}
	
	protected override void Logic()
	{
    }
}
