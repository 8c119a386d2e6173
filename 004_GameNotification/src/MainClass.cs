using System;

namespace GameNotification
{
	public class MainClass
	{
		private MainClass() {
		}
		/// <summary>
		/// Creates the instance on first call; setting _mainClass to null makes the next call build
		/// another.
		/// </summary>
		public static MainClass GetInstence() {
			if (_mainClass == null) {
				_mainClass = new MainClass();
			}
			return _mainClass;
		}
		public static MainClass _mainClass = null;
		public event Action<string> RegisterNotificationDown = null;

		public void RegisterNotification() {
		}
	}
}
