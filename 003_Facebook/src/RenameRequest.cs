/*
 * Sends the requested userName as the only string in the rename body.
 */
using UnityEngine;

public class RenameRequest : GameRequest {
	
	
	public string userName;

	public override short CommandID ()
	{
		return CmdID.CMD_RENAME;
	}
	
	public override byte isReSend ()
	{
		return 1;
	}
	
	protected override void EncodeBody (IGameOutput output) {
		output.PutString(userName);
	}
}
