/*
 * Passes the undecoded reply stream to LogoNetLogic.eventHeat instead of reading any fields here.
 */
using UnityEngine;

public class HeartResponse : GameResponse {
	
	
	public override short CommandID ()
	{
		return CmdID.CMD_HEART;
	}
	
	protected override void DecodeBody (IGameInput input) {
		LogoNetLogic.eventHeat(input);
	}
	
	protected override void Logic ()
	{		

	}
}
