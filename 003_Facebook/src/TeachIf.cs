/*
 * One start condition of a tutorial step. type picks the check, num or str holds its parameter,
 * and isStart is true only when that check passes against Player and TeacherData state. Types with
 * no branch, such as 13, 14, 18 and 19, return false, which keeps the owning step from starting.
 */
using UnityEngine;
using System;
public class TeachIf
{
    public int type;
    public int num;
    public string str;
    public int[] tindex;
    public TeachIf()
    {
    
    }
    public bool isStart()
    {
        // Types 1 and 20 are opposite level gates: 1 needs levelHome >= num, and 20 needs
        // levelHome < num. With num 5 and level 5, type 1 passes and type 20 fails.
        if (type == 1)
        {
            if (Player.Instance.levelHome >= num)
            {
                return true;
            }
        }
        else if (type == 2)
        {
            if (TeacherData.screen.Equals("pveMission"))
            {
                if (Player.Instance.pvePointId == num)
                {
                    return true;
                }
            }
        }
        else if (type == 3)
        {
            if (TeacherData.screen.Equals("war"))
            {
                if (TeacherData.isEgg)
                {
                    return true;
                }
            }
        }
        else if (type == 4)
        {
            // Types 4 and 12 are opposites. Type 4 passes once point num has a passLevel above 0,
            // and type 12 passes only while it is still 0.
            if (Player.Instance.pointManage.getPointData(num).passLevel > 0)
            {
                return true;
            }
        }
        else if (type == 5)
        {
            if (TeacherData.screen.Equals("war"))
            {
                if (GameState.isPve && Player.Instance.pvePointId == num)
                {
                    return true;
                }
            }
        }
        else if (type == 6)
        {
            if (Player.Instance.isPvpSuccess >= 1)
            {
                return true;
            }
        }
        else if (type == 7)
        {
            if (TeacherData.isRewardOver)
            {
                return true;
            }
        }
        else if (type == 8)
        {
            // Types 8 and 9 compare str with the current screen name and UI name using
            // case-sensitive Equals.
            if (TeacherData.screen.Equals(str))
            {
                return true;
            }
        }
        else if (type == 9)
        {
            if (TeacherData.UI.Equals(str))
            {
                return true;
            }
        }
        else if (type == 10)
        {
            if (Player.Instance.teacherWarState >= num)
            {
                return true;
            }
        }
        else if (type == 11)
        {
            if (Player.Instance.isWarStart)
            {
                return true;
            }
        }
        else if (type == 12)
        {
            if (Player.Instance.pointManage.getPointData(num).passLevel == 0)
            {
                return true;
            }
        }
        else if (type == 15)
        {
            // Types 15 and 16 depend on another step by index. Type 15 needs that step in state 2;
            // type 16 needs it not finished, which includes an index with no step.
            if (Player.Instance.teachManage.isEventOk(num))
            {
                return true;
            }
        }
        else if (type == 16)
        {
            if (!Player.Instance.teachManage.isEventOk(num))
            {
                return true;
            }
        }
        else if (type == 17)
        {
            if (Player.Instance.robotPlayer.isRobotWar())
            {
                return true;
            }
        }
        else if (type == 20)
        {
            if(Player.Instance.levelHome < num)
            {
                return true;
            }
        }
        return false;
    }
}
