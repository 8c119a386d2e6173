/*
 * Root controller of the guild scene. It picks which of the world, common and own-guild panels is
 * shown and turns button presses into scene loads or panel openings. On a network client, actions
 * that need fresh union data set clickType, show the syncLoadObj overlay and ask the union to
 * load. Update then waits for the static canViewMyGuild flag, hides the overlay and finishes the
 * action chosen by clickType. Offline clients skip the wait and act at once. Start also decides
 * whether warEndUI is shown, using a PlayerPrefs entry as a shown-once marker.
 */
using System;
using UnityEngine;

public class GuildRoot : MonoBehaviour
{
    public GameObject WorldGuildObj;

    public GameObject CommonObj;

    public GameObject MyGuildObj;

    public GameObject syncLoadObj;

    public GameObject areaObj;

    public WarResultList UnionWarResultPanel;

    public WarGetReceived GetReceivedPanel;

    /// <summary>
    /// Set true outside this class to tell Update that the requested data can be used. Each request
    /// path here clears it before waiting.
    /// </summary>
    public static bool canViewMyGuild;

    public static float startRenewTime;

    /// <summary>
    /// Pending action for Update: 0 opens the own-guild panel, 1 the assemble scene, 2 the donate
    /// scene and 3 the war result panel. It starts at 0.
    /// </summary>
    private byte clickType;

    public static bool isRefreshRedBox;

    public static bool isReNewTalk = true;

    public static bool isRefreshTalk;

    public GameObject tgUI;

    public GameObject noticUI;

    public GameObject noticeCont;

    public GameObject tjButton;

    public GameObject warEndUI;

    private TipsLogic tipsLogic;

    private int day;

    public UILabel wz1;

    public UILabel wz2;

    public UILabel time;

    private void Start()
    {
        TeacherData.screen = "gameguild";
        GuildRoot.canViewMyGuild = false;
        // A player in a union sees the common panel, unless they are returning from a member
        // visit. That case reopens the own-guild panel and clears the visit flag. Players without
        // a union see the world list.
        if (Player.Instance.myunion.isAddUnion())
        {
            if (!OtherPlayer.isUnionVisit)
            {
                this.OpenCommonGuild();
            }
            else
            {
                this.OpenMyGuild();
                OtherPlayer.isUnionVisit = false;
            }
        }
        else
        {
            this.OpenWorldGuild();
        }
        this.tipsLogic = TipsLogic.getTipsLogic();
        this.UnionWarResultPanel.gameObject.SetActive(false);
        // Resets the translation-pending flag that GuildTalkItem.transLogic sets.
        TalkNet.isSendTran = false;
        if (Player.Instance.myunion.myUnion != null)
        {
            if (GameUnionWarManager.instance.IsRestState)
            {
                // In the rest state, the panel opens only while the stored value is "-1", and the
                // day of year is then written, so it shows once per rest period. The written day
                // is only checked for being other than "-1". Outside the rest state the marker
                // goes back to "-1".
                string warEndShown = PlayerPrefs.GetString("warEndUI", "-1");
                this.day = DateTime.Now.DayOfYear;
                if (warEndShown.Equals("-1"))
                {
                    UITool.OpenUI(this.warEndUI);
                    PlayerPrefs.SetString("warEndUI", this.day.ToString());
                }
                else
                {
                    UITool.CloseUI(this.warEndUI);
                }
            }
            else
            {
                UITool.CloseUI(this.warEndUI);
                PlayerPrefs.SetString("warEndUI", "-1");
            }
        }
        else
        {
            UITool.CloseUI(this.warEndUI);
        }
    }

    public void closeWarEndUI()
    {
        UITool.CloseUI(this.warEndUI);
    }

