// Stands in for the NGUI "HUD Text" add-on: HUDText shows floating numbers as labels below it for a while.
// Following the target on screen and fading are drawing and are not done.
using System.Collections.Generic;
using UnityEngine;

public class HUDText : MonoBehaviour
{
	class Entry { public float time, stay; public UILabel label; }
	List<Entry> shown = new List<Entry>();

	// The game's form of Add: a number in a colour, kept for stayDuration and one more second, over target.
	public void Add (int value, Color c, float stayDuration, Transform target)
	{
		if (!enabled) return;
		Entry e = new Entry();
		e.time = Time.time;
		e.stay = stayDuration;
		e.label = NGUITools.AddWidget<UILabel>(gameObject);
		e.label.text = (value < 0 ? "" : "+") + value;
		e.label.color = c;
		shown.Add(e);
	}

	void Update ()
	{
		for (int i = shown.Count; i-- > 0;)
		{
			Entry e = shown[i];
			if (Time.time - e.time < e.stay + 1f) continue;
			shown.RemoveAt(i);
			Destroy(e.label.gameObject);
		}
	}
}
