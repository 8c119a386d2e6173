/*
 * Reads no fields; receiving the reply sets SettingUI.isSendMessageOk to true through Logic.
 */
using UnityEngine;

public class RenewResponse : GameResponse {
	
	
	public override short CommandID ()
	{
		return CmdID.CMD_RENEW;
	}
	
	protected override void DecodeBody (IGameInput input) {
		Logic ();
		
	}
	
	protected override void Logic ()
	{
		SettingUI.isSendMessageOk = true;
	
	}
}
