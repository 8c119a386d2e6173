// Stands in for Unity's Android bridge (Unity engine): AndroidJavaClass / AndroidJavaObject.
// There is no Java here. The device calls the game makes are answered from settings (environment variables) or
// from .NET; the store's Pay answers unpaid; the store's update page (GoUpdate) is written to the log; any other
// call does nothing and gives the type's default.
using System;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		protected readonly string className;

		public AndroidJavaObject(string className, params object[] args) { this.className = className; }

		// Billing: the Android plugin's Pay answers the game's "BuyManage" object; here it is always unpaid.
		public void Call(string methodName, params object[] args)
		{
			if (methodName == "Pay")
				UnityPlayer.Post(() => { GameObject buy = GameObject.Find("BuyManage"); if (buy != null) buy.SendMessage("BuyAndroidFail", "unpaid"); });
		}
		public void CallStatic(string methodName, params object[] args) { if (methodName == "GoUpdate") Console.WriteLine("[Android] store: update page of this app"); }
		public T CallStatic<T>(string methodName, params object[] args) { return Answer<T>(methodName); }

		// A static field of object type is an object of that name (e.g. UnityPlayer.currentActivity).
		public T GetStatic<T>(string fieldName)
		{
			if (typeof(T) == typeof(AndroidJavaObject))
				return (T)(object)new AndroidJavaObject(className + "." + fieldName);
			return default(T);
		}

		static T Answer<T>(string methodName)
		{
			string answer = DeviceCall(methodName);
			if (answer == null)
				return default(T);
			return (T)Convert.ChangeType(answer, typeof(T), CultureInfo.InvariantCulture);
		}

		// setting name and .NET fallback for each device call
		static string DeviceCall(string methodName)
		{
			switch (methodName)
			{
				case "getDeviceId": return Setting("DEVICE_ID") ?? SystemInfo.deviceUniqueIdentifier;
				case "getVersionName": return Setting("VERSION_NAME") ?? AppVersion();
				case "getCountry": return Setting("COUNTRY") ?? RegionInfo.CurrentRegion.TwoLetterISORegionName;
				case "getTotalMemorySize": return Setting("TOTAL_MEMORY") ?? SystemInfo.systemMemorySize.ToString(CultureInfo.InvariantCulture);
				case "getDeviceInfo": return Setting("DEVICE_INFO") ?? RuntimeInformation.OSDescription;
				case "getAndroidChannel": return Setting("ANDROID_CHANNEL");
				default: return null;
			}
		}

		static string Setting(string name) { return Environment.GetEnvironmentVariable(name); }

		// the version of the program that runs the game
		static string AppVersion()
		{
			Assembly a = Assembly.GetEntryAssembly() ?? typeof(AndroidJavaObject).Assembly;
			Version v = a.GetName().Version ?? new Version(1, 0, 0);
			return v.Major + "." + v.Minor + "." + Math.Max(v.Build, 0);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
