/*
 * Reads the server's ad validation result as one boolean and passes it to every handler on the
 * static OnLogic event.
 */
using System;
using UnityEngine;

public class ADValidateResponse : GameResponse {
	
	public static event Action<bool> OnLogic;
	public override short CommandID ()
	{
		return CmdID.CMD_AD_VALIDATE;
	}
	
	protected override void DecodeBody (IGameInput input) {
		bool result = input.GetBoolean ();
		Debug.LogError("ad validated " + result);

		// The event field is null while nobody is subscribed, and invoking it then would throw.
		if (OnLogic != null) {
			OnLogic(result);
		}
	}
	
	protected override void Logic ()
	{
	}
	
	public static void ClearActions() {
		OnLogic = null;
	}
}
