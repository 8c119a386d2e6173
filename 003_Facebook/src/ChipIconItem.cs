/*
 * Shows one part name in the chip mission list. On Start it sets the localised name and the sprite
 * "<chipName>1", and shows a red point when the name is in robotPlayer.GetMaxPartList(). Clicks
 * are passed to ChipsMission.ItemClicked, which can mark the icon chosen through SetOkActive.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChipIconItem : MonoBehaviour {

    public int id;

    public ChipsMission cm;

    public GameObject ok;
    public string chipName;
    public UILabel nameLabel;
    public UISprite clipSprite;
    public GameObject redPoint;    
    public bool choiced;

	// Use this for initialization
	void Start () {
        UITool.CloseUI(ok);
        nameLabel.text = Localization.Localize(chipName);
        clipSprite.spriteName = chipName + "1";
        if (IsMaxPart())
        {
            UITool.OpenUI(redPoint);
        }
        else
        {
            UITool.CloseUI(redPoint);
        }
	}

    public void ClickItem()
    {
        cm.ItemClicked(this);
    }

    public void SetOkActive(bool show){
		ok.gameObject.SetActive(show);
		// choiced always matches whether the check mark is visible.
		choiced = show;
    }

    /// <summary>
    /// 判断我的机器人的配件个数是否已经满2层
    /// </summary>
    /// <returns></returns>
    private bool IsMaxPart()
    {
        // A plain string comparison against each name in the list; an empty list gives false.
        List<string> l = Player.Instance.robotPlayer.GetMaxPartList();
        foreach (string s in l)
        {
            if (chipName == s)
            {
                return true;
            }
        }
        return false;

    }
}
