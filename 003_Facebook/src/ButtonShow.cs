using UnityEngine;

/// <summary>
/// A home button that the teaching unlocks: the first time it is shown it pops in (startDh plays
/// the tweens on it) and lights its effect (openTx).
/// </summary>
public class ButtonShow : MonoBehaviour
{
	public GameObject tx;

	public void startDh ()
	{
		foreach (UITweener t in GetComponents<UITweener> ()) {
			UITweener.MyStart (t, -1);
		}
	}

	public void openTx ()
	{
		UITool.OpenUI (tx);
	}
}
