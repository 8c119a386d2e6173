/*
 * Positions a scrollable NGUI map panel of mission points when it starts, and places a hint marker
 * on the point the player should look at. In tutorial mode it only moves the marker to the
 * tutorial point and sets a fixed clip window. Otherwise it picks a point from the current
 * mission's progress. It shifts the panel so that point sits at the origin, clamps the shift to
 * the map bounds, and moves the panel's clip window to follow the shift.
 */
using UnityEngine;
using System.Collections.Generic;
public class PointLogic : MonoBehaviour
{
	public List<GameObject> pointList;
	public GameObject tishiObject;
	public GameObject rightObject;
	public GameObject allPointObject;
	// Use this for initialization
	void Start()
	{
		// The clip size scales with the aspect ratio divided by 1.5. At 1920x1080 the ratio is
		// about 1.185, which gives cx of about 1138 and cy of 640.
		float ratio = (float)Screen.width / (float)Screen.height / 1.5f;
		float cx = 960 * ratio;
		float cy = 640;
		float rightCx = 480 * ratio;
		float rightCy = 320;
		if (PveMission.isTeachWar)
		{
			// teacherPointId is treated as 1-based, and any value of zero or below falls back to
			// the first point.
			int id = Player.Instance.teacherPointId - 1;
			if (id < 0)
			{
				id = 0;
			}
			Vector3 myVector3 = pointList[id].transform.localPosition;
			tishiObject.transform.localPosition = new Vector3(myVector3.x, myVector3.y, myVector3.z);
			gameObject.GetComponent<UIPanel>().clipRange = new Vector4(0.0f, 0.0f, cx, cy);
		}
		else
		{
			Mission mission = Player.Instance.pointManage.getMission(Player.Instance.pveMissionId);
			Vector3 moveV;
			if (mission.isPass())
			{
				UITool.CloseUI(tishiObject);
				gameObject.GetComponent<UIPanel>().clipRange = new Vector4(0.0f, 0.0f, cx, cy);
				// Mission point ids are turned into list indices. Mission 0 subtracts 21 and other
				// missions subtract id*100, so point 205 of mission 2 becomes index 5.
				int id = mission.getMinId();
				if (mission.id == 0)
				{
					id -= 21;
				}
				else
				{
					id -= mission.id * 100;
				}
				moveV = pointList[id].transform.localPosition;
			}
			else
			{
				int id = mission.getMaxPassId();
				if (mission.id == 0)
				{
					id -= 21;
				}
				else
				{
					id -= mission.id * 100;
				}
				moveV = pointList[id].transform.localPosition;
				tishiObject.transform.localPosition = new Vector3(moveV.x, moveV.y, moveV.z);
				pointList[id].SendMessage("initPointWaring");
			}
			// Negating the point position plus the container offset scrolls that point to the
			// panel origin. The clamps below keep each axis at or below zero and no further than
			// rightObject's corner allows.
			float moveX = -(moveV.x + allPointObject.transform.localPosition.x);
			float moveY = -(moveV.y + allPointObject.transform.localPosition.y);
			Debug.Log(moveY);
			if (moveX > 0)
			{
				moveX = 0;
			}
			if (moveY > 0)
			{
				moveY = 0;
			}
			if (rightObject != null)
			{
				if (moveX < rightCx - rightObject.transform.localPosition.x)
				{
					moveX = rightCx - rightObject.transform.localPosition.x;
				}
				if (moveY < rightCy - rightObject.transform.localPosition.y)
				{
					moveY = rightCy - rightObject.transform.localPosition.y;
				}
			}
			Vector3 myPosition = new Vector3(moveX, moveY, 0);
			gameObject.transform.localPosition = myPosition;
			// The clip center moves opposite to the panel, so the visible window stays fixed on
			// screen while the content scrolls.
			gameObject.GetComponent<UIPanel>().clipRange = new Vector4(-moveX, -moveY, cx, cy);
		}
	}
}
