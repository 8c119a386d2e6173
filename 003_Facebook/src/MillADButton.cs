/*
 * Shows a rewarded-video button that becomes clickable once its wait has run out and shows a
 * countdown until then. Init sets the wait and caption, and ClickAble computes the remaining
 * seconds from MillAD.countStartTime.
 */
using UnityEngine;

public class MillADButton : MonoBehaviour
{
    public UISprite backgroundOpen;
    public UILabel timeText;
    public UILabel buttonText;
    public GameObject tip;
    private int adViewableTime;
    private int totalLeftTime;

	void Start () 
    {

	}

    public void Init(int leftTime,string text)
    {
        totalLeftTime = leftTime;
        buttonText.text = text;
    }

	void Update () 
    {
        if (ClickAble)
        {
            backgroundOpen.spriteName = "constant11";
            backgroundOpen.width = 250;
            backgroundOpen.height = 60;
            timeText.gameObject.SetActive(false);
            tip.SetActive(true);
        }
        else
        {
            backgroundOpen.spriteName = "constant15";
            backgroundOpen.width = 260;
            backgroundOpen.height = 70;
            timeText.gameObject.SetActive(true);
            timeText.text = UITool.TimeToString(adViewableTime);
            tip.SetActive(false);
        }
	}

    public bool ClickAble
    {
        get 
        {
            // Remaining time is the wait minus whole seconds since countStartTime; a 20 s wait
            // after 7.6 s gives 20 - 7 = 13, so the button is not yet clickable. Update displays
            // this cached value.
            adViewableTime = totalLeftTime - (int)(Time.realtimeSinceStartup - MillAD.countStartTime);
            return adViewableTime <= 0;
        }
    }
}
