/*
 * Asks to re-choose chip missions, sending the rmb amount as the single int in the body.
 */
using UnityEngine;


public class ChipsMissionRechoiceRequest : GameRequest {
	
	public int rmb;

	public override short CommandID ()
	{
		return CmdID.CMD_CHIPS_MISSION_RECHOICE;
	}
	
	public override byte isReSend ()
	{
		return 1;
	}
	
	protected override void EncodeBody (IGameOutput output) {
		output.PutInt(rmb);
	}
}
