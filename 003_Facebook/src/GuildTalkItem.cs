/*
 * Renders one message of the union chat and the menu that opens when it is tapped. init stores the
 * UnionTalk, and CheckType picks the layout from its talkType: types 0 to 3 each show the objs
 * entry at the same index, and types 4 to 6 reuse the text layout at index 0. The box collider is
 * resized to fit the layout. Tapping opens tipObj with visit and translate buttons and closes it
 * after three seconds, after first closing any object found under the name "guildtalktip".
 * Chat-panel actions go by SendMessage to "UnionTalkUI(Clone)". Translation hands the message to
 * TalkNet and shows the GuildRoot loading overlay.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GuildTalkItem : MonoBehaviour
{
    public UILabel name;

    public UILabel job;

    public GameObject tipObj;

    public GameObject[] objs;

    public UILabel talkMessage;

    public UISprite talkBackground;

    public UILabel partName;

    public GameObject powerHelpObj;

    /// <summary>
    /// tranv2 (y 5) is used on the player's own messages, where vist is hidden, and tranv1 (y -20)
    /// on other players' messages.
    /// </summary>
    private Vector3 tranv1 = new Vector3(-15f, -20f, 0f);

    private Vector3 tranv2 = new Vector3(-15f, 5f, 0f);

    public UnionTalk uniontalk;

    public UILabel partTalkCont;

    public UILabel robotTalkCont;

    public UILabel powerTalkCont;

    public GameObject vist;

    public GameObject tran;

    public UILabel lanLabel;

    public void init(UnionTalk talk)
    {
        UIEventListener.Get(base.gameObject).onClick = new UIEventListener.VoidDelegate(this.TalkItemClick);
        this.uniontalk = talk;
        this.name.text = talk.name;
        this.job.text = this.ChangeJobToStr(talk.job);
        UITool.CloseUI(this.tipObj);
        this.CheckType();
    }

    private string ChangeJobToStr(byte job)
    {
        string result = string.Empty;
        switch (job)
        {
            case 0:
                result = Localization.instance.Get("guildnovice");
                break;
            case 1:
                result = Localization.instance.Get("guildmember");
                break;
            case 2:
                result = Localization.instance.Get("guildelite");
                break;
            case 3:
                result = Localization.instance.Get("guildactingpresident");
                break;
            case 4:
            case 100:
                result = Localization.instance.Get("guildpresident");
                break;
        }
        return result;
    }

    public void TalkItemClick(GameObject item)
    {
        // The player's own type 5 messages get no menu at all. Type 3 messages close other menus
        // but open none.
        if (Player.Instance.uid == this.uniontalk.playerId && this.uniontalk.talkType == 5)
        {
            return;
        }
        this.CloseGuildTalkTip();
        if (this.uniontalk.talkType != 3)
        {
            UITool.OpenUI(this.tipObj);
        }
        // The close is scheduled even when no menu was opened; CloseTalkVisitTip checks activeSelf
        // first.
        base.Invoke("CloseTalkVisitTip", 3f);
        if (this.uniontalk.talkType != 3)
        {
            if (Player.Instance.uid == this.uniontalk.playerId)
            {
                UITool.CloseUI(this.vist);
            }
            else
            {
                UITool.OpenUI(this.vist);
            }
            // Type 5 messages show no translate button. Other types show it, labelled with
            // TalkNet's current show text.
            if (this.uniontalk.talkType == 5)
            {
                UITool.CloseUI(this.tran);
            }
            else
            {
                UITool.OpenUI(this.tran);
                this.lanLabel.text = TalkNet.INSTANCE.show;
                if (Player.Instance.uid == this.uniontalk.playerId)
                {
                    this.tran.transform.localPosition = this.tranv2;
                }
                else
                {
                    this.tran.transform.localPosition = this.tranv1;
                }
            }
        }
    }

    private void CloseTalkVisitTip()
    {
        if (this.tipObj.activeSelf)
        {
            UITool.CloseUI(this.tipObj);
        }
    }

    public void VisitClick()
    {
        Load.init("otherPlayer", false);
        OtherPlayer.isWar = false;
        OtherPlayer.isRevenge = false;
        OtherPlayer.isUnionVisit = true;
        Player.Instance.otherUID = this.uniontalk.playerId;
        Player.Instance.jobManage.addVisit();
        UITool.loadScreen("load");
    }

    public void HelpPowerClick()
    {
        if (GameObject.Find("UnionTalkUI(Clone)") != null)
        {
            GameObject.Find("UnionTalkUI(Clone)").SendMessage("HelpPowerBtnClick", this.uniontalk);
        }
    }

    public void LookPartClick()
    {
        if (GameObject.Find("UnionTalkUI(Clone)") != null)
        {
            GameObject.Find("UnionTalkUI(Clone)").SendMessage("LookPartShow", this.uniontalk);
        }
    }

    public void LookRobotClick()
    {
        Player.Instance.myunion.checkOtherRobotUid = this.uniontalk.playerId;
        Load.init("showRobot", false);
        UITool.loadScreen("load");
    }

    private void OnDrag()
    {
        this.CloseGuildTalkTip();
    }

    private void CloseGuildTalkTip()
    {
        if (GameObject.Find("guildtalktip") != null)
        {
            GameObject obj = GameObject.Find("guildtalktip");
            UITool.CloseUI(obj);
        }
    }

    public void CheckType()
    {
        int talkType = this.uniontalk.talkType;
        for (int i = 0; i < this.objs.Length; i++)
        {
            // For example, talkType 5 opens objs[0] and closes the rest, while talkType 2 opens
            // objs[2]. A type outside 4 to 6 with no matching index closes every entry.
            if (talkType >= 4 && talkType <= 6)
            {
                if (i == 0)
                {
                    UITool.OpenUI(this.objs[0]);
                }
                else
                {
                    UITool.CloseUI(this.objs[i]);
                }
            }
            else if (i == talkType)
            {
                UITool.OpenUI(this.objs[i]);
            }
            else
            {
                UITool.CloseUI(this.objs[i]);
            }
        }
        switch (talkType)
        {
            case 0:
            case 4:
            case 5:
            case 6:
                {
                    string empty;
                    if (talkType == 4)
                    {
                        // Type 4 appends giveStr to the message text. Type 5 places the text into
                        // the guildtalkban format string.
                        empty = this.ReNewTalkCont(this.uniontalk.talkcont + this.uniontalk.giveStr);
                    }
                    else
                    {
                        empty = this.ReNewTalkCont(this.uniontalk.talkcont);
                    }
                    if (talkType == 5)
                    {
                        this.talkMessage.text = string.Format(Localization.instance.Get("guildtalkban"), empty);
                    }
                    else
                    {
                        this.talkMessage.text = empty;
                    }
                    // The background and collider follow the label's height. For example, height
                    // 60 with fontSize 20 gives 3 lines, a background of 105 and a collider centre
                    // at y 5 - 20 = -15.
                    this.talkBackground.height = this.talkMessage.height + 45;
                    int lineCount = this.talkMessage.height / this.talkMessage.fontSize;
                    float centerY = 5f + (lineCount - 1) * -10f;
                    base.gameObject.GetComponent<BoxCollider>().center = new Vector3(0f, centerY, 0f);
                    base.gameObject.GetComponent<BoxCollider>().size = new Vector3((float)this.talkBackground.width, (float)this.talkBackground.height, 0f);
                    break;
                }
            case 1:
                {
                    // A part is built from partType and partId only to read its display name.
                    Parts parts = Player.Instance.partsDadaManage.addPartsGame1(this.uniontalk.partType, this.uniontalk.partId, 1, 0, null);
                    this.partName.text = parts.getPartsName();
                    this.partTalkCont.text = this.uniontalk.talkcont;
                    base.gameObject.GetComponent<BoxCollider>().center = new Vector3(0f, -18f, 0f);
                    base.gameObject.GetComponent<BoxCollider>().size = new Vector3(300f, 105f, 0f);
                    break;
                }
            case 2:
                this.robotTalkCont.text = this.uniontalk.talkcont;
                base.gameObject.GetComponent<BoxCollider>().center = new Vector3(0f, -18f, 0f);
                base.gameObject.GetComponent<BoxCollider>().size = new Vector3(300f, 105f, 0f);
                break;
            case 3:
                // The help button is hidden on the player's own request and once isSendOk is 1.
                if (Player.Instance.uid == this.uniontalk.playerId || this.uniontalk.isSendOk == 1)
                {
                    UITool.CloseUI(this.powerHelpObj);
                }
                else
                {
                    UITool.OpenUI(this.powerHelpObj);
                }
                this.powerTalkCont.text = this.uniontalk.talkcont;
                base.gameObject.GetComponent<BoxCollider>().center = Vector3.zero;
                base.gameObject.GetComponent<BoxCollider>().size = new Vector3(300f, 72f, 0f);
                break;
        }
    }

    /// <summary>
    /// Inserts a space after each run of 30 number characters (digits, '.' or '%'), which gives
    /// long numbers a break point. A run that ends on the last character gets no space. Positions
    /// are gathered first, and each insert is shifted by j for the spaces added before it. Example:
    /// 65 digits give breaks at 30 and 60, inserted at 30 and 61; exactly 60 digits give only the
    /// one at 30.
    /// </summary>
    private string ReNewTalkCont(string oldCont)
    {
        int num = 0;
        List<int> list = new List<int>();
        for (int i = 0; i < oldCont.Length; i++)
        {
            if (this.IsNumber(oldCont[i]))
            {
                num++;
                if (num == 30 && i <= oldCont.Length - 2)
                {
                    list.Add(i + 1);
                    num = 0;
                }
            }
            else
            {
                num = 0;
            }
        }
        string empty = string.Empty;
        if (list != null && list.Count != 0)
        {
            for (int j = 0; j < list.Count; j++)
            {
                string s = " ";
                oldCont = oldCont.Insert(list[j] + j, s);
                empty = oldCont;
            }
            return empty;
        }
        return oldCont;
    }

    private bool IsNumber(char c)
    {
        return (c >= '0' && c <= '9') || c == '.' || c == '%';
    }

    public void transLogic()
    {
        UITool.CloseUI(this.tipObj);
        // Nothing is sent when the message is already in TalkNet's target language, or when
        // changeSystemToTran returns true.
        if (this.uniontalk.language.Equals(TalkNet.INSTANCE.to))
        {
            return;
        }
        if (TalkNet.INSTANCE.changeSystemToTran(this.uniontalk))
        {
            return;
        }
        // TalkNet keeps the message and its text before the request goes out. isSendTran marks the
        // request as pending, and GuildRoot.Start clears it.
        TalkNet.INSTANCE.talk = this.uniontalk;
        TalkNet.INSTANCE.cont = this.uniontalk.talkcont;
        UnionMessage.INSTANCE.sendGetMd5Talk();
        TalkNet.isSendTran = true;
        // The overlay is shown only if an object named "guild" exists.
        GameObject gameObject = GameObject.Find("guild");
        if (gameObject != null)
        {
            gameObject.GetComponent<GuildRoot>().openLoadObj();
        }
    }
}
