/*
 * Answers a yes/no prompt. Yes loads "let", tells PveMission to changeScreen and resets
 * Let.reNewCount. No tells PveMission to close PointCont1 and enters a PVE fight. Both clear
 * TotalLogic.isReturnHome.
 */
using UnityEngine;

public class IsLet : MonoBehaviour
{

    public GameObject tweenObject;
    public void yesClick()
    {

        Load.init("let", false);
        GameObject pveMission = GameObject.Find("PveMission");
        pveMission.SendMessage("changeScreen");
        Let.reNewCount = 0;
        TotalLogic.isReturnHome = false;
    }

    public void noClick()
    {
        GameObject pveMission = GameObject.Find("PveMission");
        pveMission.SendMessage("ClosePointCont1");
        UITool.inFight(true, null, GameState.FightMode.PVE);
        TotalLogic.isReturnHome = false;
    }

    public void startDH()
    {
        tweenObject.SendMessage("start");
    }
}
