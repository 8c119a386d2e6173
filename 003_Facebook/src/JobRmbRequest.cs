/*
 * Sends jobId and rmb, followed by the player's money and exp, which are read from Player.Instance
 * when the body is encoded.
 */
using UnityEngine;

public class JobRmbRequest : GameRequest {
	
	public int jobId;
	public int rmb;

	public override short CommandID ()
	{
		return CmdID.CMD_JOBRMB;
	}
	
	public override byte isReSend ()
	{
		return 1;
	}
	
	protected override void EncodeBody (IGameOutput output) {
		output.PutInt(jobId);
		output.PutInt(rmb);
		output.PutLong(Player.Instance.money);
		output.PutInt(Player.Instance.exp);
	}
}
