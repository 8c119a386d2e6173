/*
 * Turns horizontal drags into a limited yaw of the object named Main Camera, offset from
 * HomeRobotManager.cameroV. On release it starts that object's TweenRotation from the current
 * angle.
 */
using UnityEngine;

public class DragScreen : MonoBehaviour
{
	public Transform root;
	public GameObject homeObject;
 
	float x;
	bool mPressed;
	GameObject myObject;
	float ry;
	float scale = 7f;
	/// <summary>
	/// Dead zone, in accumulated drag pixels, before any rotation starts.
	/// </summary>
	float a = 30f;

	void Start()
	{
		myObject = GameObject.Find("Main Camera");
	}
	
	void OnClick ()
	{
		homeObject.SendMessage("closeDownIcon");
	}
	
	void OnDrag (Vector2 delta)
	{
		if(enabled && mPressed)
		{
			x -= delta.x;

			DragLogic();
		}
	}
	
	void DragLogic()
	{
		if(NGUITools.GetActive(myObject) && (Mathf.Abs(x) > a))
		{
			if(x < 0)
			{
				// With x at -32 and a root scale of 0.01, this gives (-32+30)*7*0.01 = -0.14
				// degrees; the result is clamped at -10.
				ry =(x+a) * scale * root.localScale.x;
				if(ry < -10)
				{
					ry = -10;
				}
				myObject.transform.localEulerAngles = new Vector3(HomeRobotManager.cameroV.x, HomeRobotManager.cameroV.y + ry, 0);
			}
			else
			{
				
				ry =(x-a) * scale * root.localScale.x;
				if(ry > 10)
				{
					ry = 10;
				}
				myObject.transform.localEulerAngles = new Vector3(HomeRobotManager.cameroV.x, HomeRobotManager.cameroV.y + ry, 0);
			}
		}
	}
	
	public void OnPress (bool isPressed)
	{
		if (enabled)
		{
			if (isPressed)
			{
				// The accumulated drag restarts at each press.
				x = 0f;
				mPressed = true;
			}
			else
			{
				mPressed = false;
				
				if(myObject != null)
				{
					TweenRotation mr = myObject.GetComponent<TweenRotation>();
					if(null != mr)
					{
						TweenRotation.MyStart(mr, -1);
						mr.from = myObject.transform.localEulerAngles;
					}
				}
			}
		}
	}
}
