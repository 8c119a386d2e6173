/*
 * Shows the player's own guild header: name, three emblem sprites, the player's contribution
 * record, and the guild war state and time refreshed every frame. Start spawns a guild chat child
 * from a prefab and sends it init. InitTalk and InitRedBox only forward to that child once it
 * exists, so calls made before Start are dropped. init reads everything from
 * Player.Instance.myunion and expects myUnion to be set.
 */
using System;
using UnityEngine;

public class CommonGuildManage : MonoBehaviour
{
    public UISprite[] icons = new UISprite[3];

    public UILabel guildName;
    public UILabel guildWarState;
    public UILabel guildWarTime;

    GameObject temp;
    GameObject UnionTalkUIObj;

    public UILabel myGuildOfferLabel;
    public GameObject wordTishi;

    public void initWorldTishi()
    {
        // The notice shows while isNoReadInv reports unread invitations and hides otherwise, so
        // calling this again after they are read clears it.
        if (Player.Instance.myunion.isNoReadInv())
        {
            UITool.OpenUI(wordTishi);
        }
        else
        { 
            UITool.CloseUI(wordTishi);
        }
    }
    void Start()
    {
        temp = Resources.Load("UI/prefab/guild/UnionTalkUI", typeof(GameObject)) as GameObject;
        UnionTalkUIObj = NGUITools.AddChild(gameObject, temp);
        UnionTalkUIObj.SendMessage("init");
        temp = null;
    }

    public void init()
    {
        guildName.text = Player.Instance.myunion.myUnion.name;
        InitIcons(Player.Instance.myunion.myUnion.unionIcon);

        myGuildOfferLabel.text = Player.Instance.myunion.myUnion.getRecord(Player.Instance.uid).ToString();

        initWorldTishi();
        
    }

    void Update()
    {
        guildWarState.text = GameUnionWarManager.instance.GetWarState();
        guildWarTime.text = GameUnionWarManager.instance.GetWarStateTime();
    }


    /// <summary>
    /// Splits the emblem string on '|' and assigns the parts in order, so it needs at least as many
    /// segments as there are icons; SpritWH runs after each sprite name change.
    /// </summary>
    private void InitIcons(string str)
    {
        string[] strArray = str.Split('|');
        for (int j = 0; j < icons.Length; j++)
        {
            icons[j].spriteName = strArray[j];
            icons[j].SpritWH();
        }
    }

    public void InitTalk()
    {
        if (UnionTalkUIObj != null)
        {
            UnionTalkUIObj.SendMessage("InitTalk");
        }
    }

    public void InitRedBox()
    {
        if (UnionTalkUIObj != null)
        {
            UnionTalkUIObj.SendMessage("InitRedBox");
        }
    }


   
}
