/*
 * Sends the account, name and code strings, in that order, under CMD_LOADOLD.
 */
using UnityEngine;

public class LoadOldRequest : GameRequest {
	
	public string account;
	public string name;
	public string code;

	public override short CommandID ()
	{
		return CmdID.CMD_LOADOLD;
	}
	
	public override byte isReSend ()
	{
		return 1;
	}
	
	protected override void EncodeBody (IGameOutput output) {
		output.PutString(account);
		output.PutString(name);
		output.PutString(code);
	}
}
