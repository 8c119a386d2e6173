// Stands in for UnityEngine.Application (Unity engine): folders (settable by the start), device language and
// network state from .NET, frame rate, scene loading through the player loop (UnityPlayer), OpenURL (logged), Quit.
using System;
using System.Globalization;
using System.IO;
using System.Net.NetworkInformation;

namespace UnityEngine
{
	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese,
		Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian,
		Norwegian, Polish, Portuguese, Romanian, Russian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish,
		Ukrainian, Vietnamese, Unknown
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		static readonly string home = Path.Combine(Path.GetTempPath(), "unity-player");

		public static string dataPath { get; set; } = Path.Combine(home, "Data");
		public static string persistentDataPath { get; set; } = Path.Combine(home, "persistent");
		public static string streamingAssetsPath { get; set; } = Path.Combine(home, "Data", "StreamingAssets");
		public static int targetFrameRate { get; set; } = -1;

		public static SystemLanguage systemLanguage { get; } = Language(CultureInfo.CurrentUICulture);

		static SystemLanguage Language(CultureInfo c)
		{
			while (!c.IsNeutralCulture && !Equals(c.Parent, CultureInfo.InvariantCulture)) c = c.Parent;
			SystemLanguage lang;
			string word = c.EnglishName.Split(' ', '(')[0];
			return c.Name != "" && Enum.TryParse(word, out lang) ? lang : SystemLanguage.Unknown;
		}

		public static NetworkReachability internetReachability
		{
			// Never gives ReachableViaCarrierDataNetwork: any available network counts as local
			// area, where Unity reports mobile data as carrier.
			get { return NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
		}

		public static string loadedLevelName { get { return UnityPlayer.CurrentScene; } }

		public static void LoadLevel(string name) { UnityPlayer.LoadScene(name); }

		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			AsyncOperation op = new AsyncOperation();
			UnityPlayer.LoadScene(levelName, op);
			return op;
		}

		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }

		public static void Quit()
		{
			UnityPlayer.Quit();
			PlayerPrefs.Save();
		}
	}
}
