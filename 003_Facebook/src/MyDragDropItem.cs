/*
 * Drag-and-drop for NGUI widgets that can land in a container. The first drag event moves the
 * object under DragDropRoot.root at the touch point and raises child widget depths by 100; later
 * events apply dragScale and follow the touch delta. On release, Drop reparents it to the
 * DragDropContainer last hit by the UI camera, or back to its original parent. It then lowers the
 * depths and asks the nearest UITable and UIGrid to reposition, and the end scale is applied.
 */
using UnityEngine;

public class MyDragDropItem : MonoBehaviour
{	
	/// <summary>
	/// MyDragDropSurface accepts only items that have a prefab set.
	/// </summary>
	public GameObject prefab;
	public int num;
	public float enddragScale;

	Transform mTrans;
	bool mPressed;
	int mTouchID;
	bool mIsDragging;
	bool mSticky;
	Transform mParent;
	
	UIRoot mRoot;
	
	Camera uiCamera;
	
	public float dragScale = 1.0f;

	/// <summary>
	/// repositionNow makes the table lay out its children again; the table is looked up from the
	/// current parent, so after a drop it is the receiving layout.
	/// </summary>
	void UpdateTable ()
	{
		UITable table = NGUITools.FindInParents<UITable>(gameObject);
		if (table != null) table.repositionNow = true;
	}
	
	void UpdateGrid ()
	{
		UIGrid grid = NGUITools.FindInParents<UIGrid>(gameObject);
		if (grid != null) grid.repositionNow = true;
	}
	
	private void Drop ()
	{
		//增加一句代码，判断所选择物体是否在容器中
		Collider col = UICamera.lastHit.collider;
          
		DragDropContainer ctr = col != null ? col.gameObject.GetComponent<DragDropContainer>() : null;
		//如果在容器中，则设置container为新的父节点
		if(ctr != null )
		{
			mTrans.parent = ctr.transform;
			Vector3 v = mTrans.localPosition;
			v.z = 0;
			mTrans.localPosition = v;
		}
		else
		 { 
			// Without a container hit, the item returns to the parent saved when the drag began;
			// its local position is kept and only z is zeroed.
			if (null != mParent) mTrans.parent = mParent;
			Vector3 v = mTrans.localPosition;
			v.z = 0;
			mTrans.localPosition = v;
		 }
		//还原深度
		UIWidget[] widgets = GetComponentsInChildren<UIWidget>();
		for (int i = 0; i < widgets.Length; ++i)
		{
			UIWidget w = widgets[i];
			// Only OnDrag adds the 100; the check keeps shallower widgets from going negative when
			// the item is released without a drag.
			if (w.depth >= 100)
				w.depth = w.depth-100;
		}
		
		UpdateTable ();
		UpdateGrid ();

		// Notify the widget of the changes
		NGUITools.MarkParentAsChanged(gameObject);
	}
	private void Awake ()
	{
		mTrans = transform;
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
				// Ray parameter at which z reaches 0, placing the item on the UI plane under the
				// touch.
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
					w.depth = w.depth+100;
				}
				
				//Notify widget of change
				NGUITools.MarkParentAsChanged(gameObject);
			}
			else
			{
				setScale(dragScale);
				// pixelSizeAdjustment converts screen pixels into units of the root found at drag
				// start.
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
				// The collider is off while the item is held and on again after release, when
				// child buttons get their press state reset.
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
				        imgBtn.enabled = true;
				    }
				}
			}
			if (!isPressed)
			{
				Drop();
				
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
}
