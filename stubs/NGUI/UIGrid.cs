// Stands in for NGUI (UI library): UIGrid and UITable, which lay their children out
// (on Reposition, or in the next update after repositionNow is set).
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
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

	// Rows of cells from the top left: each child one cellWidth right of the last, and after maxPerLine of them
	// (all in one row when 0) a new row one cellHeight lower. A child keeps its z.
	public void Reposition ()
	{
		if (!mStarted) { repositionNow = true; return; }
		int n = 0;
		foreach (Transform t in NGUITools.Children(transform, hideInactive, sorted))
		{
			int row = maxPerLine > 0 ? n / maxPerLine : 0;
			t.localPosition = new Vector3(cellWidth * (n - row * maxPerLine), -cellHeight * row, t.localPosition.z);
			++n;
		}
	}
}

// Rows run down from the top. Cells are as wide and high as the largest widget of their column and row, plus
// padding on each side.
public class UITable : MonoBehaviour
{
	public int columns = 0;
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
			t.localPosition = new Vector3(x, -y, t.localPosition.z);
		}
	}
}