    private void Update()
    {
        if (GuildRoot.canViewMyGuild)
        {
            GuildRoot.canViewMyGuild = false;
            UITool.CloseUI(this.syncLoadObj);
            // With no union, or a member count of zero, none of the actions runs and the union
            // hint is shown instead.
            if (Player.Instance.myunion.myUnion != null && Player.Instance.myunion.getPersonCount(Player.Instance.myunion.myUnion) != 0)
            {
                if (this.clickType == 0)
                {
                    if (!this.MyGuildObj.activeSelf)
                    {
                        UITool.OpenUI(this.MyGuildObj);
                    }
                    if (this.WorldGuildObj.activeSelf)
                    {
                        UITool.CloseUI(this.WorldGuildObj);
                    }
                    if (this.CommonObj.activeSelf)
                    {
                        UITool.CloseUI(this.CommonObj);
                    }
                    // The own-guild panel receives init only here, after the data has arrived.
                    this.MyGuildObj.SendMessage("init");
                }
                else if (this.clickType == 1)
                {
                    Logic.isUnion = 1;
                    Logic.UiType = 1;
                    Player.Instance.robotPlayer.setSelectUnionRobot(0);
                    Load.init("assemble", false);
                    UITool.loadScreen("load");
                }
                else if (this.clickType == 2)
                {
                    Load.init("donateScene", false);
                    UITool.loadScreen("load");
                }
                else if (this.clickType == 3)
                {
                    this.UnionWarResultPanel.Init(this);
                    UITool.OpenUI(this.UnionWarResultPanel.gameObject);
                    // The received panel opens on top only when the war manager reports a message
                    // to show.
                    if (GameUnionWarManager.instance.getReceivedMessageShow)
                    {
                        this.GetReceivedPanel.Init(GameUnionWarManager.instance.currentPlayerResult);
                        UITool.OpenUI(this.GetReceivedPanel.gameObject);
                    }
                }
            }
            else
            {
                UITool.addTishiUnion(3);
            }
        }
    }

    public void openLoadObj()
    {
        UITool.OpenUI(this.syncLoadObj);
    }

    public void closeLoadObj()
    {
        UITool.CloseUI(this.syncLoadObj);
    }

    public void RobotStoreClick()
    {
        // On a network client the scene change waits for Update; offline it happens at once.
        if (BeelzebubRpcClient.getIsNet())
        {
            GuildRoot.canViewMyGuild = false;
            UITool.OpenUI(this.syncLoadObj);
            this.clickType = 1;
            Player.Instance.myunion.loadMyUnion(1);
        }
        else
        {
            Logic.isUnion = 1;
            Player.Instance.robotPlayer.setSelectUnionRobot(0);
            Load.init("assemble", false);
            UITool.loadScreen("load");
        }
    }

    public void GuildPresentClick()
    {
        if (BeelzebubRpcClient.getIsNet())
        {
            GuildRoot.canViewMyGuild = false;
            UITool.OpenUI(this.syncLoadObj);
            this.clickType = 2;
            Player.Instance.myunion.loadMyUnion(1);
        }
        else
        {
            Load.init("donateScene", false);
            UITool.loadScreen("load");
        }
    }

    public void GuildWarClick()
    {
        // Code 0 does nothing. Code 1 opens the result panel, requests the result list and waits
        // through clickType 3. The other listed codes each show a localized tip.
        switch (GameUnionWarManager.instance.UnionWarClick())
        {
            case 0:
                break;
            case 1:
                {
                    UITool.OpenUI(this.UnionWarResultPanel.gameObject);
                    UnionWarMessage.INSTANCE.GetResultList();
                    GuildRoot.canViewMyGuild = false;
                    UITool.OpenUI(this.syncLoadObj);
                    this.clickType = 3;
                    break;
                }
            case 2:
                this.tipsLogic.addTips1(Localization.Localize("UnionWarTips1"));
                break;
            case 3:
                this.tipsLogic.addTips1(Localization.Localize("UnionWarTips5"));
                break;
            case 4:
                this.tipsLogic.addTips1(Localization.Localize("UnionWarTips2"));
                break;
            case 5:
                this.tipsLogic.addTips1(Localization.Localize("UnionWarTips3"));
                break;
            case 6:
                this.tipsLogic.addTips1(Localization.Localize("UnionWarTips4"));
                break;
            case 7:
                this.tipsLogic.addTips1(Localization.Localize("UnionWarTips5"));
                break;
            case 8:
                this.tipsLogic.addTips1(Localization.Localize("UnionWarTips6"));
                break;
            case 9:
                this.tipsLogic.addTips1(Localization.Localize("UnionWarTips7"));
                break;
        }
    }

