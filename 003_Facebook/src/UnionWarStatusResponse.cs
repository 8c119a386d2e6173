/*
 * Replaces GameUnionWarManager's warLogs and rankList on every reply. It reads a counted list of
 * log strings and a counted list of rank records (name, stars, fightTimes). Logic then calls
 * showStatus, after both lists are built.
 */
using System.Collections.Generic;
using UnityEngine;

public class UnionWarStatusResponse : GameResponse
{
    public UnionWarStatusResponse()
    {

    }

    public override short CommandID()
    {
        return CmdID.CMD_UNION_WAR_STATUS;
    }

    protected override void DecodeBody(IGameInput input)
    {
        int num1= input.GetInt();
        Debug.LogError("num1:"+ num1);
        GameUnionWarManager.instance.warLogs = new List<string>();
        if (num1 > 0)
        {
            for (int i = 0; i < num1;  i++)
            {
                // Each string is inserted at the front, so the list ends up in reverse arrival
                // order: logs a, b, c become c, b, a.
                GameUnionWarManager.instance.warLogs.Insert(0, input.GetString()) ;
            }
        }
        int num2 = input.GetInt();
        Debug.LogError("num2:" + num2);
        GameUnionWarManager.instance.rankList = new List<GameUnionWarManager.RankData>();
        if (num2 > 0)
        {
            for (int i = 0; i < num2; i++)
            {
                GameUnionWarManager.RankData rd = new GameUnionWarManager.RankData();
                rd.name = input.GetString();
                rd.stars = input.GetInt();
                rd.fightTimes = input.GetInt();
                bool isShow = false;
                // Each record is placed before the first entry with fewer stars, and equal stars
                // keep arrival order; for example, 2, 7, 7 become 7, 7, 2 with the first 7
                // leading.
                for (int ii = 0; ii < GameUnionWarManager.instance.rankList.Count; ii++)
                {
                    if (rd.stars > GameUnionWarManager.instance.rankList[ii].stars)
                    {
                        GameUnionWarManager.instance.rankList.Insert(ii, rd);
                        isShow = true;
                        break;
                    }
                }
                if (!isShow)
                    GameUnionWarManager.instance.rankList.Add(rd);
            }
        }
        Logic();
    }

    protected override void Logic()
    {
        GameUnionWarManager.instance.showStatus();
    }



}
