/*
 * Shows a boss detail panel for one point and keeps a preview robot built from that point's reward
 * parts. init fills the name, description and buffer labels from the first reward part, replaces
 * any earlier preview under robotObject, and starts the opening tween. The static isContOpen flag
 * is set by PointCont1.openBossCont before it sends init. When the flag is set, endUI and
 * openPointCont clear it and just reopen pointCont1. Otherwise openPointCont reloads the boss list
 * and sends startUI so pointCont1 fills itself again.
 */
using UnityEngine;
using System.Collections.Generic;

public class BossContUI : MonoBehaviour {
    public UILabel nameLabel;
    public UILabel robotContLabel;
    public UILabel bufferContLabel;
    public GameObject robotObject;
    public GameObject tweenObject;
    public GameObject pointCont1;
    public GameObject checkButton;
    /// <summary>
    /// Static, so one flag is shared by every instance; it is cleared whenever it is read as true.
    /// </summary>
    public static bool isContOpen = false;
    private int mypointId;
    private GameObject mydefault;

    void Start() {
    }
    public void init(int pointId) {
        mypointId = pointId;
        PointManage pointManage = Player.Instance.pointManage;
        PointData point = pointManage.getPointData(pointId);
        // The check button is visible only while the point is open.
        if (point.isOpen)
        {
            UITool.OpenUI(checkButton);
        }
        else
        {
            UITool.CloseUI(checkButton);
        }
            List<Parts> rewardList = point.getRewardPartList();
            // Only the first reward part supplies the name keys and the buffer lookup, so an empty
            // reward list throws here.
            string name = rewardList[0].getPersonName();
        nameLabel.text = Localization.instance.Get(name);
        robotContLabel.text = Localization.instance.Get(name + "Boss");
        Buffer buffer = Player.Instance.bufferDataManage.getSameNameBuffer(rewardList[0].getActorName());
        int bufferId = buffer.id;
        bufferContLabel.text = Player.Instance.bufferDataManage.getSameNameBufferCont(bufferId);
        // Destroying the previous preview keeps at most one "myDefault" child under robotObject
        // across repeated init calls.
        if (mydefault != null)
        {
            Destroy(mydefault);
        }
        Robot trueRobot = new Robot();
        for (int j = 0; j < rewardList.Count; j++)
        {
            trueRobot.addParts(rewardList[j].type, rewardList[j]);
        }
        GameObject defaultRobot = Resources.Load("UI/prefab/defalut", typeof(GameObject)) as GameObject;
        defaultRobot.transform.localPosition = Vector3.zero;
        // The clone is parented under robotObject and takes robotObject's layer.
        mydefault = NGUITools.AddChild(robotObject, defaultRobot);
        mydefault.layer = robotObject.layer;
        defaultRobot = null;
        mydefault.name = "myDefault";
        // The assembled robot reaches the clone only through this message, so the prefab needs a
        // component that handles CreateActor1.
        mydefault.SendMessage("CreateActor1", trueRobot);
        tweenObject.GetComponent<AnimUILogic>().start();
    }
    public void closeUI() {
        tweenObject.GetComponent<AnimUILogic>().close();
    }
    public void endUI() {
        UITool.CloseUI(gameObject);
        if (isContOpen)
        {
            isContOpen = false;
            UITool.OpenUI(pointCont1);
        }
    }
    public void openPointCont()
    {
        UITool.CloseUI(this.gameObject);
        
        if (isContOpen)
        {
            isContOpen = false;
            UITool.OpenUI(pointCont1); 
        }
        else
        {
            Player.Instance.pointManage.initBossRobotList(mypointId);
            UITool.OpenUI(pointCont1);
            pointCont1.SendMessage("startUI", mypointId);
        }
    }
}
