// Stands in for NGUI (UI library): UIGrid, which sets its active children in rows going down, and UITable, which
// sets them side by side from the left. Each lays its children out on Reposition, or after the scripts' updates
// of a frame in which repositionNow was set.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	// The height of a row. The game's callers divide by it and scroll the grid by whole rows, so it is not 0;
	// 100 is the example in rightUI's own comment.
	public float cellHeight = 100f;
	public bool repositionNow;

	void LateUpdate ()
	{
		if (repositionNow) { repositionNow = false; Reposition(); }
	}

	// Each active child one row below the one before it; a child keeps its z.
	public void Reposition ()
	{
		float y = 0f;
		foreach (Transform t in NGUITools.Children(transform))
		{
			t.localPosition = new Vector3(0f, y, t.localPosition.z);
			y -= cellHeight;
		}
	}
}

// Each active child as far right of the one before it as the first widget in that one is wide.
public class UITable : MonoBehaviour
{
	public bool repositionNow;

	void LateUpdate ()
	{
		if (!repositionNow) return;
		repositionNow = false;
		float x = 0f;
		foreach (Transform t in NGUITools.Children(transform))
		{
			t.localPosition = new Vector3(x, 0f, t.localPosition.z);
			UIWidget w = t.GetComponentInChildren<UIWidget>();
			if (w != null) x += w.width;
		}
	}
}
