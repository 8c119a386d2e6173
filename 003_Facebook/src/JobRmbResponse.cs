/*
 * Matches the CMD_JOBRMB reply; no body fields are read.
 */
using UnityEngine;

public class JobRmbResponse : GameResponse {
	
	public override short CommandID ()
	{
		return CmdID.CMD_JOBRMB;
	}
	
	
	protected override void DecodeBody (IGameInput input) {
	}
	
	protected override void Logic ()
	{

	}
}
