// Stand-in for the Windows Phone launchers that 002_FacebookWP8Client opens (Microsoft.Phone.Tasks:
// MarketplaceReviewTask, MarketplaceDetailTask). There is no phone store here: Show() writes the page it would
// open to the log.
using System;

namespace Microsoft.Phone.Tasks
{
	public class MarketplaceReviewTask
	{
		public void Show()
		{
			Console.WriteLine("[Phone] store: review page of this app");
		}
	}

	public class MarketplaceDetailTask
	{
		public void Show()
		{
			Console.WriteLine("[Phone] store: detail (update) page of this app");
		}
	}
}
