/*
 * Decodes the CMD_GETHIRECONT reply into Storage totals and per-robot hire fields on
 * spareRobotList, turning each received time into a point on the realtimeSinceStartup clock.
 */
using System.Collections.Generic;
using UnityEngine;

public class HireContResponse : GameResponse
{
    private int num;
    private int id;
    private List<Robot> robotList;

	public HireContResponse()
	{
		
	}
	
	public override short CommandID()
	{
        return CmdID.CMD_GETHIRECONT;	
	}
	
	protected override void DecodeBody(IGameInput input)
	{
        // When abandonOnce is set, this one reply is dropped unread and Logic is skipped, so
        // Load.count is not incremented.
        if (HireMessage.INSTANCE.abandonOnce)
        {
            HireMessage.INSTANCE.abandonOnce = false;
            return;
        }
		robotList = Player.Instance.robotPlayer.spareRobotList;
        num = input.GetInt();
		Storage.rentedRobotTotal = num;
		// The second int is the entry count that drives the loop.
		num = input.GetInt();
		Storage.rentedRobotNum = num;
        for (int i = 0; i < num; i++)
        {
            // id indexes spareRobotList directly and must be in range; a hireTime of 30 received
            // at clock 100.5 is stored as 130.5.
            id = input.GetInt();
            int hireTime = input.GetInt();
            if (hireTime > 0)
            {
                robotList[id].hireTime = hireTime + Time.realtimeSinceStartup;
                robotList[id].isHire = true;
            }
            else
            {
                robotList[id].hireTime = 0;
                robotList[id].isHire = false;
            }

            int moneyTime = input.GetInt();
            robotList[id].hireMoneyWaitTime = moneyTime + Time.realtimeSinceStartup;
            robotList[id].hireGetMoney = input.GetInt();
            robotList[id].hirePlayerName = input.GetString();
            robotList[id].hirePlayerLevel = input.GetInt();
            // A positive hireGetMoney overrides the branch above, clearing isHire and hireTime
            // even when hireTime was positive.
            if (robotList[id].hireGetMoney > 0)
            {
                robotList[id].isHire = false;
                robotList[id].hireTime = 0f;
            }
            robotList[id].hirePlayerOtherUid = input.GetLong();
            robotList[id].hirePlayerCup = input.GetInt();
        }
        Logic();
	}
	
	protected override void Logic()
	{
		// Increments the counter only while Load.count is still 0.
		if(Load.count == 0)
		{
			Load.count++;
			Load.isSendMessage = false;	
		}	
    }
}
