/*
 * Sends CMD_GETHIRECONT with an empty body; HireContResponse fills in hire state on the spare
 * robots.
 */
using UnityEngine;

public class HireContRequest : GameRequest
{
	public HireContRequest()
	{

	}
	
	public override short CommandID()
	{
		return CmdID.CMD_GETHIRECONT;
	}
	
	public override byte isReSend()
	{
		return 1;
	}
	 
	protected override void EncodeBody(IGameOutput output)
	{
        
	}

	private void DebugString()
	{
		
	}
}
