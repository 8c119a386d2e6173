/*
 * Reports a chip-mission result; only the result boolean is written, so the id field is not sent.
 */
using UnityEngine;


public class ChipsWarEndRequest : GameRequest {
	
	public int id;
	public bool result;

	public override short CommandID ()
	{
		return CmdID.CMD_CHIPS_MISSION_END;
	}
	
	public override byte isReSend ()
	{
		return 1;
	}
	
	protected override void EncodeBody (IGameOutput output) {
		output.PutBoolean(result);
	}
}
