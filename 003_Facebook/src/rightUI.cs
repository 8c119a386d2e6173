/*
 * Colours a column of league tiers. backList, cupList and LockList are indexed together, so all
 * three need the same length. While the league is open and in state 1, tiers up to leagueLevel
 * look normal and the current tier is highlighted with its alpha tween running. Higher tiers are
 * greyed, and locked as well when isNextOpen is 0. In any other state every tier is greyed.
 * initShowCup then scrolls the grid so the current tier stays in view.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 右边的奖杯示意界面
/// </summary>
public class rightUI : MonoBehaviour {
    public List<UISprite> backList;
    public List<UISprite> cupList;
    public List<UISprite> LockList;

    public GameObject grid;
    public UIPanel pan;
    private Vector3 v = new Vector3(0,175,0);

    private Color nonmal = new Color(67 / 255f, 109 / 255f, 161 / 255f);
    private Color current = new Color(72 / 255f, 134 / 255f, 238 / 255f);
    private Color no = new Color(105 / 255f, 105 / 255f, 105 / 255f);
    private Color nocup = new Color(132 / 255f, 132 / 255f, 132 / 255f);


    void Awake()
    {
        // Saves the grid's start position so that initShowCup always scrolls from the same origin.
        v = grid.transform.localPosition;
    }
    /// <summary>
    /// 初始化高亮部分
    /// </summary>
    public void init()
    {
        if(Player.Instance.gameLeague.state==1 && Player.Instance.gameLeague.isOpenLeague())
        {
            for(int i=0;i<backList.Count;i++)
            {
                backList[i].color = nonmal;
                backList[i].alpha = 0.4f;
                cupList[i].color = Color.white;
                UITool.CloseUI(LockList[i].gameObject);
                backList[i].GetComponent<TweenAlpha>().enabled = false;
            }
            // leagueLevel must be below backList.Count. A level of -1 highlights nothing and greys
            // every tier from index 0.
            if(Player.Instance.gameLeague.leagueLevel >=0)
            {
                backList[Player.Instance.gameLeague.leagueLevel].color = current;
                backList[Player.Instance.gameLeague.leagueLevel].alpha = 1;
                backList[Player.Instance.gameLeague.leagueLevel].GetComponent<TweenAlpha>().enabled = true;
            }
            for(int i = Player.Instance.gameLeague.leagueLevel+1;i<backList.Count;i++)
            {
                backList[i].color = no;
                backList[i].alpha = 0.4f;
                cupList[i].color = nocup;
                if(Player.Instance.gameLeague.isNextOpen == 0)
                {
                    UITool.OpenUI(LockList[i].gameObject);
                }
                
            }

            initShowCup();
        }
        else
        {
            for (int i = 0; i < backList.Count; i++)
            {
                backList[i].color = no;
                backList[i].alpha = 0.4f;
                cupList[i].color = nocup;
                UITool.CloseUI(LockList[i].gameObject);
                backList[i].GetComponent<TweenAlpha>().enabled = false;
            }
        }
    }

    public void initShowCup()
    {
        grid.transform.localPosition = v;
        // n is the number of cells that fit in the clip height, and diff is how many tiers lie
        // beyond the visible window. Example: 6 tiers, 4 visible and level 1 give diff 1, moving
        // the grid up one cell. Level 2 or higher leaves it at the origin.
        int n = (int)pan.clipRange.w / (int)grid.GetComponent<UIGrid>().cellHeight;
        int diff = backList.Count - n - Player.Instance.gameLeague.leagueLevel;
        if (diff <= 0)
            return;
        int tempD = (int)grid.GetComponent<UIGrid>().cellHeight;
        int offset = tempD*diff;
        grid.transform.localPosition = new Vector3(0, grid.transform.localPosition.y+offset, 0);
    }

}
