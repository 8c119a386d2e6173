// Stands in for NGUI (UI library): UIGrid and UITable, which set their active children side by side from the
// left (when they start, on Reposition, or in the next update after repositionNow is set).
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	// The size of a cell (cells are square); the game reads it to scroll its lists by whole cells.
	public float cellHeight = 200f;
	public bool repositionNow;

	void Start () { repositionNow = true; }

	void Update ()
	{
		if (repositionNow) { repositionNow = false; Reposition(); }
	}

	// Each active child one cell right of the one before it; a child keeps its z.
	public void Reposition ()
	{
		float x = 0f;
		foreach (Transform t in NGUITools.Children(transform))
		{
			t.localPosition = new Vector3(x, 0f, t.localPosition.z);
			x += cellHeight;
		}
	}
}

// Each active child as far right of the one before it as the first widget in that one is wide.
public class UITable : MonoBehaviour
{
	public bool repositionNow;

	void Start () { repositionNow = true; }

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
