using System;
using Microsoft.Phone.Notification;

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

		private const string ChannelName = "GameNotification";

		/// <summary>
		/// Finds the app's push channel or opens it; its address goes to RegisterNotificationDown now if the
		/// channel already has one, else when the push service hands it over (and whenever it changes).
		/// </summary>
		public void RegisterNotification() {
			HttpNotificationChannel channel = HttpNotificationChannel.Find(ChannelName);
			bool found = channel != null;
			if (!found) {
				channel = new HttpNotificationChannel(ChannelName);
			}
			channel.ChannelUriUpdated -= OnChannelUriUpdated;
			channel.ChannelUriUpdated += OnChannelUriUpdated;
			if (found) {
				OnChannelUriUpdated(channel, new NotificationChannelUriEventArgs(channel.ChannelUri));
			} else {
				channel.Open();
				channel.BindToShellToast();
			}
		}

		private void OnChannelUriUpdated(object sender, NotificationChannelUriEventArgs e) {
			if (RegisterNotificationDown != null) {
				RegisterNotificationDown(e.ChannelUri.ToString());
			}
		}
	}
}
