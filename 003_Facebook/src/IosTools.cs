/// <summary>
/// Store review for the rate-the-app reward (TotalLogicUI.OpenMarketReview). This build runs on the
/// phone, so the review page is the phone store's, opened through FacebookWP8Client.MainClass.
/// </summary>
public class IosTools
{
	public static void _GoComment()
	{
		FacebookWP8Client.MainClass.GoMarketReview();
	}
}
