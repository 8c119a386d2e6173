/*
 * Holds the game's global settings as static state for an Android build: audio and loading
 * switches, device facts read through AndroidTools, currency and language values, and the server
 * and asset-bundle addresses. The address getters build on one another: NetUrl chooses turi or
 * uri, and GetNetAssetbundleBaseURLDir builds on NetAssetbundleBaseURL, which chooses the packaged
 * path or downloadUrl. The low-memory flag behind LD stays false until CheckLD runs, so
 * ActorPartDir and GameTool.GC treat the device as normal before that call.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
public class GameSetting
{
	public const string tbuyUrl = "http://buy-test.example:9010";
	public static bool isStartLeague = true;
	public static bool isOpreation = false;
	public static string editorVersion = "18.24.2";
	public static string newVersionUrl;
	public static string serverMode;
    
	public static bool hasMusic = true;
	public static bool hasSound = true;
	
	public static bool LocalAsset = false;
	public static bool LoadCaching = false;
	public static bool LocalXml = false;
	public static bool LocalParts = false;
	public static bool BackGroundDownload = false;
	public static bool GallavexXMLUseMessage = false;
	
	public static bool BuyRMBState = true;

	public static bool testLd = false;
	/// <summary>
	/// Backs LD and is written only by CheckLD, so it reads false before that call.
	/// </summary>
	private static bool isld;
	
	public static bool IsAllGoodsOpened = false;
	
	/// <summary>
	/// Evaluated once, when the class is first used: true when the device reports 512 MB of system
	/// memory or less. Unlike LD it needs no separate call.
	/// </summary>
	public static bool UILD = (SystemInfo.systemMemorySize <= 512);

	public static string UID{get{return AndroidTools.GetDeviceID();}}
	public static string CHANNEL{get{return "GooglePlay";}}
	public static string DEVICE{get{return "Android";}}
	public static string VERSION{get{return AndroidTools.GetVersion();}}
		
	public static string DEVICE_NAME{get{return SystemInfo.deviceModel;}}

	public static string TOTAL_MEMORY{get{return AndroidTools.GetTotalMemory();}}
	
	public static string COUNTRY{get{return AndroidTools.GetCountry();}}	

	/// <summary>
	/// Filled once at class load with the Unity SystemLanguage name, not a two-letter code.
	/// </summary>
	public static string language = getSystemLanguage();
	
	public static bool isTest = false;

	public static string currentSymbolSign="$";	//货币符号
	public static string currentSymbol="USD";	//货币符号

	public static string currentCountry="en";
	public static string downloadUrl;
	
	private static Uri turi = new Uri("http://game-test.example:9010/robot");
	private static Uri newUri = null;
	
	public static bool localServer = false;

	/// <summary>
	/// Maps Unity SystemLanguage names to two-letter codes for the two lookup methods below.
	/// </summary>
	private static Dictionary<string,string> pairs = new Dictionary<string, string>()
	{
		{"Afrikaans","af"},
		{"Arabic","ar"},
		{"Basque","eu"},
		{"Belarusian","be"},
		{"Bulgarian","bg"},
		{"Catalan","ca"},
		{"Chinese","cn"},
		{"Czech","cs"},
		{"Danish","da"},
		{"Dutch","nl"},
		{"English","en"},
		{"Estonian","et"},
		{"Faroese","fo"},
		{"Finnish","fi"},
		{"French","fr"},
		{"German","de"},
		{"Greek","el"},
		{"Hebrew","he"},
		{"Hugarian","hu"},
		{"Hungarian","hu"},
		{"Icelandic","is"},
		{"Indonesian","id"},
		{"Italian","it"},
		{"Japanese","ja"},
		{"Korean","ko"},
		{"Latvian","lv"},
		{"Lithuanian","lt"},
		{"Norwegian","no"},
		{"Polish","pl"},
		{"Portuguese","pt"},
		{"Romanian","ro"},
		{"Russian","ru"},
		{"Serbo-Croatian","sr"},
		{"Slovak","sk"},
		{"Slovenian","sl"},
		{"Spanish","es"},
		{"Swedish","sv"},
		{"Thai","th"},
		{"Turkish","tr"},
		{"Ukrainian","uk"},
		{"Vietnamese","vi"},
		{"Unknown","en"},
	};

	public static void DownNewVersion ()
	{
		AndroidTools.GoUpdateGooglePlay();
	}
	
	public static bool LD
	{
		get{return isld;}
	}

	public static string ISOCurrencySymbol
	{	get
		{			
			return "GBP";
		}
	}

	public static string AssetbundleBaseURL
	{
		get
		{
			string url = "jar:file://" + Application.dataPath + "!/assets/Android";
			return url;
		}
	}

	public static string ActorPartDir
	{
		get
		{
			// Low-memory devices load actor parts from a separate folder; which folder is used
			// depends on CheckLD having run.
			if(LD)
				return "/actorld-android/";
			else
				return "/actor-android/";
		}
	}
	
	public static string FileBaseURL
	{
		get
		{
			string url = Application.streamingAssetsPath + "/";
			return url;
		}
	}	
	
	
	public static string NetAssetbundleBaseURL
	{
		get
		{
			// With LocalParts the bundles come from inside the installed package; otherwise
			// downloadUrl is returned, which is null until something assigns it.
			if(GameSetting.LocalParts)
			{
				return AssetbundleBaseURL;
			}
			else
			{
				return downloadUrl;
			}
		}
	}
	
	/// <summary>
	/// Example: with base B and dir ui, a normal build gives B/ui-android/ and a test build gives
	/// B/ui/.
	/// </summary>
	public static string GetNetAssetbundleBaseURLDir(string dir)
	{
		if (isTest)
			return NetAssetbundleBaseURL+"/"+dir+"/";
		return NetAssetbundleBaseURL+"/"+dir+"-android/";
	}
	
	public static Uri uri
	{
		get
		{
			// Until a Uri is assigned through the setter, each read builds a new default Uri;
			// assigning null brings that default back.
			if(newUri == null)
				return new Uri ("http://android-node.example:9010/robot");
			else
				return newUri;
		}
		set
		{
			newUri = value;
		}
	}
	public static string buyUrl
	{
		get{return "http://android-node.example:9010";}
	}
	
	public static Uri NetUrl
	{
		get
		{
			// Test mode always takes precedence over any Uri set through uri.
			if(isTest)
				return turi;
			else
			{
				return uri;
			}
		}
	}
	
	
	public static int BigVersion
	{
		get
		{
			// Takes the part before the first dot, so 5.3.1 gives 5; a non-numeric first part
			// makes int.Parse throw.
			string[] vs = VERSION.Split ('.');
			return int.Parse(vs[0]);
		}
	}
	
	
	
	
	/// <summary>
	/// 手机系统的语言(32中)
	/// </summary>
	/// <returns>The system language.</returns>
	public static string getSystemLanguage()
	{
		return Application.systemLanguage.ToString();
	}
	/// <summary>
	/// 获取手机系统语言的ISO-639-1标准的二字母描述
	/// </summary>
	/// <returns>The system language2words.</returns>

	public static string getSystemLanguage2words()
	{
		// Any name that is not a key in pairs gives en.
		string res = Application.systemLanguage.ToString();
		if(!pairs.ContainsKey(res))
			return "en";
		return pairs[res];
	}
	
	public static string getCurrentLanguage2words()
	{
		// Uses the language chosen in Localization rather than the device's, so
		// Localization.instance must exist when this is called.
		string res = Localization.instance.currentLanguage;
		if(!pairs.ContainsKey(res))
			return "en";
		return pairs[res];
	}
	
	
	public static string Platform
	{
		get
		{	
			string platform = "Other";
			platform = "Android";
			return platform;	
		}
	}
	
	public static void SetQualityByPlatform()
	{
		QualitySettings.SetQualityLevel (1);
	}
	
	public static void CheckLD()
	{
		// Low-memory here means 256 MB or less, a stricter bound than the 512 used by UILD.
		isld = SystemInfo.systemMemorySize <= 256;
	}
}
