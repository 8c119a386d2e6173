/*
 * Asks the server to validate an ad view, sending only the configured ad platform string as its
 * body.
 */
using UnityEngine;

public class ADValidateRequest : GameRequest {

	public override short CommandID (){
		return CmdID.CMD_AD_VALIDATE;
	}
	
	public override byte isReSend ()
	{
		return 1;
	}

	protected override void EncodeBody (IGameOutput output) {
		output.PutString(GameResources.fightDataBase.adPlatform);
	}
}
