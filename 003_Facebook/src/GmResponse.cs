/*
 * Matches the CMD_GMMAIL reply; no body fields are read from it.
 */
using UnityEngine;

public class GmResponse : GameResponse {
	
	
	public override short CommandID ()
	{
		return CmdID.CMD_GMMAIL;
	}
	
	protected override void DecodeBody (IGameInput input) {
	}
	
	protected override void Logic ()
	{
	}
}
