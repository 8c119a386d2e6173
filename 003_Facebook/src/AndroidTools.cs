/*
 * Static bridge from Unity to Android Java code. Each query method makes one static call on a
 * native tools class and returns the string it gives back. Pay and ConsumePay instead call
 * instance methods on the current Unity player activity. All three static fields are resolved
 * during type initialization, so the first use of any member needs both Java classes to be
 * loadable.
 */
using UnityEngine;

public class AndroidTools
{
    public static AndroidJavaClass jc = new AndroidJavaClass("com.sysavan.herobots.NativeTools");
    public static AndroidJavaClass jcActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
    /// <summary>
    /// Looked up once at class initialization; Pay and ConsumePay reuse this activity object rather
    /// than fetching it on each call.
    /// </summary>
    public static AndroidJavaObject m_activity = jcActivity.GetStatic<AndroidJavaObject>("currentActivity");
	public static string GetDeviceID() {

		string device_id = jc.CallStatic<string> ("getDeviceId");

		return device_id;
	}

	/// <summary>
	/// Gets the version.
	/// </summary>
	/// <returns>The version.</returns>
	public static string GetVersion() {

		string version_name = jc.CallStatic<string> ("getVersionName");

		return version_name;
	}

    public static string GetCountry()
    {
        string country = jc.CallStatic<string>("getCountry");

		return country;
    }

    /// <summary>
    /// Gets the device info.
    /// </summary>
    /// <returns>The device info.</returns>
	public static string GetDeviceInfo() {

		string info = jc.CallStatic<string> ("getDeviceInfo");
        Debug.Log(info);
		return info;
	}

    public static void GoUpdateGooglePlay()
    {
        jc.CallStatic("GoUpdate");
    }

    public static bool isMTK()
    {
        // Case-insensitive prefix test on the device info string, for example "MT6580" lowers to
        // "mt6580" and yields true. It also logs the info string, because it goes through
        // GetDeviceInfo.
        return GetDeviceInfo().ToLower().StartsWith("mt");
    }

	public static string GetTotalMemory() {
		string total_memory = jc.CallStatic<string> ("getTotalMemorySize");
		Debug.Log ("total memory is :" + total_memory);
		return total_memory;
	}

    /// <summary>
    /// 调用Android支付plugin
    /// </summary>
    public static void Pay(string ID)
    {
		Debug.Log("google play pay start");
        m_activity.Call("Pay", ID);
    }

    public static void ConsumePay(string ID)
    {
        m_activity.Call("ConsumePay", ID);
    }

    public static string GetAndroidChannel()
    {
        string channel = jc.CallStatic<string>("getAndroidChannel");
        return channel;
    }
}
