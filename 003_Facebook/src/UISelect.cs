using UnityEngine;

/// <summary>
/// Marks a shop card as the one the player picked: pressing it sets isSelect, which the shop reads
/// and clears when it acts on the card.
/// </summary>
public class UISelect : MonoBehaviour
{
	public bool isSelect;

	void OnPress (bool isPressed)
	{
		if (isPressed) {
			isSelect = true;
		}
	}
}
