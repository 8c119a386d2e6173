// Stands in for Unity Ads (UnityEngine.Advertisements). No ad is ever ready; an ad that is shown anyway ends as
// Failed, reported on the player loop's next frame.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isSupported { get { return true; } }

		public static void Initialize(string gameId)
		{
			Debug.Log("Unity Ads initialized for " + gameId + "; no ads are served here");
		}

		public static bool IsReady(string zoneId)
		{
			return false;
		}

		public static void Show(string zoneId, ShowOptions options)
		{
			if (options != null && options.resultCallback != null)
				UnityPlayer.Post(() => options.resultCallback(ShowResult.Failed));
		}
	}
}
