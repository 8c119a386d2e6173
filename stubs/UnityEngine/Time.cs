// Stands in for UnityEngine.Time (Unity engine): frame clock, advanced once per frame by the player loop.
namespace UnityEngine
{
	public static class Time
	{
		internal static double clock;         // unscaled seconds at the start of the current frame
		internal static double clockMark;     // real seconds (UnityPlayer's stopwatch) at that moment

		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1f;
		public static float fixedDeltaTime { get; } = 0.02f;
		public static int frameCount { get; internal set; }

		// real time since the player started; with UnityPlayer.RealTime off, the frames' own clock
		public static float realtimeSinceStartup
		{
			get { return (float)(UnityPlayer.RealTime ? clock + UnityPlayer.Seconds() - clockMark : clock); }
		}
	}
}
