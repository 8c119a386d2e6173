/*
 * Help/pause panel. openUI shows the text; in the "war" screen it also decides whether the end-war
 * button shows, titles the panel "pause", pauses the fight and pushes a back-key handler. closeUI
 * and the back key both close the panel and unpause. endWar also restores time scale, picks which
 * screen to return to and starts the load screen.
 */
using UnityEngine;
using System;

public class GameHelpUI : MonoBehaviour
{
    public GameObject button;
    public GameObject tween;
    public UILabel titleLabel;
    public UILabel contLabel;

    public void closeUI()
    {
        // The handler pushed in openUI is run directly here; DoTuchClose then lets CloseManager
        // handle its own side of the close.
        cancelClickBackKey();
        CloseManager.DoTuchClose();
    }

    public void cancelClickBackKey()
    {
        // When GameSetting.LD is set, the panel is closed through closeConsUI("closeHelp") rather
        // than by deactivating this object.
        if (GameSetting.LD)
        {
            UITool.closeConsUI("closeHelp");
        }
        else
        {
            UITool.CloseUI(this.gameObject);
        }
        if(FightSceneManager.instance != null)
        {
            FightSceneManager.instance.PauseGame(false);
        }
    }

    public void openUI(string str)
    {
        UITool.OpenUI(this.gameObject);
        contLabel.text = str;
        if (TeacherData.screen.Equals("war")) {
            // The end-war button stays hidden in PVE for points with id 20 or lower, and in the
            // first tutorial fight mode.
            if(Player.Instance.pointManage.getPointData(Player.Instance.pvePointId).id <= 20 && GameState.isPve)
            {
                UITool.CloseUI(button);
            }else if(GameState.fightMode == GameState.FightMode.FIRST_TEACH)
            {
                UITool.CloseUI(button);
            }else
            {
                UITool.OpenUI(button);
            }
            titleLabel.text = Localization.instance.Get("pause");
            if (FightSceneManager.instance != null)
            {
                FightSceneManager.instance.PauseGame(true);
            }
        } else {
            UITool.CloseUI(button);
            titleLabel.text = Localization.instance.Get("settinghelp");
        }

        tween.GetComponent<AnimUILogic>().start();

        // Back-key presses now run cancelClickBackKey, so the panel closes and the fight resumes
        // the same way as with the close button.
        CloseManager.BackEvent backEvent = new CloseManager.BackEvent(cancelClickBackKey);
        CloseManager.PushEvent(backEvent);
    }

    public void endWar()
    {
        if (GameSetting.LD)
        {
            UITool.closeConsUI("closeHelp");
        }
        else
        {
            UITool.CloseUI(this.gameObject);
        }      
        // Time scale is set back to 1 before leaving, so the next scene runs at normal speed.
        Time.timeScale = 1;

        //判断是从哪来的战斗回到哪个screen。
        if (GameState.fightMode == GameState.FightMode.ACTIVITY_CHIP)
        {
            Player.Instance.gameActivityManage.clearGameActivityList();
            Load.init("gameactivity", false);
            GameActivityRoot.activityIndex = 1;
        }else
        {
            Load.init("home", false);
            Load.isHomeLoad = true;
        }

        // Load.init above only stores the target; the "load" screen is what carries it out.
        UITool.loadScreen("load");
        if(FightSceneManager.instance != null)
        {
            FightSceneManager.instance.PauseGame(false);
        }
        CloseManager.DoTuchClose();
    }
}
