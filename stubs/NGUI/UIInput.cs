// Stands in for NGUI (UI library): UIInput, a text input whose value shows in its label.
// Typing comes from whoever sets value (the start's type command).
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public UILabel label;
	public bool isSelected;
	string mValue = "";

	public string value
	{
		get { return mValue; }
		set
		{
			mValue = value ?? "";
			if (label == null) label = GetComponentInChildren<UILabel>();
			if (label != null) label.text = mValue;
		}
	}

	// The game's own addition: opens the phone's keyboard on this input, that is, selects it for typing.
	public void ShowKeyBoard () { isSelected = true; }
}
