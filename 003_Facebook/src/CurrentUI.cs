/*
 * Fills the current-league panel from Player.Instance.gameLeague in one call to init. It picks one
 * of three layouts. If the league is not open, it shows the first cup and its threshold. In state
 * 1 it shows the current cup, the end time and the next threshold. In any other state it hides the
 * cup widgets and shows start-time tips instead. Nothing is cached, so init must run again
 * whenever the league state changes; openTishi and closeTishi only toggle the separate tishi
 * popup.
 */
using UnityEngine;

public class CurrentUI : MonoBehaviour 
{
    public UISprite cupS;
    public UILabel cupName;
    public GameObject endO;
    public UILabel endTime;
    public GameObject requestO;
    public UILabel cupNum;
    public UILabel tishiWz;
    public UILabel tishiWz2;
    public GameObject tishi;
	// Use this for initialization
    public void init()
    {
        if (!Player.Instance.gameLeague.isOpenLeague())  //朽气时
        {
            UITool.CloseUI(tishiWz.gameObject);
            UITool.CloseUI(tishiWz2.gameObject);
            // Outside the open league the panel always shows the "league1" sprite and name, and
            // its threshold comes from upgradeLimit[1], the same entry a level-0 player sees in
            // the state-1 branch.
            cupS.spriteName = "league1";
            cupS.SpritWH();
            cupName.text = Localization.instance.Get("league1");
            UITool.CloseUI(endO);
            cupNum.text = ">" + Player.Instance.gameLeague.data.upgradeLimit[1].cupNum;
        }
        else if (Player.Instance.gameLeague.state == 1)   //比赛时
        {
            UITool.CloseUI(tishiWz.gameObject);
            UITool.CloseUI(tishiWz2.gameObject);
            // leagueLevel counts from 0 while the sprite and localization keys count from 1, so
            // level 0 uses "league1".
            cupS.spriteName = "league" + (Player.Instance.gameLeague.leagueLevel + 1);
            if (cupS != null)
            {
                cupS.SpritWH();
            }
            cupName.text = Localization.instance.Get("league" + (Player.Instance.gameLeague.leagueLevel + 1));
            endTime.text = UITool.TimeToString(Player.Instance.gameLeague.endTime);
            // The threshold shown is the next level's entry, held at the last entry once the top
            // is reached. With 3 entries, level 0 shows upgradeLimit[1], and level 2 (2+1 >= 3)
            // shows upgradeLimit[2].
            if (Player.Instance.gameLeague.leagueLevel + 1 >= Player.Instance.gameLeague.data.upgradeLimit.Count)
            {
                cupNum.text = ">" + Player.Instance.gameLeague.data.upgradeLimit[Player.Instance.gameLeague.data.upgradeLimit.Count - 1].cupNum;
            }
            else
            {
                cupNum.text = ">" + Player.Instance.gameLeague.data.upgradeLimit[(Player.Instance.gameLeague.leagueLevel + 1)].cupNum;
            }
        }
        else   //升级显示
        {
            UITool.CloseUI(cupS.gameObject);
            UITool.CloseUI(endO);
            UITool.CloseUI(requestO);
            UITool.CloseUI(cupName.gameObject);

            UITool.OpenUI(tishiWz.gameObject);
            UITool.OpenUI(tishiWz2.gameObject);
            // State 2 and every other non-1 state share this layout and differ only in the first
            // tip's text; the second tip always appends the formatted start time.
            if (Player.Instance.gameLeague.state == 2)
            {
                tishiWz.text = Localization.instance.Get("leagueUI2");
            }
            else
            {
                tishiWz.text = Localization.instance.Get("leagueUI14");
            }
            tishiWz2.text = Localization.instance.Get("leagueUI3") + UITool.TimeToString(Player.Instance.gameLeague.startTime);
            
            
        }
	}

    public void openTishi()
    {
        UITool.OpenUI(tishi);
    }
    public void closeTishi()
    {
        UITool.CloseUI(tishi);
    }
}
