// Stands in for the NGUI "HUD Text" add-on: HUDText shows each number it is given as a label below it, which goes
// a second after its stay is over. Following the target on screen and fading are drawing and are not done.
using UnityEngine;

public class HUDText : MonoBehaviour
{
	// The game's form of Add: a number in a colour ("+" before it unless it is negative), over target.
	public void Add (int value, Color c, float stayDuration, Transform target)
	{
		UILabel label = NGUITools.AddWidget<UILabel>(gameObject);
		label.text = (value < 0 ? "" : "+") + value;
		label.color = c;
		Destroy(label.gameObject, stayDuration + 1f);
	}
}
