/*
 * Invitation confirmation dialog. init shows how many invites are left. ok spends one invite and
 * sends it for Player.Instance.otherUID. For the war variant (isWar 1), ok also marks the pending
 * defence record and returns home through OtherPlayer.
 */
using System;
using UnityEngine;

public class IniveUI : MonoBehaviour
{
    public UILabel contLabel;

    private byte myisWar;

    public void init(byte isWar)
    {
        string text = Localization.instance.Get("guildtips3");
        // Remaining invites replace <a> and the total replaces <b>: with a total of 5 and 2 used,
        // <a> becomes 3 and <b> becomes 5.
        int num = Player.Instance.myunion.iniveTotal - Player.Instance.myunion.iniveNum;
        text = text.Replace("<a>", num.ToString());
        text = text.Replace("<b>", Player.Instance.myunion.iniveTotal.ToString());
        this.myisWar = isWar;
        if (isWar == 1)
        {
            this.contLabel.text = text + Localization.instance.Get("guildtips19");
        }
        else
        {
            this.contLabel.text = text;
        }
    }

    public void close()
    {
        UITool.CloseUI(base.gameObject);
    }

    public void ok()
    {
        // The used count goes up locally before the invite is sent.
        Player.Instance.myunion.iniveNum++;
        UITool.CloseUI(base.gameObject);
        if (this.myisWar == 1)
        {
            UnionMessage.INSTANCE.sendInv(this.myisWar, Player.Instance.otherUID);
        }
        else
        {
            UnionMessage.INSTANCE.sendInv(this.myisWar, Player.Instance.otherUID);
        }
        TipsLogic.getTipsLogic().addTips1(Localization.instance.Get("guildtips20"));
        if (this.myisWar == 1)
        {
            GameObject gameObject = GameObject.Find("OtherPlayer");
            // A tempRecodId of -1 means there is no pending record. After the record is marked
            // with deftype 1, the id is reset to -1.
            if (Player.Instance.tempRecodId != -1L)
            {
                LogRecord defLogRecord = Player.Instance.logManage.getDefLogRecord(Player.Instance.tempRecodId);
                if (defLogRecord != null)
                {
                    defLogRecord.deftype = 1;
                }
                Player.Instance.tempRecodId = -1L;
            }
            if (gameObject != null)
            {
                gameObject.GetComponent<OtherPlayer>().BackHome();
            }
        }
    }
}
