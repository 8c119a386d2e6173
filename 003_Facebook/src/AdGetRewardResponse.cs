/*
 * Matches the ad reward reply without reading any body fields, and ClearActions detaches every
 * handler from the static OnLogic event.
 */
using System;
using UnityEngine;

public class ADGetRewardResponse : GameResponse {
	
	public static event Action<bool> OnLogic;
	
	public override short CommandID ()
	{
		return CmdID.CMD_AD_GETREWARD;
	}
	
	protected override void DecodeBody (IGameInput input) {
	}
	
	protected override void Logic ()
	{
	}
	
	public static void ClearActions() {
		OnLogic = null;
	}
}
