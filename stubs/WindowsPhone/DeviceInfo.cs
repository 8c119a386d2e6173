// Stand-in for the Windows Phone device facts that 002_FacebookWP8Client reads (Microsoft.Phone.Info:
// DeviceStatus, DeviceExtendedProperties). Facts come from .NET (this process's memory, the GC's memory
// figures) or from settings:
//   PHONE_DEVICE_NAME  the device name (default: Environment.MachineName)
// DeviceUniqueId is the SHA-1 of the device name (20 bytes, as the phone gives).
using System;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Text;

namespace Microsoft.Phone.Info
{
	public static class DeviceStatus
	{
		public static long ApplicationCurrentMemoryUsage
		{
			get { return Process.GetCurrentProcess().WorkingSet64; }
		}

		public static long ApplicationPeakMemoryUsage
		{
			get { return Process.GetCurrentProcess().PeakWorkingSet64; }
		}

		/// <summary>The memory .NET sees as available to this machine (or its container).</summary>
		public static long DeviceTotalMemory
		{
			get { return GC.GetGCMemoryInfo().TotalAvailableMemoryBytes; }
		}

		/// <summary>The memory load at which .NET's garbage collector starts working hard.</summary>
		public static long ApplicationMemoryUsageLimit
		{
			get { return GC.GetGCMemoryInfo().HighMemoryLoadThresholdBytes; }
		}

		public static string DeviceName
		{
			get
			{
				string name = Environment.GetEnvironmentVariable("PHONE_DEVICE_NAME");
				return string.IsNullOrEmpty(name) ? Environment.MachineName : name;
			}
		}
	}

	public static class DeviceExtendedProperties
	{
		public static object GetValue(string propertyName)
		{
			if (propertyName == "DeviceUniqueId")
			{
				return SHA1.HashData(Encoding.UTF8.GetBytes(DeviceStatus.DeviceName));
			}
			throw new ArgumentOutOfRangeException("propertyName", propertyName, "unknown device property");
		}
	}
}
