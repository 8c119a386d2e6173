/*
 * Normalises the returned int to 0 or 1 in Player.Instance.isNotify; e.g. 5 becomes 1, and only 0
 * stays 0.
 */
using UnityEngine;

public class NotifyResponse : GameResponse {
	

	public override short CommandID ()
	{
		return CmdID.CMD_NOTIFY;
	}
	
	protected override void DecodeBody (IGameInput input) {
		int notify = input.GetInt();
		if(notify == 0)
		{
			Player.Instance.isNotify = 0;
		}
		else
		{
			Player.Instance.isNotify = 1;
		}
	}
	
	protected override void Logic ()
	{
	}
}
