/*
 * Sends CMD_CRYSTAL_MISSION with an empty body; CrystalMissionResponse decodes the reply that has
 * the same command ID.
 */
using UnityEngine;

public class CrystalMissionRequest : GameRequest
{
	public CrystalMissionRequest()
	{

	}
	
	public override short CommandID()
	{
		return CmdID.CMD_CRYSTAL_MISSION;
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
