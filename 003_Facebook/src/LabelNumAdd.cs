using UnityEngine;

/// <summary>
/// Counts the label on this object from one number to another over a short time, up or down.
/// Whole numbers are written plain, since callers read the label back as a number (BergUI);
/// initfloat counts a percentage with one decimal (crit).
/// </summary>
public class LabelNumAdd : MonoBehaviour
{
	public float time = 1f;

	private UILabel label;
	private double from;
	private double to;
	private bool isFloat;
	private float startTime;
	private bool isRun = false;

	public void init (long start, long end)
	{
		begin (start, end, false);
	}

	public void initfloat (float start, float end)
	{
		begin (start, end, true);
	}

	private void begin (double start, double end, bool myIsFloat)
	{
		if (label == null) {
			label = GetComponent<UILabel> ();
		}
		from = start;
		to = end;
		isFloat = myIsFloat;
		startTime = Time.time;
		isRun = true;
		setText (from);
	}

	void Update ()
	{
		if (!isRun) {
			return;
		}
		float t = (Time.time - startTime) / time;
		if (t >= 1f) {
			// The last frame writes the end value itself, so the label ends exactly on it.
			isRun = false;
			setText (to);
		} else {
			setText (from + (to - from) * t);
		}
	}

	private void setText (double value)
	{
		if (isFloat) {
			label.text = ((float)System.Math.Round (value, 1)) + "%";
		} else {
			label.text = ((long)System.Math.Round (value)).ToString ();
		}
	}
}
