/*
 * Drives one point node on the mission map. Start reads the node's point data and enables the
 * collider only for open points. It also swaps sprite names to match the open state, hides or
 * greys level stars by passLevel, and switches tx1 and tx2 by whether point pointId+1 is open.
 * OnClick refuses ids up to 20 other than Player.Instance.teacherPointId with a tip. Otherwise it
 * loads the boss list and asks the PveMission object to open either the boss panel
 * (startPointContUI1) or the normal panel (startPointContUI).
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class Point : MonoBehaviour
{

    public int pointId;
    public List<GameObject> levelList;
    private GameObject pveMission;
    public UISprite sprite;
    public GameObject tx1;
    public GameObject tx2;
    // Use this for initialization
    void Start()
    {
        // The PveMission object is found once here; OnClick and clickBoss send to this stored
        // reference.
        pveMission = GameObject.Find("PveMission");
        PointManage pointManage = Player.Instance.pointManage;
        PointData point = pointManage.getPointData(pointId);
        UIButton uiButton = gameObject.GetComponent<UIButton>();
        BoxCollider boxCollider = gameObject.GetComponent<BoxCollider>();
        if (point.isOpen)
        {
            // With the collider off, the node receives no clicks, so closed points cannot be
            // opened.
            boxCollider.enabled = true;
            if (sprite.spriteName.Equals("point2"))
            {
                sprite.spriteName = "point1";
            }
        }
        else
        {
            boxCollider.enabled = false;
            if (sprite.spriteName.Equals("point2"))
            {
                sprite.spriteName = "point2";
            }
            else if (sprite.spriteName.Equals("point4"))
            {
                sprite.spriteName = "point5";
            }
        }
        // passLevel 0 hides all three stars. passLevel 2 sets only index 2 to sprite "0", and
        // indices 0 and 1 keep their sprite. levelList needs at least three entries.
        int num = point.passLevel;
        if (num < 1)
        {
            for (int i = 0; i < 3; i++)
            {
                UITool.CloseUI(levelList[i]);
            }
        }
        else
        {
            for (int i = num; i < 3; i++)
            {
                levelList[i].GetComponent<UISprite>().spriteName = "0";
            }
        }
        // The next point may not exist; nothing changes when the lookup returns null or when tx2
        // is unassigned.
        PointData point1 = pointManage.getPointData(pointId+1);
        if (point1 != null)
        {
            if (point1.isOpen)
            {
                if (tx2 != null)
                {
                    UITool.OpenUI(tx2);
                    UITool.CloseUI(tx1);
                }
            }
            else
            {
                if (tx2 != null)
                {
                    UITool.OpenUI(tx1);
                    UITool.CloseUI(tx2);
                }
            }
        }

    }
    void OnClick()
    {
        // With teacherPointId 5, clicking point 5 or 21 opens a panel, while point 6 only shows
        // the "noTeachMission" tip.
        if (pointId <= 20 && pointId != Player.Instance.teacherPointId)
        {
            TipsLogic.getTipsLogic().addTips(Localization.instance.Get("noTeachMission"));
        }
        else
        {
            Player.Instance.pointManage.initBossRobotList(pointId);

            PointData m_point = Player.Instance.pointManage.getPointData(pointId);
            if (m_point.isBoss==1)
            {
                pveMission.SendMessage("startPointContUI1", pointId);
            }
            else
            {
                pveMission.SendMessage("startPointContUI", pointId);
            }

        }
    }
    /// <summary>
    /// 设置任务二开启黑点
    /// </summary>
    public void initPointWaring()
    {
        if (sprite.spriteName.Equals("point2"))
        {
            sprite.spriteName = "point3";

        }
        else if (sprite.spriteName.Equals("point4")) 
        {
            sprite.spriteName = "point6";
        }
    }
    public void clickBoss()
    {
        pveMission.SendMessage("openMyBossCont",pointId);
    }
}
