// Stands in for the Vungle ads SDK. No ad plays: playAdWithOptions reports, on the player loop's next frame,
// a view that was not completed.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AdFinishedEventArgs
{
	public double TimeWatched;
	public double TotalDuration;
	public bool IsCompletedView;
}

public static class Vungle
{
	public static event Action<AdFinishedEventArgs> onAdFinishedEvent;

	public static void playAdWithOptions(Dictionary<string, object> options)
	{
		UnityPlayer.Post(() =>
		{
			if (onAdFinishedEvent != null)
				onAdFinishedEvent(new AdFinishedEventArgs());
		});
	}
}
