/*
 * Reads one status byte. A value of 1 sets SettingUI.isLoad and loads the logo screen. Any other
 * value sets the same flag and shows the localized setwz9 tip if a TipsLogic exists.
 */
using UnityEngine;

public class LoadOldResponse : GameResponse {
	
	
	public override short CommandID ()
	{
		return CmdID.CMD_LOADOLD;
	}
	
	protected override void DecodeBody (IGameInput input) {
		byte requet = input.GetByte();
		if (requet == 1) {
			SettingUI.isLoad = true;
			UITool.loadScreen("logo");
		} else {
			SettingUI.isLoad = true;
			TipsLogic tips=TipsLogic.getTipsLogic();
			if(tips!=null){
				tips.addTips(Localization.instance.Get("setwz9"));
			}
		}
	}
	
	protected override void Logic ()
	{

	}
}
