/// <summary>
/// Implemented by every screen that offers an ad; ADManager.Show keeps it and reports back whether
/// the ad was watched to the end.
/// </summary>
public interface ADInterface
{
	void OnADFinished(bool isCompletedView);
}
