/*
 * Wraps the Unity Ads SDK. Init registers the game ID, and ShowAd plays an ad only if one is
 * ready. The result callback clears isPlaying and passes the outcome to ADManager.WatchOver:
 * finished counts as watched, while skipped or failed do not.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsHandler {

	static string gameID = "YOUR_UNITY_ADS_GAME_ID";

	public static bool isPlaying = false;

	public static void Init()
	{
		Advertisement.Initialize(gameID);
	}

	public static void ShowAd(string zone = "")
	{
		// An empty zone becomes null so the SDK falls back to its default zone.
		if(string.Equals(zone,string.Empty))
		{
			zone = null;
		}

		ShowOptions options = new ShowOptions();
		options.resultCallback = AdCallbackhandler;

		// If no ad is ready, nothing plays and no callback fires, so only ADUI's 10-second timeout
		// moves the flow on.
		if(Advertisement.IsReady(zone))
		{
			isPlaying = true;
			Advertisement.Show(zone,options);
		}
	}

	public static bool Enabled {
		get {
			return Advertisement.isSupported;
		}
	}

	static void AdCallbackhandler (ShowResult result)
	{
		isPlaying = false;
		switch(result)
		{
			case ShowResult.Finished:
				Debug.Log ("Ad Finished. Rewarding player...");
				ADManager.WatchOver(true);

				break;
				
			case ShowResult.Skipped:
				Debug.Log("Ad skipped. Son, I am dissapointed in you");
				ADManager.WatchOver(false);

				break;
				
			case ShowResult.Failed:
				Debug.Log("I swear this has never happened to me before");
				ADManager.WatchOver(false);

				break;
		}
	}
}
