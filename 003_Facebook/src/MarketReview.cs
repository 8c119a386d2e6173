/*
 * Handles the three buttons of a review prompt, each of which closes it. Yes records comment value
 * 2, sets the static isReview flag and asks myHome, if present, to reposition its buttons. No
 * records -1, and wait changes nothing.
 */
using UnityEngine;

public class MarketReview : MonoBehaviour
{
    public static bool isReview = false;

    public void ReviewYesClick()
    {
        Player.Instance.setComment(2);
        isReview = true;        
        UITool.CloseUI(gameObject);
            if (GameObject.Find("myHome") != null)
            {
                GameObject gobj = GameObject.Find("myHome");
                gobj.SendMessage("initBtnsPosition");
            }
    }

    public void ReviewNoClick()
    {
        Player.Instance.setComment(-1);           
        UITool.CloseUI(gameObject);
    }

    public void ReviewWaitClick()
    {
        UITool.CloseUI(gameObject);
    }
}
