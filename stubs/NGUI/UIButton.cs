// Stands in for NGUI (UI library): UIButton (its collider takes clicks while it is enabled; the first widget on it or
// below it shows at half brightness while it is disabled or pressed) and UIImageButton.
using UnityEngine;

public class UIButton : MonoBehaviour
{
	UIWidget widget;
	Color own;

	// Whether its collider takes clicks.
	public bool isEnabled
	{
		set
		{
			Collider c = GetComponent<Collider>();
			if (c != null) c.enabled = value;
			Show(value);
		}
	}

	// Nothing is drawn, so the colour changes at once whether or not immediate is asked.
	public void UpdateColor (bool shouldBeEnabled, bool immediate) { Show(shouldBeEnabled); }

	public void OnPress (bool isPressed)
	{
		if (enabled) Show(!isPressed);
	}

	// The widget in the colour it had when first found, or at half that brightness.
	void Show (bool bright)
	{
		if (widget == null)
		{
			widget = GetComponentInChildren<UIWidget>();
			if (widget == null) return;
			own = widget.color;
		}
		widget.color = bright ? own : new Color(own.r * 0.5f, own.g * 0.5f, own.b * 0.5f, own.a);
	}
}

public class UIImageButton : MonoBehaviour { }
