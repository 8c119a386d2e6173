/*
 * When clicked, sends rewardUI an OpenIconContUI message carrying this button's num.
 */
using UnityEngine;

public class ContButton : MonoBehaviour {

	public int num;
	public GameObject rewardUI;
	// Use this for initialization
	void Start () {
	
	}
	
	private void OnClick()
	{
		rewardUI.SendMessage("OpenIconContUI", num);
	}
}
