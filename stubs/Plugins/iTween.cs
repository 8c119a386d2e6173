// Stands in for iTween (tween library). Each tween is an iTween component added to the moved object; its Update
// moves position, scale, rotation or a value over frames (Time.deltaTime) through an ease, and the callbacks
// (onstart, onupdate, oncomplete) go by SendMessage to their target (by default the moved object).
// Keys are matched without regard to case. ColorTo keeps its time, loop and callbacks, but rendering is plain,
// so the colour lands nowhere.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutQuad, easeInCubic, easeInQuart, easeInOutSine, easeOutBack, easeInOutBack, easeOutExpo }
	public enum LoopType { none, pingPong }

	enum Kind { MoveTo, MoveBy, ScaleTo, RotateTo, Shake, Value, Color }

	static readonly List<iTween> running = new List<iTween>();
	static readonly System.Random random = new System.Random();
	static GameObject cameraFade;

	Kind kind;
	Hashtable args;
	float delay, time, elapsed;
	bool started, paused, stopped, back, islocal;
	EaseType ease;
	LoopType loop;
	Vector3 from, to;
	List<Vector3> path;
	float[] pathAt;

	/// <summary>
	/// An odd number of arguments silently drops the last one here, where iTween's Hash logs an
	/// error and returns null.
	/// </summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.MoveTo); }
	public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }
	public static void MoveBy(GameObject target, Hashtable args) { Launch(target, args, Kind.MoveBy); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.ScaleTo); }
	public static void ScaleTo(GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("scale", scale, "time", time)); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Kind.RotateTo); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, args, Kind.Shake); }
	public static void ShakePosition(GameObject target, Vector3 amount, float time) { ShakePosition(target, Hash("amount", amount, "time", time)); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Value); }
	public static void ColorTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Color); }
	public static void ColorTo(GameObject target, Color color, float time) { ColorTo(target, Hash("color", color, "time", time)); }

	/// <summary>Moves current towards target by speed's share of the distance each second.</summary>
	public static float FloatUpdate(float current, float target, float speed)
	{
		// The step is capped at the whole gap, so it never overshoots; iTween's FloatUpdate adds
		// (target - current) * speed * Time.deltaTime with no cap.
		return current + (target - current) * Math.Min(1f, speed * Time.deltaTime);
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween t in running.ToArray())
			if (t.gameObject == target)
				t.Kill();
	}

	public static void Pause() { foreach (iTween t in running) t.paused = true; }
	public static void Pause(GameObject target) { foreach (iTween t in running) if (t.gameObject == target) t.paused = true; }
	public static void Resume() { foreach (iTween t in running) t.paused = false; }
	public static void Resume(GameObject target) { foreach (iTween t in running) if (t.gameObject == target) t.paused = false; }

	/// <summary>Editor gizmo drawing; nothing is drawn here.</summary>
	public static void DrawPath(Transform[] path)
	{
	}

	/// <summary>The full-screen fade layer; rendering is plain, so it is a blank object.</summary>
	public static GameObject CameraFadeAdd()
	{
		if (cameraFade == null)
			cameraFade = new GameObject("screenFade");
		return cameraFade;
	}

	static void Launch(GameObject target, Hashtable args, Kind kind)
	{
		// Unlike iTween, an earlier tween of the same kind on the object is not stopped, so both
		// keep writing to it each frame.
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.args = new Hashtable(args, StringComparer.OrdinalIgnoreCase);
		t.delay = t.Float("delay", 0f);
		t.islocal = args["islocal"] is bool && (bool)args["islocal"];
		object e = args["easetype"];
		t.ease = e == null ? EaseType.easeOutExpo : e is string ? (EaseType)Enum.Parse(typeof(EaseType), (string)e, true) : (EaseType)e;
		t.loop = args["looptype"] is LoopType ? (LoopType)args["looptype"] : LoopType.none;
		running.Add(t);
	}

	void Update()
	{
		if (paused || stopped)
			return;
		if (!started)
		{
			delay -= Time.deltaTime;
			if (delay > 0f)
				return;
			started = true;
			elapsed = -delay;
			Begin();
			Send("onstart", null);
		}
		else
			elapsed += Time.deltaTime;
		float p = time <= 0f ? 1f : Math.Min(1f, elapsed / time);
		float e = Ease(ease, back ? 1f - p : p);
		Apply(e, p);
		if (stopped)
			return;
		// The onstartparams and onupdateparams keys that iTween passes to those callbacks are
		// never read here.
		Send("onupdate", kind == Kind.Value ? (object)(from.x + (to.x - from.x) * e) : null);
		if (p < 1f)
			return;
		if (loop == LoopType.pingPong)
		{
			back = !back;
			elapsed = 0f;
			return;
		}
		Kill();
		Send("oncomplete", args["oncompleteparams"]);
	}

	void OnDestroy()
	{
		running.Remove(this);
	}

	void Kill()
	{
		stopped = true;
		running.Remove(this);
		Destroy(this);
	}

	/// <summary>Reads the start state now that the delay is over, and works out the end state and the time.</summary>
	void Begin()
	{
		Transform tr = transform;
		float distance = 0f;
		switch (kind)
		{
		case Kind.MoveTo:
		case Kind.MoveBy:
			from = islocal ? tr.localPosition : tr.position;
			if (args["path"] != null)
			{
				path = new List<Vector3>();
				if (!(args["movetopath"] is bool) || (bool)args["movetopath"])
					path.Add(from);
				if (args["path"] is Transform[])
					foreach (Transform point in (Transform[])args["path"])
						path.Add(islocal ? point.localPosition : point.position);
				else
					path.AddRange((Vector3[])args["path"]);
				pathAt = new float[path.Count];
				for (int i = 1; i < path.Count; i++)
					pathAt[i] = pathAt[i - 1] + (path[i] - path[i - 1]).magnitude;
				distance = pathAt[path.Count - 1];
				break;
			}
			if (kind == Kind.MoveBy)
				to = from + new Vector3(Float("x", 0f), Float("y", 0f), Float("z", 0f));
			else if (args["position"] != null)
				to = args["position"] is Transform ? (islocal ? ((Transform)args["position"]).localPosition : ((Transform)args["position"]).position) : (Vector3)args["position"];
			else
				to = Axes(from);
			distance = (to - from).magnitude;
			break;
		case Kind.ScaleTo:
			from = tr.localScale;
			to = args["scale"] is Transform ? ((Transform)args["scale"]).localScale : args["scale"] != null ? (Vector3)args["scale"] : Axes(from);
			break;
		case Kind.RotateTo:
			// iTween's "rotation" key is not read here; only x, y and z set the end angles.
			from = islocal ? tr.localEulerAngles : tr.eulerAngles;
			to = Axes(from);
			// Each axis turns the short way round.
			to = new Vector3(from.x + Turn(from.x, to.x), from.y + Turn(from.y, to.y), from.z + Turn(from.z, to.z));
			break;
		case Kind.Shake:
			from = islocal ? tr.localPosition : tr.position;
			to = (Vector3)args["amount"];
			break;
		case Kind.Value:
			// Only floats are tweened, while iTween's ValueTo also takes Vector3, Color and Rect
			// values.
			from = new Vector3(Float("from", 0f), 0f, 0f);
			to = new Vector3(Float("to", 0f), 0f, 0f);
			break;
		}
		time = args["speed"] != null ? distance / Float("speed", 1f) : Float("time", 1f);
	}

	void Apply(float e, float p)
	{
		Transform tr = transform;
		switch (kind)
		{
		case Kind.MoveTo:
		case Kind.MoveBy:
			Vector3 before = tr.position;
			SetPosition(path != null ? OnPath(e) : from + (to - from) * e);
			if (args["orienttopath"] is bool && (bool)args["orienttopath"] && (tr.position - before).sqrMagnitude > 0f)
				tr.LookAt(tr.position + (tr.position - before));
			break;
		case Kind.ScaleTo:
			tr.localScale = from + (to - from) * e;
			break;
		case Kind.RotateTo:
			if (islocal)
				tr.localEulerAngles = from + (to - from) * e;
			else
				tr.eulerAngles = from + (to - from) * e;
			break;
		case Kind.Shake:
			float left = 1f - p;
			SetPosition(p >= 1f ? from : from + new Vector3(Jitter(to.x) * left, Jitter(to.y) * left, Jitter(to.z) * left));
			break;
		}
	}

	void SetPosition(Vector3 v)
	{
		if (islocal)
			transform.localPosition = v;
		else
			transform.position = v;
	}

	/// <summary>The point at share e of the path's length, walking straight from point to point.</summary>
	Vector3 OnPath(float e)
	{
		// iTween runs a curve through the same points, so positions between points differ from
		// iTween's.
		float d = Math.Max(0f, Math.Min(1f, e)) * pathAt[path.Count - 1];
		for (int i = 1; i < path.Count; i++)
		{
			if (d <= pathAt[i] || i == path.Count - 1)
			{
				float seg = pathAt[i] - pathAt[i - 1];
				return seg <= 0f ? path[i] : path[i - 1] + (path[i] - path[i - 1]) * Math.Min(1f, (d - pathAt[i - 1]) / seg);
			}
		}
		return path[0];
	}

	Vector3 Axes(Vector3 v)
	{
		return new Vector3(Float("x", v.x), Float("y", v.y), Float("z", v.z));
	}

	float Float(string key, float otherwise)
	{
		return args[key] == null ? otherwise : Convert.ToSingle(args[key]);
	}

	static float Turn(float a, float b)
	{
		float d = (b - a) % 360f;
		if (d > 180f) d -= 360f;
		if (d < -180f) d += 360f;
		return d;
	}

	static float Jitter(float amount)
	{
		return ((float)random.NextDouble() * 2f - 1f) * amount;
	}

	void Send(string callback, object value)
	{
		object method = args[callback];
		if (method == null)
			return;
		GameObject target = args[callback + "target"] as GameObject;
		if (target == null)
			target = gameObject;
		if (target == null)
			return;
		if (value != null)
			target.SendMessage((string)method, value, SendMessageOptions.DontRequireReceiver);
		else
			target.SendMessage((string)method, SendMessageOptions.DontRequireReceiver);
	}

	static float Ease(EaseType type, float t)
	{
		const float s = 1.70158f;
		switch (type)
		{
		case EaseType.easeOutQuad: return t * (2f - t);
		case EaseType.easeInCubic: return t * t * t;
		case EaseType.easeInQuart: return t * t * t * t;
		case EaseType.easeInOutSine: return (1f - (float)Math.Cos(Math.PI * t)) / 2f;
		case EaseType.easeOutBack: t -= 1f; return 1f + t * t * ((s + 1f) * t + s);
		case EaseType.easeInOutBack:
			const float s2 = s * 1.525f;
			t *= 2f;
			if (t < 1f) return t * t * ((s2 + 1f) * t - s2) / 2f;
			t -= 2f;
			return (t * t * ((s2 + 1f) * t + s2) + 2f) / 2f;
		case EaseType.easeOutExpo: return t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
		default: return t;
		}
	}
}
