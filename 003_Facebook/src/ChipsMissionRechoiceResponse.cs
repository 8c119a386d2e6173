/*
 * Stores the returned int in the static ChipsMission.resetRmb, where other code can read it, and
 * logs the value.
 */
using UnityEngine;

public class ChipsMissionRechoiceResponse : GameResponse {
	public override short CommandID ()
	{
		return CmdID.CMD_CHIPS_MISSION_RECHOICE;
	}
	
	protected override void DecodeBody (IGameInput input) {
		ChipsMission.resetRmb = input.GetInt();

		Debug.LogError("resetRmb " +ChipsMission.resetRmb);

	}
	
	protected override void Logic ()
	{


	}
}
