/*
 * Applies the chip-mission end reply: stores the chip name and count, adds a pass to the first
 * chip mission, adds the mood reward and opens the chips end panel.
 */
using UnityEngine;

public class ChipWarEndResponse : GameResponse {
	
	public override short CommandID ()
	{
		return CmdID.CMD_CHIPS_MISSION_END;
	}
	
	protected override void DecodeBody (IGameInput input) {
		Player.Instance.pveWarEndCont.chipName = input.GetString();
		Player.Instance.pveWarEndCont.chipNumber = input.GetInt();
		Player.Instance.chipsMissionList[0].passTimes++;
		Player.Instance.moodGame.addMood(Player.Instance.pveWarEndCont.chipName,Player.Instance.pveWarEndCont.chipNumber);
		FightSceneManager.instance.ui.endUI.Init (WarEndUI.PanelType.CHIPS);
	}
	
	protected override void Logic ()
	{

	}
}
