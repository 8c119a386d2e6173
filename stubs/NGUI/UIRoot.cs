// Stands in for NGUI (UI library): UIRoot, the top of a UI whose units are scaled to a fixed screen height.
using System.Collections.Generic;
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	static public List<UIRoot> list = new List<UIRoot>();

	public int manualHeight = 720;

	// UI units per screen pixel.
	public float pixelSizeAdjustment { get { return (float)manualHeight / Screen.height; } }

	void Awake () { list.Add(this); }
	void OnDestroy () { list.Remove(this); }

	// The game's own addition: the height of the screen in UI units (that of the first root; without a root, in pixels).
	static public int getMyHeight ()
	{
		return list.Count > 0 ? list[0].manualHeight : Screen.height;
	}
}
