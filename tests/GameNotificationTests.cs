using System;
using System.Collections.Generic;
using Microsoft.Phone.Notification;
using Xunit;

namespace Tests
{
	public class GameNotificationTests
	{
		[Fact]
		public void RegisteringHandsOnTheChannelAddressOnceAndFindsTheSameChannelAgain()
		{
			GameNotification.MainClass notification = GameNotification.MainClass.GetInstence();
			List<string> urls = new List<string>();
			Action<string> down = urls.Add;
			notification.RegisterNotificationDown += down;
			notification.RegisterNotification();
			Assert.Equal(new[] { HttpNotificationChannel.Find("GameNotification").ChannelUri.ToString() }, urls);

			// Opening a second channel under the same name would throw, so this one is found.
			notification.RegisterNotification();
			notification.RegisterNotificationDown -= down;
			Assert.Equal(new[] { urls[0], urls[0] }, urls);
		}
	}
}
