/*
 * Builds the cup screen from Player data. Start shows the cup count and removes the dark overlay
 * from every earned cup, enlarging and lighting the highest one. It then shows how many cups are
 * still needed for the next level, or hides the tip when all levels are earned. Finally it fills
 * each row's labels and scrolls the grid toward the player's level.
 */
using System.Collections.Generic;
using UnityEngine;

public class CupUI : MonoBehaviour
{
    public GameObject grid;
    public UILabel cupNum;
    public GameObject help;
    public UILabel tipLabel;

    public List<GameObject> allCupList;

    public GameObject tweenHelp;

    void Start() {
        //更新奖杯数量显示
        cupNum.text = Player.Instance.cupNum.ToString();

        //灰暗需要关闭并改变大小，以及开起最高的奖杯光圈
        if (Player.Instance.cupType != 0)
        {
            // Rows 0 to cupType - 1 are the earned levels. For example, cupType 3 removes the
            // overlay from rows 0, 1 and 2, and only row 2 is scaled to one and lit.
            for (int i = 0; i < Player.Instance.cupType; i++)
            {
                allCupList[i].GetComponent<CupRecord>().CloseBlackBg();
                if (i == Player.Instance.cupType - 1)
                {
                    allCupList[i].transform.localScale = Vector3.one;
                    allCupList[i].GetComponent<CupRecord>().OpenLight();
                }
            }
        }

        //显示奖杯类型提示
        if (Player.Instance.cupType == allCupList.Count)
        {
            UITool.CloseUI(tipLabel.gameObject);
        }else
        {
            UITool.OpenUI(tipLabel.gameObject);
            // needCupList[cupType] is the next level's threshold. With 500 needed and 320 owned,
            // the tip shows 180. This branch runs only while cupType is below the number of rows.
            int cupGet = Player.Instance.needCupList[Player.Instance.cupType] - Player.Instance.cupNum;
            string cupNext = Localization.instance.Get("cupupgrade" + (Player.Instance.cupType + 1));
            tipLabel.text = string.Format(Localization.instance.Get("getnumsnextcup"), cupGet, cupNext);
        }

        //设置每个所有奖杯需求数量、补充\n每天会补充金币等
        string needAdd = Localization.instance.Get("cupaddH");
        for (int i = 0; i < allCupList.Count; i++)
        {
            allCupList[i].GetComponent<CupRecord>().SetNeedCup(Player.Instance.needCupList[i] + "+");
            // The "<a>" placeholder in the localized text is replaced by that row's refill amount.
            allCupList[i].GetComponent<CupRecord>().SetCupMore(needAdd.Replace("<a>", Player.Instance.addCupList[i].ToString()));
            allCupList[i].GetComponent<CupRecord>().SetCupName(i + 1);
        }

        initShowCup();
    }

    /// <summary>
    /// 默认显示级别是8个，超过这个数量就要调置一下
    /// </summary>
    public void initShowCup() {
        if(Player.Instance.cupType > 1) {
            int height = (int)grid.GetComponent<UIGrid>().cellHeight;
            // With a cellHeight of 100 and cupType 4, the grid moves up 300. The move is capped at
            // eight rows (800) and skipped for level 0 or 1.
            int num = height*(Player.Instance.cupType - 1);
            if(num >= height*8) {
                num = height*8;
            }
            // Only y is shifted; x and z are reset to 0.
            grid.transform.localPosition = new Vector3(0, grid.transform.localPosition.y+num, 0);
        }
    }

    public void helpClick()
    {
        UITool.OpenUI(help);
        tweenHelp.SendMessage("start");
    }

    public void helpClose()
    {
        tweenHelp.SendMessage("close");
    }


    public void end()
    {
        UITool.CloseUI(help);
    }
}
