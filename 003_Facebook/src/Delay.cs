using UnityEngine;

/// <summary>
/// A reward item that appears after a delay: init() plays the tweens on the item and below it
/// again from their start, each after its own delay.
/// </summary>
public class Delay : MonoBehaviour
{
	public void init ()
	{
		foreach (UITweener t in GetComponentsInChildren<UITweener> (true)) {
			UITweener.MyStart (t, -1);
		}
	}
}
