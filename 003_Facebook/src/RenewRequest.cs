/*
 * The body is empty; the command id alone carries the request.
 */
using UnityEngine;
/// <summary>
/// 发送补充体力
/// </summary>
public class RenewRequest : GameRequest {

	public override short CommandID ()
	{
		return CmdID.CMD_RENEW;
	}
	
	public override byte isReSend ()
	{
		return 1;
	}
	
	protected override void EncodeBody (IGameOutput output) {
	}
}
