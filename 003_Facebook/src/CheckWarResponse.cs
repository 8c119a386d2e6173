/*
 * Handles the battle-check reply: it clears Load.isSendMessage, compares the returned int with
 * client counters, then resets messageDDD to 0 whatever the result.
 */
using UnityEngine;

public class CheckWarResponse : GameResponse {
	
	
	public override short CommandID ()
	{
		return CmdID.CMD_CHECKWAR;
	}
	
	protected override void DecodeBody (IGameInput input) {
		Logic ();
		int result = input.GetInt();
		// E.g. messageDDD 5 and messageCheck 7 expect 13; any other value reports
		// ResponseError(1).
		if(result != BeelzebubRpcClient.INSTANCE.messageDDD + BeelzebubRpcClient.INSTANCE.messageCheck+1)
			BeelzebubRpcClient.INSTANCE.ResponseError(1);

		BeelzebubRpcClient.INSTANCE.messageDDD = 0;
	}
	
	protected override void Logic ()
	{
		Load.isSendMessage=false;
	}
}
