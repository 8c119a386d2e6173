/*
 * Decodes the CMD_CRYSTAL_MISSION reply into a TurnWar activity entry and static CrystalManager
 * values, then increments Load.count.
 */
using UnityEngine;

public class CrystalMissionResponse : GameResponse
{
	public override short CommandID()
	{
		return CmdID.CMD_CRYSTAL_MISSION;
	}
	
	protected override void DecodeBody(IGameInput input)
	{
		bool isOk = input.GetBoolean();
		// On failure nothing else is read and Logic is not called, so Load.count is not
		// incremented.
		if (!isOk) return;

		GameActivityData turnWar = new GameActivityData();
		turnWar.ID = GameActivityManage.Activity.TurnWar;
		turnWar.needLevel = input.GetInt();
		Player.Instance.gameActivityManage.gameActivityList.Add(turnWar);

		CrystalManager.totalTimes = input.GetInt();	//碎片每日可搜索次数
		CrystalManager.passTimes = input.GetInt(); 	//碎片每日已搜索次数   
		CrystalManager.resetRmb = input.GetInt();	//重置消耗的rmb

		// Exactly six level/count pairs follow and fill indices 0 to 5, so both arrays must hold
		// at least six entries.
		for (int i = 0; i < 6; ++i)
		{
			CrystalManager.crystalLevels[i] = input.GetInt();	//水晶的等级
			CrystalManager.crystalNums[i] = input.GetInt();	//碎片数量
		}

		Logic();
	}
	
	protected override void Logic()
	{		
		Load.count++;
		Load.isSendMessage = false;
	}

	
	private void DebugString()
	{
	
	}
}
