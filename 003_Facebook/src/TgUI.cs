/*
 * Runs the dialog for posting a guild advertisement that costs 200 rmb. okClick validates the
 * input, shows the wait overlay and sets isOk to 100 to mark the request pending. Update polls
 * while the overlay is up, and once isOk holds a result, okLogic reports it, closes the dialog and
 * calls root.isTjOpen.
 */
using UnityEngine;

public class TgUI : MonoBehaviour
{

    public UILabel inputLabel;
    public GameObject waitObj;
    /// <summary>
    /// Result code: 100 while pending, 1 for success, and 2 to 4 each shown as its own tip. It is
    /// static, so code without this instance can set it.
    /// </summary>
    public static byte isOk = 0;
    public GuildRoot root;
    void Start()
    {
        // The template's <0> and <1> placeholders become the guild name and the player's name.
        string str = Localization.instance.Get("guildtips2").Replace("<0>", Player.Instance.myunion.myUnion.name);
        str = str.Replace("<1>", Player.Instance.name);
        inputLabel.text = str;
    }

    public void close()
    {
        UITool.CloseUI(this.gameObject);
    }

    public void renew()
    {
        inputLabel.text = string.Empty;
    }

    ////开启
    public void okClick()
    {
        if (Player.Instance.rmb < 200)
        {
            TipsLogic.getTipsLogic().addTips(Localization.instance.Get("noRmb"));
            return;
        }

        // The checks run in order: funds first, then over 100 characters, then empty. For example,
        // 101 characters shows the length tip with {0} replaced by "100".
        if (inputLabel.text.Length > 100)
        {
            string msg = Localization.instance.Get("renamelengthtip").Replace("{0}", "100");
            TipsLogic.getTipsLogic().addTips(msg);
            return;
        }

        if (inputLabel.text.Length == 0)
        {
            TipsLogic.getTipsLogic().addTips(Localization.instance.Get("input2"));
            return;
        }

        isOk = 100;
        UITool.OpenUI(waitObj);
        // Without a network connection the result is decided at once: success, with a local
        // deduction of 200 tagged CLUB_ADVERTISE.
        if (!BeelzebubRpcClient.getIsNet())
        {
            isOk = 1;
            Player.Instance.addRmb(-200, "CLUB_ADVERTISE");
        }
        else
        {
            UnionMessage.INSTANCE.sendTG(inputLabel.text);
        }

    }

    private void okLogic()
    {
        UITool.CloseUI(waitObj);
        if (isOk == 1)
        {
            // Only success stores the text as the union's tgStr.
            Player.Instance.myunion.myUnion.tgStr = inputLabel.text;
            TipsLogic.getTipsLogic().addTips(Localization.instance.Get("guildtips17"));
        }
        else if (isOk == 2)
        {
            TipsLogic.getTipsLogic().addTips(Localization.instance.Get("guildtips16"));
        }
        else if (isOk == 3)
        {
            TipsLogic.getTipsLogic().addTips(Localization.instance.Get("union2"));
        }
        else if (isOk == 4)
        {
            TipsLogic.getTipsLogic().addTips(Localization.instance.Get("union6"));
        }
        UITool.CloseUI(this.gameObject);
        root.isTjOpen();
    }


    void Update()
    {
        if (NGUITools.GetActive(waitObj))
        {
            if (isOk != 100)
            {
                okLogic();
            }
        }
    }
}
