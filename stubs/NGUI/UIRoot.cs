// Stands in for NGUI (UI library): UIRoot, the top of a UI. The height a root fixes for its units is set in the
// editor and not here, so a UI unit is a screen pixel.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	// UI units per screen pixel.
	public float pixelSizeAdjustment { get { return 1f; } }

	// The game's own addition: the height of the screen in UI units.
	static public int getMyHeight () { return Screen.height; }
}
