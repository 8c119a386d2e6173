/*
 * Heartbeat request with an empty body; the command id alone identifies it.
 */
using UnityEngine;

/// <summary>
/// 发送心跳
/// </summary>
public class HeartRequest : GameRequest {

	public override short CommandID ()
	{
		return CmdID.CMD_HEART;
	}
	
	public override byte isReSend ()
	{
		return 1;
	}
	
	protected override void EncodeBody (IGameOutput output) {
	}
}
