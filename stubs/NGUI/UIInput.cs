// Stands in for NGUI (UI library): UIInput, a text input whose value shows in its label (when none is set, the first
// label on it or below it). Typing comes from whoever sets value (the start's type command).
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public UILabel label;
	public bool isSelected;
	string typed = "";

	public string value
	{
		get { return typed; }
		set
		{
			typed = value ?? "";
			if (label == null) label = GetComponentInChildren<UILabel>();
			if (label != null) label.text = typed;
		}
	}

	// The game's own addition: opens the phone's keyboard on this input, that is, selects it for typing.
	public void ShowKeyBoard () { isSelected = true; }
}