    public void MyGuildClick()
    {
        // clickType 0 must be set before OpenMyGuild, because on a network client Update reads it
        // when the data arrives.
        this.clickType = 0;
        this.OpenMyGuild();
    }

    public void WorldGuildClick()
    {
        this.OpenWorldGuild();
    }

    public void ShowRobotClick()
    {
        Load.init("showRobot", false);
        UITool.loadScreen("load");
    }

    public void OpenCommonGuild()
    {
        UITool.OpenUI(this.CommonObj);
        UITool.CloseUI(this.WorldGuildObj);
        UITool.CloseUI(this.MyGuildObj);
        UITool.CloseUI(this.noticUI);
        UITool.CloseUI(this.noticeCont);
        this.CommonObj.SendMessage("init");
        this.isTjOpen();
    }

    private void OpenMyGuild()
    {
        // Online, the panel is shown at once but gets init only from Update. Offline it is filled
        // here.
        if (BeelzebubRpcClient.getIsNet())
        {
            Player.Instance.myunion.loadMyUnion(1);
            GuildRoot.canViewMyGuild = false;
            UITool.OpenUI(this.syncLoadObj);
            if (this.WorldGuildObj.activeSelf)
            {
                UITool.CloseUI(this.WorldGuildObj);
            }
            if (this.CommonObj.activeSelf)
            {
                UITool.CloseUI(this.CommonObj);
            }
            UITool.OpenUI(this.MyGuildObj);
        }
        else
        {
            UITool.OpenUI(this.MyGuildObj);
            UITool.CloseUI(this.WorldGuildObj);
            UITool.CloseUI(this.CommonObj);
            this.MyGuildObj.SendMessage("init");
        }
    }

    private void OpenWorldGuild()
    {
        UITool.OpenUI(this.WorldGuildObj);
        UITool.CloseUI(this.MyGuildObj);
        UITool.CloseUI(this.CommonObj);
        this.WorldGuildObj.SendMessage("Init");
    }

    public void BackHome()
    {
        Load.init("home", false);
        Load.isHomeLoad = true;
        Application.LoadLevel("load");
    }

    public void closeAreaSet()
    {
        UITool.CloseUI(this.areaObj);
    }

    public void OpenTg()
    {
        // Jobs below 2 are refused. From job 2 up, tgUI opens only while the union has no tg;
        // otherwise the guildtips16 tip is shown.
        if (Player.Instance.myunion.getMyJob() < 2)
        {
            TipsLogic.getTipsLogic().addTips(Localization.instance.Get("union6"));
        }
        else if (Player.Instance.myunion.myUnion.isNoTg())
        {
            UITool.OpenUI(this.tgUI);
        }
        else
        {
            TipsLogic.getTipsLogic().addTips(Localization.instance.Get("guildtips16"));
        }
    }

    public void isTjOpen()
    {
        // tjButton shows for jobs 2 and up. wz1 shows when the union has no tg; otherwise wz2
        // shows along with tgTime formatted in the time label.
        if (Player.Instance.myunion.myUnion != null && Player.Instance.myunion.getMyJob() >= 2)
        {
            UITool.OpenUI(this.tjButton);
            if (Player.Instance.myunion.myUnion.isNoTg())
            {
                UITool.OpenUI(this.wz1.gameObject);
                UITool.CloseUI(this.wz2.gameObject);
                UITool.CloseUI(this.time.gameObject);
            }
            else
            {
                UITool.CloseUI(this.wz1.gameObject);
                UITool.OpenUI(this.wz2.gameObject);
                UITool.OpenUI(this.time.gameObject);
                this.time.text = UITool.TimeToStringMinute(Player.Instance.myunion.tgTime, 0);
            }
        }
        else
        {
            UITool.CloseUI(this.tjButton);
        }
    }
}
