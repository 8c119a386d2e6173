/*
 * Sends CMD_CRYSTAL_OVER with an empty body; its paired response reads nothing.
 */
using UnityEngine;

public class CrystalOverRequest : GameRequest
{
	public CrystalOverRequest()
	{

	}
	
	public override short CommandID()
	{
		return CmdID.CMD_CRYSTAL_OVER;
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
