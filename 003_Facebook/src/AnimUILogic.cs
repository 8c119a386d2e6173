using UnityEngine;

/// <summary>
/// Open and close animation of a popup. The object (or its children) carries two TweenScale
/// components: the first grows the popup in, the second shrinks it out; what the popup does once
/// it is shut is the second tween's finish call, set on the prefab.
/// </summary>
public class AnimUILogic : MonoBehaviour
{
	private TweenScale[] tweens;

	private TweenScale[] getTweens ()
	{
		if (tweens == null) {
			tweens = GetComponentsInChildren<TweenScale> (true);
		}
		return tweens;
	}

	public void start ()
	{
		TweenScale[] t = getTweens ();
		t [1].enabled = false;
		TweenScale.MyStart (t [0], -1);
	}

	public void close ()
	{
		TweenScale[] t = getTweens ();
		t [0].enabled = false;
		TweenScale.MyStart (t [1], -1);
	}

	/// <summary>
	/// Stops both tweens and puts the popup back at the start of its open tween, so the next
	/// start() grows it from there.
	/// </summary>
	public void ResetScale ()
	{
		TweenScale[] t = getTweens ();
		t [0].enabled = false;
		t [1].enabled = false;
		t [0].Sample (0f, false);
	}
}
