/*
 * Sends the isNotify int and then the notifyUrl string, in that order.
 */
using UnityEngine;

public class NotifyRequest : GameRequest {
	
	public int isNotify;
	public string notifyUrl;

	public override short CommandID ()
	{
		return CmdID.CMD_NOTIFY;
	}
	
	public override byte isReSend ()
	{
		return 1;
	}
	
	protected override void EncodeBody (IGameOutput output) {
		output.PutInt(isNotify);
		output.PutString(notifyUrl);
	}
}
