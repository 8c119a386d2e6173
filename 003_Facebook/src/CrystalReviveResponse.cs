/*
 * Reads one int from the CMD_CRYSTAL_REVIVE reply into the static GameState.crystalReviveRmb;
 * Logic is empty.
 */
using UnityEngine;

public class CrystalReviveResponse : GameResponse
{
	public override short CommandID()
	{
		return CmdID.CMD_CRYSTAL_REVIVE;
	}
	
	protected override void DecodeBody(IGameInput input)
	{
		GameState.crystalReviveRmb = input.GetInt();
	}
	
	protected override void Logic()
	{		

	}

	
	private void DebugString()
	{
	
	}
}
