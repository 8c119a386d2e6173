/*
 * Lets an NGUI widget be dragged and then return to its slot. The first drag event moves it under
 * DragDropRoot.root, places it under the touch on the z=0 plane and raises every child widget's
 * depth by 200. Later drag events apply dragScale and follow the touch delta. On release, Drop
 * restores the saved parent, the Awake position and the depths, then the end scale is set, and the
 * colliders in colliderList, which were disabled during the press, are turned back on.
 */
using System.Collections.Generic;
using UnityEngine;

public class DragDrog2D : MonoBehaviour
{
	public float dragScale = 1.0f;
	public List<GameObject> colliderList;
	public int num;
	/// <summary>
	/// Scale applied on release; zero means reset to 1.
	/// </summary>
	public float enddragScale;

	Transform mTrans;
	bool mPressed;
	int mTouchID;
	bool mIsDragging;
	bool mSticky;
	Transform mParent;
	Vector3 initPostion;
	
	UIRoot mRoot;
	
	Camera uiCamera;
	
	private void Drop ()
	{	//位置还原		
		// Reparents only if the object still sits under the drag root, that is, after a drag
		// actually started; a press without a drag leaves the parent alone.
		if (mParent != null && DragDropRoot.root != null && mTrans.parent == DragDropRoot.root)
		{
			mTrans.parent = mParent;
			NGUITools.MarkParentAsChanged(gameObject);
		}
		mTrans.localPosition = initPostion;
		
		//深度还原
		UIWidget[] widgets = GetComponentsInChildren<UIWidget>();
		for (int i = 0; i < widgets.Length; ++i)
		{
			UIWidget w = widgets[i];
			if (w.depth >= 200)
				w.depth = w.depth-200;
		}
	}
	private void Awake ()
	{
		mTrans = transform;
		initPostion = mTrans.localPosition;
		
	}	
	private void OnDrag (Vector2 delta)
	{
		if (mPressed && UICamera.currentTouchID == mTouchID && enabled)
		{
			if (!mIsDragging)
			{
				mIsDragging = true;
				mParent = mTrans.parent;
				mRoot = NGUITools.FindInParents<UIRoot>(mTrans.gameObject);
				
				//拖动的同时，图片到最前面
				if (DragDropRoot.root != null)
					mTrans.parent = DragDropRoot.root;
				
				//拿到物体的中点距离摄像机的距离
				uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
				Ray ray = uiCamera.ScreenPointToRay(UICamera.lastTouchPosition);
				// Ray parameter at which z reaches 0. For example, origin z -10 with direction z 1
				// gives 10, so the point lands on the UI plane.
				float dist = -ray.origin.z / ray.direction.z;
				
				mTrans.position = ray.GetPoint(dist);
			
				// Don't allow the drag to change the widget's Z coordinate to align it to widgets behind, in case it's in a stack
				Vector3 v = mTrans.localPosition;
				v.z = 0f;
				mTrans.localPosition = v;
				
				//拖动的同时，图片到最前面
				if (DragDropRoot.root != null)
					mTrans.parent = DragDropRoot.root;
				
				//拖动的同时，图片深度变大
				UIWidget[] widgets = GetComponentsInChildren<UIWidget>();
				for (int i = 0; i < widgets.Length; ++i)
				{
					UIWidget w = widgets[i];
					w.depth = w.depth+200;
				}
				
				//Notify widget of change
				NGUITools.MarkParentAsChanged(gameObject);
			}
			else
			{
				setScale(dragScale);
				// pixelSizeAdjustment converts the screen-pixel delta into units of the UIRoot
				// found when the drag started.
				mTrans.localPosition += (Vector3)delta * mRoot.pixelSizeAdjustment;
			}
		}
	}
	public void OnPress (bool isPressed)
	{
		if (enabled)
		{
			if (isPressed)
			{
				if (mPressed) return;
				mPressed = true;
				mTouchID = UICamera.currentTouchID;
				
				// Prevent the hover events while we're dragging items around
				if (UICamera.current != null && !UICamera.current.stickyPress)
				{
					mSticky = true;
					UICamera.current.stickyPress = true;
				}
				
				initcollider(false);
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
			
			mIsDragging = false;
			
			
			Collider col = collider;
			if (col != null)
			{
				// The collider is off while the object is held and on again after release; child
				// button states are refreshed only in that second case.
				col.enabled = !isPressed;

				if (col.enabled)
				{   
				    UIButton btn = gameObject.GetComponentInChildren<UIButton>();
				    if(null != btn)
				    {
				        btn.OnPress(isPressed);
				    }
				    UIImageButton imgBtn = gameObject.GetComponentInChildren<UIImageButton>();
					if(null != imgBtn)
				    {
				        imgBtn.enabled = false;
				        // Switching the component off and on reruns its enable logic, which
				        // refreshes its state.
				        imgBtn.enabled = true;
				    }
				}
			}
			

			if (!isPressed)
			{
				 
				Drop();
				
				// In teaching-drag mode the scale is left as it was during the drag.
				if(TeacherData.isTeachDrag == false)
				{
					if(enddragScale == 0)
					{
						setScale(1.0f);
					}
					else
					{
						setScale(enddragScale);
					}
				}

				initcollider(true);
				
			}
			
		}
	}
	
	void setScale(float num)
	{
		Vector3 v = mTrans.localScale;
		v.x = num;
		v.y = num;
		mTrans.localScale = v;
	}
	public bool getMyPress()
	{
		return mPressed;
	}
	public void initcollider(bool isOpen)
	{
		for(int i = 0;i < colliderList.Count;i++)
		{
			colliderList[i].collider.enabled = isOpen;
		}
	}
}
