/*
 * Matches the rename reply without reading any body fields.
 */
using UnityEngine;

public class RenameResponse : GameResponse {
	
	
	public override short CommandID ()
	{
		return CmdID.CMD_RENAME;
	}
	
	protected override void DecodeBody (IGameInput input) {
	}
	
	protected override void Logic ()
	{
	}
}
