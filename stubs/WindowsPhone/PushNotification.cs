// Stand-in for the Windows Phone push notification service (Microsoft.Phone.Notification: HttpNotificationChannel),
// as 004_GameNotification calls it. Channels are kept by name; opening one hands over an address made from the
// channel's name (the same name always gets the same address) through ChannelUriUpdated. No pushes arrive.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace Microsoft.Phone.Notification
{
	public class NotificationChannelUriEventArgs : EventArgs
	{
		public NotificationChannelUriEventArgs(Uri channelUri)
		{
			ChannelUri = channelUri;
		}

		public Uri ChannelUri { get; private set; }
	}

	public class HttpNotificationChannel
	{
		private static readonly Dictionary<string, HttpNotificationChannel> opened = new Dictionary<string, HttpNotificationChannel>();

		public HttpNotificationChannel(string channelName)
		{
			ChannelName = channelName;
		}

		public string ChannelName { get; private set; }
		public Uri ChannelUri { get; private set; }
		public event EventHandler<NotificationChannelUriEventArgs> ChannelUriUpdated;

		/// <summary>The channel opened earlier under this name, or null.</summary>
		public static HttpNotificationChannel Find(string channelName)
		{
			HttpNotificationChannel channel;
			opened.TryGetValue(channelName, out channel);
			return channel;
		}

		/// <summary>Opens the channel with the service, which then hands over its address.</summary>
		public void Open()
		{
			if (opened.ContainsKey(ChannelName))
			{
				throw new InvalidOperationException("A channel named " + ChannelName + " is already open.");
			}
			opened[ChannelName] = this;
			byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(ChannelName));
			ChannelUri = new Uri("https://push.example/notification/" + Convert.ToHexString(hash, 0, 16).ToLowerInvariant());
			if (ChannelUriUpdated != null)
			{
				ChannelUriUpdated(this, new NotificationChannelUriEventArgs(ChannelUri));
			}
		}

		/// <summary>Lets the service show toast pushes for this channel in the phone's shell; none arrive here.</summary>
		public void BindToShellToast()
		{
		}
	}
}
