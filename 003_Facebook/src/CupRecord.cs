/*
 * One cup row in the cup list: CupUI fills its threshold, refill text and name, removes the dark
 * overlay on earned cups, and lights the highest earned cup.
 */
using UnityEngine;

public class CupRecord : MonoBehaviour {

    public GameObject lightObj;
    public GameObject blackBgObj;
    public UILabel needCupLabel;
    public UILabel cupMoreLabel;
    public UISprite cupIconSprite;
    public UILabel cupNameLabel;

    public void OpenLight()
    {
        UITool.OpenUI(lightObj);
    }

    public void CloseBlackBg()
    {
        UITool.CloseUI(blackBgObj);
    }

    public void SetNeedCup(string cupNum)
    {
        needCupLabel.text = cupNum;
    }

    public void SetCupMore(string cupMore)
    {
        cupMoreLabel.text = cupMore;
    }

    public void SetCupIcon(int index)
    {
        UITool.SetCupSprite(index, cupIconSprite);
    }

    public void SetCupName(int index)
    {
        // The key is "cup" plus the index. CupUI passes i + 1, so the first row reads "cup1".
        cupNameLabel.text = Localization.instance.Get("cup" + index);
    }
}
