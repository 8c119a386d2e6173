// Stands in for UnityEngine.AnimationCurve, Keyframe and WrapMode (Unity engine): a curve of keys, evaluated for real
// (cubic Hermite between keys using their tangents; held at the first/last value outside the keys).
using System;

namespace UnityEngine
{
	public enum WrapMode
	{
		Loop = 2
	}

	public struct Keyframe
	{
		public float time;
		public float value;
		public float inTangent;
		public float outTangent;

		public Keyframe(float time, float value) { this.time = time; this.value = value; inTangent = 0f; outTangent = 0f; }
	}

	public class AnimationCurve
	{
		Keyframe[] points;

		public AnimationCurve(params Keyframe[] keys)
		{
			points = keys == null ? new Keyframe[0] : (Keyframe[])keys.Clone();
			Array.Sort(points, (p, q) => p.time.CompareTo(q.time));
		}

		public Keyframe[] keys { get { return (Keyframe[])points.Clone(); } }

		public int length { get { return points.Length; } }

		public float Evaluate(float time)
		{
			int n = points.Length;
			if (n == 0)
				return 0f;
			if (time <= points[0].time)
				return points[0].value;
			if (time >= points[n - 1].time)
				return points[n - 1].value;
			int i = 1;
			while (points[i].time < time)
				i++;
			Keyframe k0 = points[i - 1], k1 = points[i];
			float dt = k1.time - k0.time;
			if (dt <= 0f)
				return k1.value;
			float t = (time - k0.time) / dt;
			float t2 = t * t, t3 = t2 * t;
			return (2f * t3 - 3f * t2 + 1f) * k0.value
				+ (t3 - 2f * t2 + t) * dt * k0.outTangent
				+ (-2f * t3 + 3f * t2) * k1.value
				+ (t3 - t2) * dt * k1.inTangent;
		}
	}
}
