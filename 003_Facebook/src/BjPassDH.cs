/*
 * Keeps the mission this component acts on and reacts when a mission is reported as passed. The
 * first time a passed mission with an id below the player's maxMissionId comes in, it opens the
 * "0|talk106" talk through the "netTotalLogic" object, flags the mission and sends job action 20.
 * closeUI opens the same talk on its own. CanGetDiamonds asks the PveMission diamond UI.
 */
using UnityEngine;

public class BjPassDH : MonoBehaviour {

    Mission myMission;

    GameObject pveMission;

    /**
     * 初始化
     */
    public void init(Mission mission)
    {

        myMission = mission;
        pveMission = GameObject.Find("PveMission");
    }

    public void startBjDH(Mission mission)
    {
        if (mission.isPass())
        {

            // 首关
            if (mission.isOnePass == 0
                && mission.id < Player.Instance.pointManage.maxMissionId)
            {
                
            GameObject netTotalLogic = GameObject.Find("netTotalLogic");
            netTotalLogic.SendMessage("openNoteachTalk", "0|talk106");
                // Setting the flag to 1 keeps this block from running again for the same mission
                // object.
                mission.isOnePass = 1;
                CheckWarMessage INSTANCE = CheckWarMessage.INSTANCE;
                INSTANCE.sendJobAction(20, null);
            }
        }
        this.myMission = mission;
    }

    /// <summary>
    /// 通过关卡后 点击屏幕
    /// </summary>
    public void closeUI()
    {

        GameObject netTotalLogic = GameObject.Find("netTotalLogic");
        netTotalLogic.SendMessage("openNoteachTalk", "0|talk106");
    }

    private bool CanGetDiamonds()
    {
        // Returns false when no PveMission object exists, so the caller needs no null check.
        if(GameObject.Find("PveMission")!=null)
        {

            GameObject pveMission = GameObject.Find("PveMission");
            if(pveMission.GetComponent<PveMission>().pveDiamondUI.GetIsCanDiamonds())
                return true;
        }

        return false;
    }

    public void OpenRect()
    {

    }
}
