/*
 * Steps through reward parts behind a white flash. init resets count, sends initMyParts with 0,
 * hides pai and lossTishi and opens and initialises rewardEnd. openWhite2 shows white2 and starts
 * its first fade. closeWhite2 advances count, swaps pai for rewardEnd, starts the second fade and
 * sends the new count. closeWhite2End hides white2.
 */
using UnityEngine;
using System.Collections.Generic;

public class PaiUI : MonoBehaviour {
    public List<GameObject> quatiyList;
    public List<GameObject> rarityList;
    public GameObject pai;
    public GameObject white2;
    public GameObject rewardEnd;
    public GameObject rewardParts;
    public GameObject lossTishi;
    private RewardPartsData rewardData;
    private int count = 0;

    public void init()
    {
        count = 0;
        rewardParts.SendMessage("initMyParts", count);
        UITool.CloseUI(pai);
        UITool.CloseUI(lossTishi);
        UITool.OpenUI(rewardEnd);
        rewardEnd.SendMessage("init");
    }

    public void openWhite2()
    {
        UITool.OpenUI(white2);
        // white2 needs at least two TweenAlpha components: index 0 is used here, index 1 in
        // closeWhite2.
        TweenAlpha[] tweenAlpha = white2.GetComponents<TweenAlpha>();
        TweenAlpha.MyStart(tweenAlpha[0], -1);
        AudioManager.StopSound("Sound110_tiepaixuanzhuan");
        AudioManager.PlaySoundOnce("Sound111_baipingshan");
    }

    public void closeWhite2()
    {
        count++;
        UITool.CloseUI(pai);
        UITool.OpenUI(rewardEnd);
        rewardEnd.SendMessage("init");
        TweenAlpha[] tweenAlpha = white2.GetComponents<TweenAlpha>();
        TweenAlpha.MyStart(tweenAlpha[1], -1);
        rewardParts.SendMessage("initMyParts", count);
    }

    public void closeWhite2End()
    {
        UITool.CloseUI(white2);
    }	
}
