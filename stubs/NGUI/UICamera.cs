// Stands in for NGUI (UI library): UICamera (the event source) and UIEventListener.
// No touches are read here: the start's click sends OnPress/OnClick, its drag OnPress/OnDrag/OnDrop, through UICamera.Notify.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	static List<UICamera> list = new List<UICamera>();

	static public UICamera current;
	static public Camera currentCamera;
	static public int currentTouchID = -1;
	static public Vector2 lastTouchPosition = Vector2.zero;
	static public RaycastHit lastHit;

	public bool stickyPress = true;

	public Camera cachedCamera { get { return GetComponent<Camera>(); } }

	// The camera of the first UICamera.
	static public Camera mainCamera { get { return list.Count > 0 ? list[0].cachedCamera : null; } }

	void Awake () { list.Add(this); }
	// as after a frame's event pass, the UI camera stays the current camera
	void Update () { currentCamera = cachedCamera; }
	void OnDestroy () { list.Remove(this); }

	// Sends the event as a message; the event comes through the first UICamera, when there is one.
	static public void Notify (GameObject go, string funcName, object obj)
	{
		if (go == null) return;
		if (current == null && list.Count > 0) current = list[0];
		currentCamera = current != null ? current.cachedCamera : null;
		go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
	}
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate (GameObject go);

	public VoidDelegate onClick;

	void OnClick () { if (onClick != null) onClick(gameObject); }

	static public UIEventListener Get (GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}
}
