// Stands in for Unity's device side (Unity engine): Screen, Input and KeyCode, SystemInfo, QualitySettings, Caching,
// Handheld. Device facts come from settings (environment variables) or from .NET; the rest is plain (Screen is
// always 1280 x 720; keys and touches come from the start's key and touch commands).
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; } = 1280;
		public static int height { get; } = 720;
		public static int sleepTimeout { get; set; }
	}

	public enum KeyCode
	{
		Escape = 27,
		A = 97, B, D = 100, E, I = 105, J, K, L, M, O = 111, P, Q, R, S, T, U, Y = 121
	}

	public static class Input
	{
		static KeyCode pressed;
		static int pressedFrame = -1;

		// The player's key command: the key is down during the next frame.
		public static void PressKey(KeyCode key) { pressed = key; pressedFrame = Time.frameCount + 1; }

		public static bool GetKeyDown(KeyCode key) { return key == pressed && Time.frameCount == pressedFrame; }

		static int touchFrame = -1, liftFrame = -1;

		// The player's touch command: the finger goes down at a screen point for the next frame, moves, and
		// lifts for the next frame. Unity reports the touch as the mouse's first button.
		public static void Touch(Vector2 at) { mousePosition = at; touchFrame = Time.frameCount + 1; }
		public static void MoveTouch(Vector2 to) { mousePosition = to; }
		public static void Lift() { liftFrame = Time.frameCount + 1; }

		public static Vector3 mousePosition { get; private set; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && Time.frameCount == touchFrame; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && Time.frameCount == liftFrame; }
	}

	public static class SystemInfo
	{
		// setting DEVICE_MODEL, else the operating system .NET runs on
		public static string deviceModel { get { return Environment.GetEnvironmentVariable("DEVICE_MODEL") ?? RuntimeInformation.OSDescription; } }

		// megabytes of memory .NET may use
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }

		// setting DEVICE_ID, else a hash of the machine and user names (stable on one machine)
		public static string deviceUniqueIdentifier
		{
			get
			{
				string id = Environment.GetEnvironmentVariable("DEVICE_ID");
				if (id != null)
					return id;
				byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
				return Convert.ToHexString(hash).ToLowerInvariant();
			}
		}
	}

	public static class QualitySettings
	{
		// nothing is drawn, so the level changes nothing
		public static void SetQualityLevel(int index) { }
	}

	public static class Caching
	{
		// Nothing is kept in a cache here, so there is nothing to clean.
		public static bool CleanCache() { return true; }
		public static bool CleanNamedCache(string name) { return true; }
	}

	public enum FullScreenMovieControlMode { CancelOnInput = 2 }

	public static class Handheld
	{
		// No movie is shown; the call returns at once, as when the player skips it.
		public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) { }
	}
}
