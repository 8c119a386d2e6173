/*
 * Runs the rewarded-ad flow. Init picks the ad network from game data, and Show opens the prompt
 * dialog and stores who to notify. Play starts the chosen network's ad, and that network's
 * callback calls WatchOver. WatchOver then ends in ValidateOver or CancelAD, which close the
 * dialog and report the result through OnADFinished. Show must run before any callback, because
 * the callbacks use instanceUI and adInterface without null checks.
 */
using UnityEngine;

public class ADManager {

	/// <summary>
	/// Set to false at each Play and to true once a completed view is reported; ADUI's timeout
	/// checks it.
	/// </summary>
	public static bool played;

	static ADUI instanceUI;
	static ADInterface adInterface;

	enum ADPlatform
	{
		Vungle,UnityAds
	}

	/// <summary>
	/// Stays UnityAds until Init overwrites it from game data.
	/// </summary>
	static ADPlatform adPlatform = ADPlatform.UnityAds ;

	static int retryTimes = 0;

	public static void Show(GameObject parent, string message, ADInterface vungleInterface)
	{
		// When disabled, the interface is not stored and the caller never receives OnADFinished.
		if (!Enabled)
			return;
		// The dialog is created once under the first parent passed in, and later calls reuse it
		// whatever parent they give.
		if(instanceUI == null)
		{
			GameObject gameObject = Resources.Load("UI/prefab/ad/adui", typeof(GameObject)) as GameObject;
			instanceUI = NGUITools.AddChild(parent, gameObject).GetComponent<ADUI>();
		}
		
		instanceUI.gameObject.SetActive(true);
		instanceUI.BroadcastMessage("start");
		
		instanceUI.Show(null,message);
		
		adInterface = vungleInterface;
	}

	public static void Init()
	{
		// Enum.Parse needs the configured string to match a member name exactly, case included, or
		// it throws.
		adPlatform =  (ADPlatform)System.Enum.Parse(typeof(ADPlatform),GameResources.fightDataBase.adPlatform);

		switch(adPlatform)
		{
			case ADPlatform.Vungle :
				VungleHandler.Init();
				break;
			case ADPlatform.UnityAds :
				UnityAdsHandler.Init();
				break;
		}
	}

	public static void Play()
	{
		played = false ;
		switch(adPlatform)
		{
			case ADPlatform.Vungle :
				VungleHandler.Play();
				break;
			case ADPlatform.UnityAds :
				UnityAdsHandler.ShowAd();
				break;
		}
	}

	//广告看完
	public static void WatchOver(bool viewed)
	{
		if(viewed)
		{
			played = true;
			// Allows five more validation attempts before cancelling.
			retryTimes = 5;
			SendValidate();
		}
		else{
			instanceUI.CloseClick();
			adInterface.OnADFinished(false);
			TipsLogic.getTipsLogic().addTips(Localization.Localize("adviewfailed"));
		}
	}

	//发送验证
	public static void SendValidate()
	{
		ValidateOver(true);
	}

	public static void ValidateOver(bool adValidateOver)
	{
		// Removing the handler first keeps one response from running this twice; removing an
		// unsubscribed handler does nothing.
		ADValidateResponse.OnLogic -= ValidateOver;
		Debug.Log("ValidateOver ||||  "+adValidateOver);
		if(adValidateOver)
		{
			retryTimes = 0;

			instanceUI.CloseClick();
			adInterface.OnADFinished(true);
			TipsLogic.getTipsLogic().addTips1(Localization.Localize("adviewsuccess"));
		}
		else
		{
			// Starting from 5, each failure waits one second through ADUI.InvokeValidate and tries
			// again; once the count reaches 0, the next failure cancels.
			if(retryTimes > 0)
			{
				Debug.Log("retry "+retryTimes);
				retryTimes -- ;
				instanceUI.Invoke("InvokeValidate",1);
			}
			else
				CancelAD();
		}
	}
	//广告播放中
	public static bool ADPlaying()
	{
		switch(adPlatform)
		{
			case ADPlatform.Vungle :
				return VungleHandler.isPlaying;
			case ADPlatform.UnityAds :
				return UnityAdsHandler.isPlaying;
		}
		return false;
	}

	//广告no Ready，取消
	public static void CancelAD()
	{
		instanceUI.CloseLoading();
		instanceUI.dialog.SetActive(true);
		instanceUI.CloseClick();
		adInterface.OnADFinished(false);
		TipsLogic.getTipsLogic().addTips(Localization.Localize("adviewfailed"));

		Debug.Log("cancel AD!");

		switch(adPlatform)
		{
			case ADPlatform.Vungle :
				
				break;
			case ADPlatform.UnityAds :
				
				break;
		}
	}

	public static bool Enabled {
		get {
			// This channel turns ads off before any network is asked.
			if (GameSetting.CHANNEL == "TapTap")
			{
				return false;
			}

			switch(adPlatform)
			{
				case ADPlatform.Vungle :
					return VungleHandler.Enabled;
				case ADPlatform.UnityAds :
					return UnityAdsHandler.Enabled;
			}
			return false;
		}
	}
	
	
}
