/*
 * Sends the cont and email strings, in that order, as a CMD_GMMAIL request.
 */
using UnityEngine;

public class GmRequest : GameRequest {
	
	public string cont;
	public string email;

	public override short CommandID ()
	{
		return CmdID.CMD_GMMAIL;
	}
	
	public override byte isReSend ()
	{
		return 1;
	}
	
	protected override void EncodeBody (IGameOutput output) {
		output.PutString(cont);
		output.PutString(email);
	}
}
