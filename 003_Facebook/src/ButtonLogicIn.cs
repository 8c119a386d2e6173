/*
 * Sends PartRewardUI an rmbRewardClick message carrying this button's id.
 */
using UnityEngine;

public class ButtonLogicIn : MonoBehaviour {
    public int id;
    public GameObject PartRewardUI;
    public void clickMessage()
    {
        PartRewardUI.SendMessage("rmbRewardClick", id);
    }
}
