/*
 * Sends CMD_CRYSTAL_REVIVE with rmb as the only int in the body; the reply sets
 * GameState.crystalReviveRmb.
 */
using UnityEngine;

public class CrystalReviveRequest : GameRequest
{
	public int rmb;

	public CrystalReviveRequest()
	{

	}
	
	public override short CommandID()
	{
		return CmdID.CMD_CRYSTAL_REVIVE;
	}
	
	public override byte isReSend()
	{
		return 1;
	}

	protected override void EncodeBody(IGameOutput output)
	{
		output.PutInt(rmb);
	}
    
	private void DebugString()
	{
	
	}
}
