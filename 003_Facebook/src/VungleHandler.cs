using UnityEngine;
using System.Collections.Generic;

public class VungleHandler {

	public static bool isPlaying = false;

	public static bool Enabled
	{
		get{return true;}
	}

	public static void Init()
	{
		if(Enabled)
		{
			#if UNITY_ANDROID
			Vungle.init( "YOUR_VUNGLE_ANDROID_APP_ID" ,"YOUR_VUNGLE_IOS_APP_ID","YOUR_VUNGLE_WINDOWS_APP_ID");
			#endif
			#if UNITY_IPHONE
			Vungle.init( "YOUR_VUNGLE_ANDROID_APP_ID" ,"YOUR_VUNGLE_IOS_APP_ID","YOUR_VUNGLE_WINDOWS_APP_ID");
			#endif
			
			Vungle.onAdFinishedEvent += onAdFinishedEvent;
		}
	}

	static void onAdFinishedEvent(AdFinishedEventArgs arg)
	{
		Debug.LogError("onAdFinishedEvent. watched: " + arg.TimeWatched + ", length: " + arg.TotalDuration + ", isCompletedView: " + arg.IsCompletedView );
		
		ADManager.WatchOver(arg.IsCompletedView);
	}
	
	static void onAdStartedEvent()
	{
		isPlaying = true;
	}

	//广告启动
	public static void Play()
	{
		isPlaying = false;
		Dictionary<string, object> options  = new Dictionary<string, object>();
		options["incentivized"] = true;
		// set to true for incent-only, false for show all
		options["immersive"] = false;
		options["userTag"] = Player.Instance.uid.ToString();
		
		Vungle.playAdWithOptions( options );
	}
}
