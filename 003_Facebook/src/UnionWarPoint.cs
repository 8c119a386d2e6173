/*
 * Displays one point on a war line: its name, its level, its filled stars, a fighting marker and a
 * background sprite. Index 0 is the boss point and every other index is a player slot.
 * UnionWarLine sets id before calling Init, because both Init and SetEnabled branch on it. Click
 * passes the id to UnionWarMap.
 */
using UnityEngine;
using System.Collections.Generic;

public class UnionWarPoint : MonoBehaviour
{
    public UILabel playerName;

    public UILabel playerRank;

    public List<UISprite> stars;

    public GameObject fightingObject;

    public int id;

    public UISprite background;

    public void Init(GameUnionWarManager.WarPoint warPoint)
    {
        fightingObject.SetActive(warPoint.isFighting);

        for (int i = 0; i < stars.Count; i++)
        {
            // The first currentStars stars get one sprite and the rest get the other. IsPlace
            // swaps which sprite counts as filled.
            if (i < warPoint.currentStars)
            {
                stars[i].spriteName = GameUnionWarManager.instance.IsPlace ? "0" : "1";
            }
            else
            {
                stars[i].spriteName = GameUnionWarManager.instance.IsPlace ? "1" : "0";
            }
        }

        // ID为0的是boss，下面是玩家的
        if (id == 0)
        {
            playerName.text = string.Format(Localization.instance.Get("unionrobotposition"), warPoint.playerName);
        }
        else
        {
            playerName.text = warPoint.playerName;
        }

        if (id == 0)
        {
            // 等级
            playerRank.text = Localization.Localize("UnionWarTotalRank") + warPoint.playerLevel.ToString();
        }
        else
        {
            // A level of zero or below leaves the rank blank.
            if (warPoint.playerLevel > 0)
            {
                playerRank.text = Localization.Localize("UnionWar17") + warPoint.playerLevel.ToString();

            }
            else
            {
                playerRank.text = string.Empty;
            }

            // A player slot counts as occupied only when playerId is positive. The boss point's
            // state is set by its caller.
            SetEnabled(warPoint.playerId > 0);


        }
    }

    // 设置点颜色
    public void SetEnabled(bool enabled)
    {
        // 傻逼图片
        if (enabled)
        {
            // Occupied boss uses "point1" and occupied player uses "point4". Empty player uses
            // "point5", and an empty boss depends on IsChairmanPlaceTime.
            if (id == 0)
            {
                background.spriteName = "point1";
            }
            else
            {
                background.spriteName = "point4";
            }
        }
            // 空格子
        else
        {
            if (id == 0)
            {
                // 是否为联盟战旗帜战
                if (GameUnionWarManager.instance.IsChairmanPlaceTime)
                {
                    background.spriteName = "point5";
                }
                // 联盟站
                else
                {
                    background.spriteName = "point2";
                }
            }
                // 玩家的
            else
            {
                background.spriteName = "point5";
            }
        }
    }

    // 傻逼按钮的点击
    public void Click()
    {
        UnionWarMap.map.PointButtonClick(id);
    }
}
