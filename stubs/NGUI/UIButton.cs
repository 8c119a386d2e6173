// Stands in for NGUI (UI library): UIButton (darkens the widget on it or below it while pressed, greys it while
// disabled) and UIImageButton.
using UnityEngine;

public class UIButton : MonoBehaviour
{
	UIWidget widget;
	Color normal;

	// Whether its collider takes clicks; the widget greys when not.
	public bool isEnabled
	{
		set
		{
			Collider c = GetComponent<Collider>();
			if (c != null) c.enabled = value;
			UpdateColor(value, false);
		}
	}

	// Finds the widget the first time and keeps its colour then as the button's own.
	bool HasWidget ()
	{
		if (widget == null && (widget = GetComponentInChildren<UIWidget>()) != null) normal = widget.color;
		return widget != null;
	}

	// Its own colour when enabled, grey when not; at once, or over a fifth of a second.
	public void UpdateColor (bool shouldBeEnabled, bool immediate)
	{
		if (!HasWidget()) return;
		Color c = shouldBeEnabled ? normal : Color.grey;
		TweenColor tc = TweenColor.Begin(widget.gameObject, 0.2f, c);
		if (immediate) { tc.enabled = false; widget.color = c; }
	}

	public void OnPress (bool isPressed)
	{
		if (enabled && HasWidget())
			TweenColor.Begin(widget.gameObject, 0.2f, isPressed ? new Color(normal.r * 0.7f, normal.g * 0.7f, normal.b * 0.7f, normal.a) : normal);
	}
}

public class UIImageButton : MonoBehaviour { }
