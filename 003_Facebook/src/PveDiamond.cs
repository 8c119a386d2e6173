/*
 * Builds the star-milestone reward bar for one mission. It shows collected stars against the
 * total, fills the progress sprite by that fraction, and clones one PveDiamondButton per
 * milestone, placing each along the bar in proportion to its star requirement. Init also stores
 * the mission as PveDiamondManager's current mission, which the buttons depend on when a reward is
 * claimed.
 */
using UnityEngine;
using System.Collections.Generic;

public class PveDiamond : MonoBehaviour
{

    public PveDiamondButton buttonPrefab;
    public UISprite aboveProcess;
    List<PveDiamondButton> buttons;
    public UILabel stars;
    void Start()
    {

    }
    void Update()
    {

    }
    public void Init(int missionId)
    {
        PveDiamondManager.instance.currentMissionId = missionId;
        int current = PveDiamondManager.instance.CountCurrentStars(missionId);
        int total = PveDiamondManager.instance.CountTotalStars(missionId);
        stars.text = current + "/" + total;
        aboveProcess.fillAmount = (float)current / (float)total;
        // Buttons from an earlier Init are destroyed so that switching missions does not stack
        // them.
        if (buttons != null)
        {
            foreach (PveDiamondButton button in buttons)
            {
                Destroy(button.gameObject);
            }
        }
        buttons = new List<PveDiamondButton>();
        DiamondMission mis = PveDiamondManager.instance.missions[missionId];
        int size = aboveProcess.width;

        PveDiamondButton button1;
        int index = 0;

        bool hide = true;
        if (buttons == null || buttons.Count == 0)
        {
            foreach (DiamondPoint p in mis.points)
            {
                button1 = Instantiate(buttonPrefab) as PveDiamondButton;
                button1.gameObject.SetActive(true);
                button1.transform.parent = buttonPrefab.transform.parent;
                button1.transform.localScale = Vector3.one;
                // The offset is stars times bar width divided by total stars. A 15-star milestone
                // on a 400-wide bar with 30 total stars sits 200 units above the prefab.
                button1.transform.localPosition = buttonPrefab.transform.localPosition + Vector3.up * p.stars * size / total;
                buttons.Add(button1);
                // hide stays true only if every milestone is already claimed, or if there are no
                // milestones at all; in either case the whole bar is hidden.
                hide &= p.geted;
                button1.Init(p.geted, current, p.stars, p.diamonds, index);
                index++;
            }
        }

        if (hide)
        {
            this.gameObject.SetActive(false);
        }
        buttonPrefab.gameObject.SetActive(false);
    }

    /// <summary>
    /// Returns true as soon as any button is in state 1, the claimable state.
    /// </summary>
    public bool GetIsCanDiamonds()
    {
        if (buttons != null && buttons.Count != 0)
        {
            foreach (PveDiamondButton getone in buttons)
            {
                if (getone.state == 1)
                {
                    return true;
                }
            }
        }
        return false;
    }
}
