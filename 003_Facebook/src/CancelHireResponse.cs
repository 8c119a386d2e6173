/*
 * Pairs with CancelHireRequest by command ID; it reads no body fields and its Logic does nothing.
 */
using UnityEngine;

public class CancelHireResponse : GameResponse
{
	public CancelHireResponse()
	{
		
	}
	
	public override short CommandID()
	{
        return CmdID.CMD_CANCELHIRE;	
	}
	
	protected override void DecodeBody(IGameInput input)
	{	
		
	}
	
	protected override void Logic()
	{
    }
}
