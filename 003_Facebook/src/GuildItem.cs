/*
 * Fills one row of the world guild list from a Union and sends its button actions to the
 * "WorldPanel" object by SendMessage. init stores the union and the panel reference, and every
 * handler below reads them, so init must run before any click. Tapping the row asks the panel to
 * show the join tip and closes it after three seconds. The view and join buttons pass the stored
 * union back to the panel.
 */
using System;
using UnityEngine;

public class GuildItem : MonoBehaviour
{
    public UILabel guildName;

    public UILabel guildPeoples;

    public UILabel guildCups;

    public UILabel tg;

    public GameObject ui;

    /// <summary>
    /// Local position given to ui when the union has tg text; otherwise ui is placed at the origin.
    /// </summary>
    private Vector3 vv = new Vector3(20f, 25f, 0f);

    private GameObject guildRoot;

    public GameObject joinTip;

    public GameObject tujian;

    public UISprite[] icons = new UISprite[3];

    private Union selectUnion;

    private GameObject worldGuildManage;

    public void init(Union union)
    {
        // The panel lookup runs once per item, and the result is reused when the row is filled
        // again.
        if (this.worldGuildManage == null)
        {
            this.worldGuildManage = GameObject.Find("WorldPanel");
        }
        this.guildName.text = union.name;
        this.guildPeoples.text = Localization.instance.Get("allpeoples") + " " + union.getPersonCount() + "/" + Constant.maxPersonNum;
        this.guildCups.text = union.totalCup.ToString();
        this.InitIcons(union.unionIcon);
        // Assigning with = replaces any earlier handler, so refilling a recycled row does not
        // stack click handlers.
        UIEventListener.Get(base.gameObject).onClick = new UIEventListener.VoidDelegate(this.GuildItemClick);
        this.selectUnion = union;
        if (!union.isNoTg())
        {
            UITool.OpenUI(this.tg.gameObject);
            this.tg.text = union.tgStr;
            this.ui.transform.localPosition = this.vv;
            UITool.OpenUI(this.tujian);
        }
        else
        {
            UITool.CloseUI(this.tg.gameObject);
            this.ui.transform.localPosition = Vector3.zero;
            UITool.CloseUI(this.tujian);
        }
    }

    public void ViewGuildClick()
    {
        this.worldGuildManage.SendMessage("ViewGuildCont", this.selectUnion);
    }

    public void GuildItemClick(GameObject guildItem)
    {
        this.worldGuildManage.SendMessage("ShowJoinTips", this.joinTip);
        // CloseTip checks activeSelf, so the delayed call does nothing if the tip was already
        // closed.
        base.Invoke("CloseTip", 3f);
    }

    public void JoinGuildClick()
    {
        // A player who is already in a union gets the needexitoldguild tip instead of a join
        // request. Both paths hide the join tip.
        if (Player.Instance.myunion.isAddUnion())
        {
            if (TipsLogic.getTipsLogic() != null)
            {
                TipsLogic.getTipsLogic().addTips(Localization.instance.Get("needexitoldguild"));
            }
            this.CloseTip();
        }
        else
        {
            this.worldGuildManage.SendMessage("JoinGuild", this.selectUnion);
            this.CloseTip();
        }
    }

    private void CloseTip()
    {
        if (this.joinTip.activeSelf)
        {
            UITool.CloseUI(this.joinTip);
        }
    }

    private void InitIcons(string str)
    {
        // Each icon takes the '|'-separated segment at its own index; segments past the icon count
        // are not used.
        string[] spriteNames = str.Split(new char[]
        {
            '|'
        });
        for (int i = 0; i < this.icons.Length; i++)
        {
            this.icons[i].spriteName = spriteNames[i];
        }
    }

    private void OnDrag()
    {
        this.worldGuildManage.SendMessage("CloseAllJoinips");
    }
}
