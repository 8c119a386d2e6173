/*
 * Matches the chip-mission start reply without reading any body fields.
 */
using UnityEngine;

public class ChipWarStartResponse : GameResponse {
	
	
	public override short CommandID ()
	{
		return CmdID.CMD_CHIPS_MISSION_WAR_START;
	}
	
	protected override void DecodeBody (IGameInput input) {
	}
	
	protected override void Logic ()
	{

	}
}
