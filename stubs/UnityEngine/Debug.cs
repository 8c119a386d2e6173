// Stands in for UnityEngine.Debug (Unity engine): the log, one line per message on standard error.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		static void Write(string kind, object message)
		{
			string text = message == null ? "Null" : message.ToString();
			Console.Error.WriteLine(kind + text.Replace("\r", "").Replace("\n", " | "));
		}

		public static void Log(object message) { Write("", message); }
		public static void LogWarning(object message) { Write("Warning: ", message); }
		public static void LogError(object message) { Write("Error: ", message); }

		public static void LogException(Exception exception)
		{
			// Keeps only the stack trace's first frame, where Unity logs the whole trace.
			string at = exception.StackTrace == null ? "" : " " + exception.StackTrace.Trim().Split('\n')[0].Trim();
			Write("Exception: ", exception.GetType().Name + ": " + exception.Message + at);
		}
	}
}
