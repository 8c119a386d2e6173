/*
 * A two-step dialog for loading a saved game record over the current game. init shows the record
 * text. The first "yes" shows a warning; the second sends SendGameRecortLoad(1) and shows a wait
 * text. "No" sends SendGameRecortLoad(0) and closes. Update reloads the "logo" screen once
 * isLoadOver is true and netError is 0 or 1000.
 */
using UnityEngine;

public class LoadRecord : MonoBehaviour {

    public UILabel textLabel;
    public UILabel warnLabel;
    public UILabel waitLabel;
    public GameObject yesObject;
    public GameObject noObject;
    /// <summary>
    /// 类型，0=提示覆盖当前，1=已有存档提示
    /// </summary>
    private int type;

    private bool isUICameroEnable = false;

    public  static bool isLoadOver = false;
    void Update()
    {
        // Error code 1000 is treated like 0 here; both flags are reset so the reload fires once.
        if (NetError.netError == 0 || NetError.netError == 1000)
        {
            if (LoadRecord.isLoadOver)
            {
                NetError.netError = 0;
                LoadRecord.isLoadOver = false;
                UITool.loadScreen("logo");
            }
        }
    }

    public void init()
    {
        isLoadOver = false;
        type =0;

        // On the home screen the home UI camera is turned on if it was off, and its earlier state
        // is kept so noClick can turn it back off.
        if (TeacherData.screen.Equals("home"))
        {
            GameObject m_home = GameObject.Find("myHome");
            if (m_home != null)
            {
                isUICameroEnable = m_home.GetComponent<Home>().getUiCameroEnable();
                if (!isUICameroEnable)
                {
                    m_home.SendMessage("openUICamero");
                }
            }
        }
        UITool.OpenUI(textLabel.gameObject);
        UITool.OpenUI(yesObject);
        UITool.OpenUI(noObject);
        UITool.CloseUI(warnLabel.gameObject);
        UITool.CloseUI(waitLabel.gameObject);
        textLabel.text = Player.Instance.gameRecord.cont;
    }

    /// <summary>
    /// 按下是
    /// </summary>
    public void yesClick()
    {
        // 覆盖旧存档
        if (type ==0)
        {
            UITool.CloseUI(textLabel.gameObject);
            UITool.OpenUI(warnLabel.gameObject);
            //将类型改为1
            type = 1;
        }
        //覆盖新存檔
        else
        {
            UITool.CloseUI(warnLabel.gameObject);
            UITool.OpenUI(waitLabel.gameObject);
            LoadRecord.isLoadOver = false;
            FriendMessage.INSTANCE.SendGameRecortLoad(1);
        }
    }

    /// <summary>
    /// 按下否
    /// </summary>
    public void noClick()
    {
        // Clears error 1000 so Update does not keep treating it as a finished load.
        if (NetError.netError == 1000)
        {
            NetError.netError = 0;
        }
        //直接进入游戏
        if (GameSetting.LD)
        {
            UITool.closeConsUI("closeLoadRecord");
        }
        else
        {
            UITool.CloseUI(this.gameObject);
        }
        FriendMessage.INSTANCE.SendGameRecortLoad(0);
        
        GameObject m_home = GameObject.Find("myHome");

        TotalLogic.isSendFaceBook = true;

        // The camera is closed only if init found it disabled, which restores the home screen's
        // earlier state.
        if (m_home != null && !isUICameroEnable)
        {
            m_home.SendMessage("CloseUICamero");
        }
    }
}
