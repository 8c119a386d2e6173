/*
 * Handles press, click and drag of a 3D object through NGUI events. Selecting it clears isDrag on
 * the objects in colliderList and sets its own, and only a selected object follows the touch.
 * Dragging moves its whole hierarchy onto the named layer and sends messages with num to logic3D.
 * Releasing restores the Default layer, snaps the object back to its Awake position and sends
 * further messages. While it is pressed, the colliders of its neighbours and their items are
 * switched so that only the held object responds.
 */
using System.Collections.Generic;
using UnityEngine;


public class DragDropItem3D: MonoBehaviour
{
	public GameObject logic3D;
	public int num;
	public List<GameObject> colliderList;
	/// <summary>
	/// Layer used while dragging; if it is null or empty, both the layer change and the camera
	/// lookup are skipped.
	/// </summary>
	public string layer;

	Transform mTrans;
	bool mPressed;
	int mTouchID;
	bool mIsDragging;
	bool mSticky;

	Vector3 initPostion;
	float initZ = 16f;
	float initXi = 1.2f;
	Camera uiCamera;

	/// <summary>
	/// Selection flag. OnDrag moves the object only when it is true, and selecting one object
	/// clears it on the others in colliderList.
	/// </summary>
	public bool isDrag = false;
	
	GameObject home;

	void Awake ()
	{
		mTrans = transform;
		initPostion = mTrans.localPosition;
	}
	
	private void Drop ()
	{	
		// Only a press that turned into a drag restores the layer and position and sends the drop
		// messages.
		if(mIsDragging)
		{
			gameObject.layer = LayerMask.NameToLayer("Default");
			Transform[] t1 = gameObject.GetComponentsInChildren<Transform>();
			for(int i = 0;i < t1.Length;i++)
			{
				t1[i].gameObject.layer = LayerMask.NameToLayer("Default");
			}
			
			//回到原位
			mTrans.localPosition = initPostion;
			logic3D.SendMessage("openTishi",num);
			logic3D.SendMessage("robotAnimyDragDown",num);
		}
	}
	
	private void OnDrag (Vector2 delta)
	{
		if (mPressed && UICamera.currentTouchID == mTouchID && enabled && isDrag)
		{
			if (!mIsDragging)
			{
				mIsDragging = true;
				if(layer != null && layer.Length > 0)
				{
					gameObject.layer = LayerMask.NameToLayer(layer);
					uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
					//拖动的同时，图片到最前面
					Transform[] t = gameObject.GetComponentsInChildren<Transform>();
					for(int i = 0;i < t.Length;i++)
					{
						t[i].gameObject.layer = LayerMask.NameToLayer(layer);
					}
				}

                logic3D.SendMessage("closeTishi");

                //开始播放拖动动画
                logic3D.SendMessage("robotAnimyDrag",num);
			}
			else
			{
				//按照比例取得现实世界的坐标像素
				float tempNum = initXi/(uiCamera.transform.localPosition.z/initZ);

				//拿到物体的中点距离摄像机的距离
				Ray ray = uiCamera.ScreenPointToRay(UICamera.lastTouchPosition);

				// The distance to the z=0 plane is divided by tempNum, so a smaller factor puts
				// the object farther along the ray.
				float distZ = -ray.origin.z/ray.direction.z/tempNum;
				Vector3 a = ray.GetPoint(distZ);
				mTrans.position = a;
			}
		}
	}

	void clickLogic()
	{
		if(!isDrag)
		{
			//先关闭其他机器人的拖动功能
			if(colliderList != null)
			{
				for(int i = 0;i < colliderList.Count;i++)
				{
					DragDropItem3D temp = colliderList[i].GetComponentInChildren<DragDropItem3D>();
					if(null != temp)
					{
						temp.isDrag = false;
					}
				}
			}

			isDrag = true;

			logic3D.SendMessage("selelctRobotHome3D",num);
			
		}
		else
		{
			//出钱
			logic3D.SendMessage("hireMoneyClick",num);

			logic3D.SendMessage("selelctRobotHome3D",num);

		}
	}
	void OnClick()
	{
		if(!isDrag)
		{
			//先关闭其他机器人的拖动功能
			if(colliderList != null)
			{
				for(int i = 0;i < colliderList.Count;i++)
				{
					DragDropItem3D temp = colliderList[i].GetComponentInChildren<DragDropItem3D>();
					if(null != temp)
					{
						temp.isDrag = false;
					}
				}
			}
			
			isDrag = true;
			
			logic3D.SendMessage("selelctRobotHome3D",num);
			
		}
		else
		{
			//出钱
			logic3D.SendMessage("hireMoneyClick",num);
			
			logic3D.SendMessage("selelctRobotHome3D",num);
		}
		// Sent on every click, whether or not the object was already selected.
		logic3D.SendMessage("clickAnimation",num);
		
		//同时点击他人机器人，查看他人机器人的属性
		if(GameObject.Find("OtherPlayer") != null)
		{
			GameObject myOhterPlayer = GameObject.Find("OtherPlayer");
			myOhterPlayer.SendMessage("ShowRobotState",num);
		}
		
	}
	public void OnPress (bool isPressed)
	{
		if (enabled)
		{
			if (isPressed)
			{
				if (mPressed) return;
				// Pressing an unselected object runs the selection logic at once, before any drag.
				if(!isDrag)
				{
					clickLogic();
				}
				mPressed = true;
				mTouchID = UICamera.currentTouchID;
				
				// Prevent the hover events while we're dragging items around
				if(!UICamera.current.stickyPress)
				{
					mSticky = true;
					UICamera.current.stickyPress = true;
				}
			}
			else
			{
				mPressed = false;
				if (mSticky)
				{
					mSticky = false;
					UICamera.current.stickyPress = false;
				}
			}
			
			Collider col = collider;
			if (col != null)
			{
				col.enabled = !isPressed;
			}
			
			if (!isPressed)
			{
                 Drop();
			}
			
			mIsDragging = false;	
			
			//跟它同格子内的点击时失效
			if(colliderList != null)
			{
				for(int i = 0;i < colliderList.Count;i++)
				{
					// Neighbour colliders are on while this object is pressed and off after
					// release; outside teaching mode, their items' colliders take the opposite
					// state.
					colliderList[i].collider.enabled = isPressed;
					
					if(TeacherData.isTeachDrag == false)
					{
					DragDropItem3D temp = colliderList[i].GetComponentInChildren<DragDropItem3D>();
					if(null != temp)
					{
						temp.collider.enabled = !isPressed;
					}
					}
				}
			}
		}
	}
	
}
