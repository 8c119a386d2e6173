/*
 * Language option in the settings panel. setLogic writes its show text and setTo language into
 * TalkNet and re-runs SetUI.init, and setSelet toggles the select sprite.
 */
using UnityEngine;

public class LanguageSet : MonoBehaviour
{
    public string show;

    public string setTo;

    public UISprite select;

    public SetUI setui;

    public void setLogic()
    {
        TalkNet.INSTANCE.show = this.show;
        TalkNet.INSTANCE.setToLanguage(this.setTo);
        this.setui.init();
    }

    public void setSelet(bool b)
    {
        if (b)
        {
            UITool.OpenUI(this.select.gameObject);
        }
        else
        {
            UITool.CloseUI(this.select.gameObject);
        }
    }
}
