/*
 * Plays a rewarded ad for one of the two free-draw buttons. adButton records which button asked,
 * and a completed view zeroes that button's cooldown and reruns its draw on ui.
 */
using UnityEngine;

public class RewardPartsAD : MonoBehaviour, ADInterface
{

    public RewardParts ui;
    byte adButton = 0;
    public static bool isAdRewad = false;
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    public void ADButton1Click()
    {
        adButton = 1;
        ADManager.Show(this.gameObject, null, this);
    }

    public void ADDButton2Click()
    {
        adButton = 2;
        ADManager.Show(this.gameObject, null, this);
	}

    public void OnADFinished(bool isCompletedView)
    {
        // Skipped or failed views change nothing, so no draw happens and isAdRewad stays as it
        // was.
        if (isCompletedView)
        {
            isAdRewad = true;
            if (adButton == 1)
            {
                ActivityCont.endTime = 0;
                ui.clickOnce(); 
            }
            else if (adButton == 2)
            {
                ActivityCont.endTimeIron = 0;
                ui.clickFive();
            }
        }
    }
}
