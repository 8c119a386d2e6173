/*
 * Fills the union war result panel. OpenUnionWarPanel hides the shared star row, sets the win or
 * loss title, and picks one of four localized messages based on PvP versus map attack and win
 * versus loss. It then shows the stars earned and a tip with the total stars gained so far.
 * UnionWarBack returns to the union war scene through the load screen.
 */
using System;
using UnityEngine;
public class UnionWarPanel : MonoBehaviour {

    public UILabel unionWarMessageLabel;
    public UILabel unionWarNumLabel;
    public UILabel oppStarTipLabel;

    public void OpenUnionWarPanel(bool isPvp, int stars, bool win)
    {
        Debug.LogError("union war panel open");
        // -1 hides every star slot on the shared end screen.
        FightSceneManager.instance.ui.endUI.SetStars(-1);

        gameObject.SetActive(true);


        //标题
        bool isWin = win;
        if (win)
        {
            FightSceneManager.instance.ui.endUI.SetTitleLabel(1, "warSuccess");
        }
        else
        {
            FightSceneManager.instance.ui.endUI.SetTitleLabel(0, "warFail");
        }
        FightSceneManager.instance.ui.endUI.SetFrameTitle(win);

        //以获得n颗星
        if (isPvp)
        {
            if (win)
            {
                unionWarMessageLabel.text = Localization.Localize("UnionWar13");
            }
            else
            {
                unionWarMessageLabel.text = Localization.Localize("UnionWar14");
            }
        }
        else
        {
            if (win)
            {
                unionWarMessageLabel.text = Localization.Localize("UnionWar15");
            }
            else
            {
                unionWarMessageLabel.text = Localization.Localize("UnionWar16");
            }
        }
        // Each "<a>" placeholder in the chosen message is replaced by the star count.
        unionWarMessageLabel.text = unionWarMessageLabel.text.Replace("<a>", stars.ToString());
        unionWarNumLabel.text = "x " + stars.ToString();

        //提示本次攻打显示累计三次获得的星数
        int oppTotalStar = GameUnionWarManager.instance.currentPvpStars;
        if (!isPvp || oppTotalStar == 0 || oppTotalStar == 3)//如果是地图攻打或者是本次没星或者已满组搜三颗星
        {
            oppStarTipLabel.text = string.Empty;
        }
        else
        {
            // The tip gets the stars gained so far and the stars still missing out of 3. For
            // example, 1 gains "1" and "2".
            string tipString = string.Format(Localization.instance.Get("unionwarstartip"), oppTotalStar.ToString(), (3 - oppTotalStar).ToString());
            oppStarTipLabel.text =  tipString;
        }
    }
    public void UnionWarBack()
    {

        Load.init("unionWar", false);
        Load.isHomeLoad = true;
        UITool.loadScreen("load");

    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
