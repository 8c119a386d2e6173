// Stands in for NGUI (UI library): UITweener and the tweens the game uses (TweenPosition, TweenScale,
// TweenAlpha, TweenRotation, TweenColor), plus UIPlayTween. After its delay a tween moves its value in a
// straight line from `from` to `to` (or back) over `duration` seconds of real time, then stops and sends
// callWhenFinished to eventReceiver.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float delay = 0f;
	public float duration = 1f;
	public GameObject eventReceiver;
	public string callWhenFinished;

	// How far the value is along its way (0 at `from`, 1 at `to`), whether it heads back to `from`, and the
	// real time the move begins (-1 until the first update after a start works it out).
	float share;
	bool back;
	float startAt = -1f;

	void Update ()
	{
		if (startAt < 0f) startAt = RealTime.time + delay;
		if (RealTime.time < startAt) return;
		float step = duration > 0f ? RealTime.deltaTime / duration : 1f;
		share = Mathf.Clamp01(back ? share - step : share + step);
		OnUpdate(share);
		if (share != (back ? 0f : 1f)) return;
		enabled = false;
		if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
			eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
	}

	public void Sample (float factor, bool isFinished) { OnUpdate(Mathf.Clamp01(factor)); }

	abstract protected void OnUpdate (float factor);

	public void Play () { Play(true); }
	public void PlayForward () { Play(true); }
	public void PlayReverse () { Play(false); }

	// Moves on from where the value is, towards `to` (forward) or `from`.
	public void Play (bool forward)
	{
		back = !forward;
		enabled = true;
	}

	// Puts the value where its way begins (`from`, or `to` when heading back) and waits out the delay again;
	// does not play.
	public void Reset ()
	{
		share = back ? 1f : 0f;
		startAt = -1f;
		Sample(share, false);
	}

	// The game's own addition: plays the tween forward again from its start; a delay of zero or more
	// (in seconds) replaces the tween's own delay, a negative one keeps it.
	static public void MyStart (UITweener tween, float delay = -1f)
	{
		if (delay >= 0f) tween.delay = delay;
		tween.back = false;
		tween.Reset();
		tween.enabled = true;
	}

	// The game's own addition, the generic form of MyStart.
	static public void MyBegin<T> (T tween, float delay) where T : UITweener { MyStart(tween, delay); }
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;

	public Vector3 position { set { transform.localPosition = value; } }

	protected override void OnUpdate (float factor) { position = from * (1f - factor) + to * factor; }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;

	public Vector3 scale { get { return transform.localScale; } set { transform.localScale = value; } }

	protected override void OnUpdate (float factor) { scale = from * (1f - factor) + to * factor; }

	// The scale tween on go (added when missing), started from the scale go has now to the given one.
	static public TweenScale Begin (GameObject go, float duration, Vector3 scale)
	{
		TweenScale tween = go.GetComponent<TweenScale>();
		if (tween == null) tween = go.AddComponent<TweenScale>();
		tween.from = tween.scale;
		tween.to = scale;
		tween.duration = duration;
		MyStart(tween);
		return tween;
	}
}

// Fades the widget on this object (or below it); fading a panel is drawing and is not done.
public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;

	public float alpha
	{
		set
		{
			UIWidget w = GetComponentInChildren<UIWidget>();
			if (w != null) w.alpha = value;
		}
	}

	protected override void OnUpdate (float factor) { alpha = Mathf.Lerp(from, to, factor); }
}

public class TweenRotation : UITweener
{
	public Vector3 from, to;

	protected override void OnUpdate (float factor)
	{
		transform.localRotation = Quaternion.Slerp(Quaternion.Euler(from), Quaternion.Euler(to), factor);
	}
}

public class TweenColor : UITweener
{
	public Color from = Color.white, to = Color.white;

	public Color color
	{
		get { UIWidget w = GetComponent<UIWidget>(); return w != null ? w.color : Color.white; }
		set { UIWidget w = GetComponent<UIWidget>(); if (w != null) w.color = value; }
	}

	protected override void OnUpdate (float factor) { color = Color.Lerp(from, to, factor); }

	// The colour tween on go (added when missing), started from the colour go has now to the given one.
	static public TweenColor Begin (GameObject go, float duration, Color color)
	{
		TweenColor tween = go.GetComponent<TweenColor>();
		if (tween == null) tween = go.AddComponent<TweenColor>();
		tween.from = tween.color;
		tween.to = color;
		tween.duration = duration;
		MyStart(tween);
		return tween;
	}
}

// Plays the tweens on its own object.
public class UIPlayTween : MonoBehaviour
{
	public void Play (bool forward)
	{
		foreach (UITweener tw in GetComponents<UITweener>()) tw.Play(forward);
	}
}
