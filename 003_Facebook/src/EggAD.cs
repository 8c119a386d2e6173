/*
 * Links the ad service to the egg screen. Ads disabled means the button is hidden, and a click
 * shows an ad. A fully watched ad hides the button and opens the selected egg through EggConcel.
 */
using UnityEngine;

public class EggAD : MonoBehaviour, ADInterface {

	public GameObject ADButton;
	public EggConcel eggConcel;
	public Egg2DUI egg2Dui;

	void Awake(){
		if (!ADManager.Enabled) {
			CloseAdButton();
		}
	}

	public void ADButtonClick(){
		ADManager.Show((GameObject)this.gameObject, null, (ADInterface)this);
	}

	public void OnADFinished (bool isCompletedView) {
		if (isCompletedView) {
			CloseAdButton ();
			eggConcel.OpenCurrentEggAD();
		}
	}

	public void CloseAdButton () {
		ADButton.SetActive (false);
	}

	public void OpenAdButton () {
		if (ADManager.Enabled && egg2Dui.IsADOpen()) {
			ADButton.SetActive (true);
		} 
	}
}
