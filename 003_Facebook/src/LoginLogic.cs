/*
 * Drives the first-run login and rename dialogs. Facebook login results arrive through event
 * callbacks that only set flags, and Update later closes the login panel and opens the rename
 * panel, whether login succeeded or failed. Every route into renaming goes through OpenRename,
 * which fills the input with a localized placeholder that RenameBtn_Click then refuses to accept
 * as a name. A valid name is sent to the server and the dialog closes.
 */
using UnityEngine;
using System.Collections;
using FacebookWP8Client.Objects;
using System;

public class LoginLogic : MonoBehaviour
{
    public GameObject login;
    public GameObject rename;
    public GameObject notification;
    public UILabel renameText;
    public UILabel Tip;
    public GameObject renameTextObj;
    private bool isLoginDown = false;
    private string myToken;
    private UserPerson myUser;
    private bool isLoginFail = false;
    public UILabel helpLabel;
    public UILabel renameTipLabel;
    public GameObject renameCloseBtn;
    public static bool isRenameSecond = false;

    void Start()
    {

    }

    /// <summary>
    /// Each flag is cleared before it is handled, so one callback leads to exactly one panel
    /// switch. On success the token and user saved by OnLoginDown are passed on first.
    /// </summary>
    void Update()
    {
        if (isLoginDown)
        {
            isLoginDown = false;
            Player.Instance.teachManage.newNameTeachEnd();
            FaceBookLogic.OnLoginDownLogic(myToken,myUser);
            UITool.CloseUI(login);
            OpenRename();
            renameTextObj.GetComponent<UIInput>().ShowKeyBoard();
        }

        if (isLoginFail)
        {
            isLoginFail = false;
            UITool.CloseUI(login);
            OpenRename();
            renameTextObj.GetComponent<UIInput>().ShowKeyBoard();
        }
    }

    /// <summary>
    /// isRenameSecond picks the hint label to show, and it is reset here, so the alternate hint
    /// appears only once per setting.
    /// </summary>
    public void openRename()
    {
        OpenRename();
        UITool.CloseUI(login);
        UITool.CloseUI(notification);
        if (!isRenameSecond)
        {
            UITool.OpenUI(helpLabel.gameObject);
            UITool.CloseUI(renameTipLabel.gameObject);
        }
        else
        {
            isRenameSecond = false;
            UITool.OpenUI(renameTipLabel.gameObject);
            UITool.CloseUI(helpLabel.gameObject);
        }
    }

    public void LoginBtn_Click()
    {
        // The handlers only record results. The UI work happens later in Update.
        FacebookWP8Client.MainClass.GetInstence().LoginDown += OnLoginDown;
        FacebookWP8Client.MainClass.GetInstence().LoginFailDown += OnLoginFailDown;
        FacebookWP8Client.MainClass.GetInstence().Login();
    }

    public void OnLoginDown(string token, UserPerson user)
    {
        isLoginDown = true;
        myToken = token;
        myUser = user;
    }

    public void OnLoginFailDown()
    {
        isLoginFail = true;
    }

    public void CancleBtn_Click()
    {
        UITool.CloseUI(login);
        OpenRename();
        renameTextObj.GetComponent<UIInput>().ShowKeyBoard();
    }

    public void RenameBtn_Click()
    {
        string content = renameText.text;
        // Input is rejected, silently, when it is empty, whitespace only, or still the placeholder
        // text.
        if (string.IsNullOrEmpty(content))
        {
            return;
        }

        if (content.Trim().Length == 0)
        {
            return;
        }

        if (content == Localization.instance.Get("renameinputtip"))
        {
            return;
        }

        // For names over 18 characters, the tip shows how many to remove. For example, 21
        // characters gives "3".
        if (content.Length > 18)
        {
            UITool.OpenUI(Tip.gameObject);
            string tipStr = Localization.instance.Get("renamelengthtip");
            Tip.text = string.Format(tipStr, (content.Length - 18).ToString());
            return;
        }

        Player.Instance.name = content;
        CheckWarMessage.INSTANCE.sendRename(content);
        Player.Instance.teachManage.newNameTeachEnd();
        renameText.text = string.Empty;
        // This consumes one of the player's remaining renames.
        Player.Instance.leftRenameNum--;
        Home.isRenameSuccess = true;
        UITool.CloseUI(rename);
        UITool.CloseUI(this.gameObject);
    }

    public void CancleNotificationClick()
    {
        UITool.OpenUI(login);
        UITool.CloseUI(notification);
        UITool.CloseUI(this.gameObject);
    }

    public void NotificationClick()
    {
        StartCoroutine(Notification());
        UITool.OpenUI(login);
        UITool.CloseUI(notification);
        UITool.CloseUI(this.gameObject);
    }

    public void RenameCloseClick()
    {
        Player.Instance.teachManage.newNameTeachEnd();
        UITool.CloseUI(rename);
        UITool.OpenUI(login);
        UITool.CloseUI(this.gameObject);
    }

    private IEnumerator Notification()
    {
        // TotalLogic.SendNotificationURL is subscribed before registration starts, so the
        // registration result is not missed.
        GameNotification.MainClass.GetInstence().RegisterNotificationDown += TotalLogic.SendNotificationURL;
        GameNotification.MainClass.GetInstence().RegisterNotification();
        yield return null;
    }

    private void OpenRename()
    {
        UITool.OpenUI(rename);
        renameText.text = Localization.instance.Get("renameinputtip");
        // The close button appears only from home level 14 upward. Below that, the player must
        // choose a name.
        if (Player.Instance.levelHome > 13)
        {
            UITool.OpenUI(renameCloseBtn);
        }
        else
        {
            UITool.CloseUI(renameCloseBtn);
        }
    }

    public void CloseRenameObj()
    {
        UITool.CloseUI(this.gameObject);
    }
}
