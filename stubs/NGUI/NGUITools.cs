// Stands in for NGUI (UI library): NGUITools (children, activity, depth, camera look-ups) and RealTime.
using System.Collections.Generic;
using UnityEngine;

static public class NGUITools
{
	// A copy of the prefab under parent, at the parent's origin with no rotation and unit scale, on the parent's layer.
	static public GameObject AddChild (GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab) as GameObject;
		if (go != null && parent != null) Attach(go, parent, true, true);
		return go;
	}

	// A blank child of parent.
	static public GameObject AddChild (GameObject parent)
	{
		GameObject go = new GameObject();
		if (parent != null) Attach(go, parent, true, true);
		return go;
	}

	// The game's own addition: a copy under parent that keeps the prefab's own position, rotation and scale (effects placed by their prefab).
	static public GameObject AddChild1 (GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab) as GameObject;
		if (go != null && parent != null) Attach(go, parent, false, false);
		return go;
	}

	// The game's own addition: as AddChild, but the copy keeps the prefab's own rotation.
	static public GameObject AddChildNoRoration (GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab) as GameObject;
		if (go != null && parent != null) Attach(go, parent, true, false);
		return go;
	}

	static void Attach (GameObject go, GameObject parent, bool resetPosScale, bool resetRotation)
	{
		Transform t = go.transform;
		Vector3 pos = t.localPosition, scale = t.localScale;
		Quaternion rot = t.localRotation;
		t.parent = parent.transform;
		t.localPosition = resetPosScale ? Vector3.zero : pos;
		t.localRotation = resetRotation ? Quaternion.identity : rot;
		t.localScale = resetPosScale ? Vector3.one : scale;
		go.layer = parent.layer;
	}

	static public bool GetActive (GameObject go) { return go != null && go.activeInHierarchy; }

	static public void SetActive (GameObject go, bool state) { if (go != null) go.SetActive(state); }

	// A new widget on a child of go named after its type; the game's callers set its depth.
	static public T AddWidget<T> (GameObject go) where T : UIWidget
	{
		GameObject child = AddChild(go);
		child.name = typeof(T).Name;
		return child.AddComponent<T>();
	}

	static public int CalculateNextDepth (GameObject go)
	{
		int depth = -1;
		foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>()) depth = Mathf.Max(depth, w.depth);
		return depth + 1;
	}

	// The first active camera that draws the layer.
	static public Camera FindCameraForLayer (int layer)
	{
		int layerMask = 1 << layer;
		foreach (Camera cam in Object.FindObjectsOfType<Camera>())
			if (cam.enabled && (cam.cullingMask & layerMask) != 0) return cam;
		return null;
	}

	static public T FindInParents<T> (GameObject go) where T : Component
	{
		if (go == null) return null;
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			T comp = t.GetComponent<T>();
			if (comp != null) return comp;
		}
		return null;
	}

	// NGUI would re-link the widgets to their new panel for drawing; nothing is drawn here.
	static public void MarkParentAsChanged (GameObject go) { }

	// The active children of t in their order; used by UIGrid and UITable.
	static internal List<Transform> Children (Transform t)
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < t.childCount; ++i)
			if (GetActive(t.GetChild(i).gameObject)) list.Add(t.GetChild(i));
		return list;
	}
}

// Time that runs on while the game's time scale is 0.
static public class RealTime
{
	static public float time { get { return Time.realtimeSinceStartup; } }
	static public float deltaTime { get { return Time.unscaledDeltaTime; } }
}
