/*
 * Starts a chip-mission battle; EncodeBody writes nothing, so the id field is not sent.
 */
using UnityEngine;


public class ChipWarStartRequest : GameRequest {
	
	public int id;

	public override short CommandID ()
	{
		return CmdID.CMD_CHIPS_MISSION_WAR_START;
	}
	
	public override byte isReSend ()
	{
		return 1;
	}
	
	protected override void EncodeBody (IGameOutput output) {
	}
}
