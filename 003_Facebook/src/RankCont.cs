/*
 * Fills one leaderboard row from a RankData. The static RankUI.select chooses the layout: 0 gives
 * the player layout and 1 the guild layout. init first sets the rank display. It then sizes the
 * background, toggles between the two layouts and writes the labels and union icons for the chosen
 * one. Icon strings are '|'-separated sprite names, which InitIcons splits into either the
 * guild-row icons or the player's own-union icons. init stores the row's player UID, and vistClick
 * later hands it to Player.Instance.otherUID before switching screens.
 */
using UnityEngine;
using System;

/// <summary>
/// 排行榜内容单元
/// </summary>
public class RankCont : MonoBehaviour
{

    public UILabel rankNum;

    public UISprite srankNum;

    public UISprite[] icons = new UISprite[3];

    public UILabel homeLevel;

    public UILabel name;

    public GameObject cupsObject;

    public UILabel cupsLabel;

    /// <summary>
    /// UID of the player on this row. It is set by init in player mode and read by vistClick.
    /// </summary>
    private long otherId;

    public GameObject visitObj;

    public GameObject playerRankObj;

    public GameObject guildRankObj;

    public UILabel unionNameLabel;

    public UISprite[] myGuildIcons = new UISprite[3];

    public UILabel unionPointLabel;

    public UILabel unionPeoplesLabel;

    public GameObject selfUnionObj;

    public UILabel selfUnionName;

    public UISprite backGround;

    public void init(RankData rankData)
    {
        InitRankNum(rankData);
        // A select value other than 0 or 1 skips both layout blocks, so only the rank display is
        // set.
        if (RankUI.select == 0)
        {
            backGround.width = 630;
            UITool.OpenUI(playerRankObj);
            UITool.CloseUI(guildRankObj);
            // The local player's own row hides the visit button and shows the name in yellow.
            if(rankData.playerUID ==Player.Instance.uid)
            {
                UITool.CloseUI(visitObj);
                name.color = new Color(255 / 255f, 235 / 255f, 4 / 255f, 255 / 255f);
            }
            else
            {
                UITool.OpenUI(visitObj);
                name.color = Color.white;
            }
            otherId = rankData.playerUID;

            initBj();
            // The own row's background is also tinted green at 0.4 alpha.
            if (rankData.playerUID == Player.Instance.uid)
            {
                backGround.color = Color.green;
                backGround.alpha = 0.4f;
            }
        }
        else if (RankUI.select == 1)
        {
            backGround.width = 850;
            UITool.OpenUI(guildRankObj);
            UITool.CloseUI(playerRankObj);
        }


        if (RankUI.select == 0)
        {
            UITool.OpenUI(cupsObject);
            // A null or empty union name hides the union block. Otherwise selfUnionIcon must split
            // into at least as many parts as myGuildIcons has entries.
            if (rankData.selfUnionName == null || rankData.selfUnionName == string.Empty)
            {
                UITool.CloseUI(selfUnionObj);
            }
            else
            {
                UITool.OpenUI(selfUnionObj);
                selfUnionName.text = rankData.selfUnionName;
                string[] str = rankData.selfUnionIcon.Split('|');
                InitIcons(rankData.selfUnionIcon,1);
            }
            homeLevel.text = rankData.homelevel.ToString();
            name.text = rankData.name;
            cupsLabel.text = rankData.record.ToString();
        }
        if (RankUI.select == 1)
        {
            unionNameLabel.text = rankData.unionName;
            InitIcons(rankData.unionIcon, 0);
            unionPointLabel.text = rankData.unionPoint.ToString();
            unionPeoplesLabel.text = rankData.unionPeoples.ToString();
        }
    }
    /// <summary>
    /// 初始化军团图标
    /// </summary>
    /// <param name="str"></param>
    /// <param name="index"></param>
    private void InitIcons(string str,int index)
    {
        // index 0 fills the guild-row icons and index 1 the player's union icons. Slot i takes
        // part i, so 'a|b|c' sets three sprites. A string with fewer parts than slots throws
        // IndexOutOfRangeException.
        string[] unionIcons = str.Split('|');
        if (index == 0)
        {
            for (int i = 0; i < icons.Length; i++)
            {
                icons[i].spriteName = unionIcons[i];
                icons[i].SpritWH();
            }
        }
        else if (index == 1)
        {
            for (int i = 0; i < myGuildIcons.Length; i++)
            {
                myGuildIcons[i].spriteName = unionIcons[i];
                myGuildIcons[i].SpritWH();
            }
        }
    }
    /// <summary>
    /// 初始化排名图标
    /// </summary>
    /// <param name="rankData"></param>
    private void InitRankNum(RankData rankData)
    {
        // Any rank at or below 3 shows a sprite named 's' plus the rank, so rank 2 shows 's2'.
        // Larger ranks show the number as text instead.
        if (rankData.rank <= 3)
        {
            UITool.OpenUI(srankNum.gameObject);
            UITool.CloseUI(rankNum.gameObject);
            srankNum.spriteName = "s" + rankData.rank;
        }
        else
        {
            UITool.OpenUI(rankNum.gameObject);
            UITool.CloseUI(srankNum.gameObject);
            rankNum.text = rankData.rank.ToString();
        }
    }
    /// <summary>
    /// 访问该玩家
    /// </summary>
    public void vistClick()
    {
        // Opens the other-player view with the war and revenge flags cleared and stores the target
        // UID. It then asks homeMain2D to change screen, which requires that object to exist when
        // Find runs.
        Load.init("otherPlayer", false);
        OtherPlayer.isWar = false;
        OtherPlayer.isRevenge = false;
        Player.Instance.otherUID = otherId;
        GameObject changeObj = GameObject.Find("homeMain2D");
    
        changeObj.SendMessage("changeScreen");
        Player.Instance.jobManage.addVisit();
    }

    private void initBj()
    {
        
    }
}
