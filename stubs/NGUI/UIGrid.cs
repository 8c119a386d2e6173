// Stands in for NGUI (UI library): UIGrid and UITable, which lay their children out
// (on Reposition, or in the next update after repositionNow is set).
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal }

	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool sorted = false;
	public bool hideInactive = true;
	public bool repositionNow = false;
	bool mStarted;

	void Start () { mStarted = true; Reposition(); }

	void Update ()
	{
		if (repositionNow) { repositionNow = false; Reposition(); }
	}

	public void Reposition ()
	{
		if (!mStarted) { repositionNow = true; return; }
		List<Transform> list = NGUITools.Children(transform, hideInactive, sorted);
		int x = 0, y = 0;
		foreach (Transform t in list)
		{
			float z = t.localPosition.z;
			t.localPosition = (arrangement == Arrangement.Horizontal) ?
				new Vector3(cellWidth * x, -cellHeight * y, z) :
				new Vector3(cellWidth * y, -cellHeight * x, z);
			if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
		}
	}
}

// Cells are as wide and high as the largest widget of their column and row, plus padding on each side.
public class UITable : MonoBehaviour
{
	public enum Direction { Down }

	public int columns = 0;
	public Direction direction = Direction.Down;
	public Vector2 padding = Vector2.zero;
	public bool sorted = false;
	public bool hideInactive = true;
	public bool repositionNow = false;
	bool mStarted;

	void Start () { mStarted = true; Reposition(); }

	void LateUpdate ()
	{
		if (repositionNow) { repositionNow = false; Reposition(); }
	}

	public void Reposition ()
	{
		if (!mStarted) { repositionNow = true; return; }
		List<Transform> list = NGUITools.Children(transform, hideInactive, sorted);
		if (list.Count == 0) return;
		int cols = columns > 0 ? columns : list.Count;
		float[] colW = new float[cols];
		float[] rowH = new float[(list.Count + cols - 1) / cols];
		for (int i = 0; i < list.Count; ++i)
		{
			UIWidget w = list[i].GetComponentInChildren<UIWidget>();
			if (w == null) continue;
			colW[i % cols] = Mathf.Max(colW[i % cols], w.width);
			rowH[i / cols] = Mathf.Max(rowH[i / cols], w.height);
		}
		for (int i = 0; i < list.Count; ++i)
		{
			float x = padding.x, y = padding.y;
			for (int c = 0; c < i % cols; ++c) x += colW[c] + padding.x * 2f;
			for (int r = 0; r < i / cols; ++r) y += rowH[r] + padding.y * 2f;
			Transform t = list[i];
			t.localPosition = new Vector3(x, direction == Direction.Down ? -y : y, t.localPosition.z);
		}
	}
}
