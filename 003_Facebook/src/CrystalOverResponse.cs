/*
 * Shares CMD_CRYSTAL_OVER with the request; it reads no body and its Logic is empty.
 */
using UnityEngine;

public class CrystalOverResponse : GameResponse
{
	public override short CommandID()
	{
		return CmdID.CMD_CRYSTAL_OVER;
	}
	
	protected override void DecodeBody(IGameInput input)
	{

	}
	
	protected override void Logic()
	{		

	}

	
	private void DebugString()
	{
	
	}
}
