/*
 * Reads one int from the CMD_CRYSTAL_RESET reply into the static CrystalManager.resetRmb; Logic is
 * empty.
 */
using UnityEngine;

public class CrystalResetResponse : GameResponse
{
	public override short CommandID()
	{
		return CmdID.CMD_CRYSTAL_RESET;
	}
	
	protected override void DecodeBody(IGameInput input)
	{
		CrystalManager.resetRmb = input.GetInt();
	}
	
	protected override void Logic()
	{		

	}

	
	private void DebugString()
	{
	
	}
}
