// Stands in for UnityEngine.Random (Unity engine): pseudo-random numbers from .NET's System.Random.
using System;

namespace UnityEngine
{
	public static class Random
	{
		static readonly System.Random rng = new System.Random();

		// 0..1, both ends included
		public static float value { get { return (float)(rng.Next(0x1000001) / (double)0x1000000); } }

		// min included, max excluded (either way round; min when they are equal)
		public static int Range(int min, int max) { return max >= min ? (max == min ? min : rng.Next(min, max)) : min - rng.Next(0, min - max); }

		// min and max both included
		public static float Range(float min, float max) { return min + (max - min) * value; }

		public static Vector2 insideUnitCircle
		{
			get
			{
				double a = rng.NextDouble() * 2 * Math.PI;
				double r = Math.Sqrt(rng.NextDouble());
				return new Vector2((float)(Math.Cos(a) * r), (float)(Math.Sin(a) * r));
			}
		}

		public static Vector3 onUnitSphere
		{
			get
			{
				double z = rng.NextDouble() * 2 - 1;
				double a = rng.NextDouble() * 2 * Math.PI;
				double r = Math.Sqrt(1 - z * z);
				return new Vector3((float)(Math.Cos(a) * r), (float)(Math.Sin(a) * r), (float)z);
			}
		}

		public static Vector3 insideUnitSphere { get { return onUnitSphere * (float)Math.Pow(rng.NextDouble(), 1.0 / 3.0); } }
	}
}
