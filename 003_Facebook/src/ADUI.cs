/*
 * Drives the ad dialog. Show resets it, and ViewClick swaps it for the loading view, starts the ad
 * and arms a 10-second timeout. ADManager closes it through CloseClick when the ad ends.
 */
using UnityEngine;

public class ADUI : MonoBehaviour {

	public UILabel titleLabel;
	public UILabel messageLabel;
	public AnimUILogic animUI;
	public GameObject dialog;
	public GameObject loading;

	public void Show(string title, string message)
	{
		dialog.SetActive(true);
		CloseLoading();

		// Clears any timeout or validation retry still pending from an earlier showing.
		CancelInvoke();
		animUI.ResetScale ();
	
		animUI.start ();
		// The title label is set only when the title is null, so any other title leaves the label
		// unchanged.
		if(title == null)
		{
			titleLabel.text = Localization.Localize("adcommontitle");
		}
		if(message == null)
		{
			messageLabel.text = Localization.Localize("adcommonmessage");
		}
		else{
			messageLabel.text = message;
		}
	}
	
	public void CloseClick()
	{
		CloseLoading();

		UITool.CloseUI(gameObject);
	}
	
	public void ViewClick()
	{
		OpenWaiting();

		ADManager.Play();

		// After 10 seconds, InvokeCancel checks whether the ad ever began playing.
		Invoke("InvokeCancel",10);
	}

	public void OpenWaiting()
	{
		dialog.SetActive(false);
		loading.SetActive(true);
	}

	public void CloseLoading()
	{
		loading.SetActive(false);		
	}

	public void InvokeValidate()
	{
		ADManager.SendValidate();
	}

	public void InvokeCancel()
	{
		// A completed view was already reported, so there is nothing to cancel.
		if(ADManager.played)
			return;
		Debug.LogError("try cancel ad");

		if(!ADManager.ADPlaying())
		{
			ADManager.WatchOver(true);

			TipsLogic.getTipsLogic().addTips1(Localization.Localize("adviewfailed2"));
		}
	}
}
