/*
 * Controls the end-of-battle screen: its title, colored frame and star row, plus one result
 * sub-panel. Init hides every sub-panel, shows the root, plays the entry tween, and opens the
 * panel for the given PanelType, passing it the untyped values. For PVP, PVE and CHIPS it also
 * stores a callback that TweenEnd runs. The other panels call back into SetStars, SetTitleLabel
 * and SetFrameTitle to style the shared parts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WarEndUI : MonoBehaviour
{

    public enum PanelType
    {
        PVP,
        PVE,
        TREASURELAND,
        CHIPS,
        UNIONWAR
    }

    public delegate void TweenEndDelegate();

    public UILabel titleLabel;
    public List<UISprite> titleFrameSprites;
    public List<UISprite> stars;

    public GameObject pveFrame;
    public TweenPosition tweenObject;
    public UnionWarPanel unionWarPanel;
    public PveEnd pveEndPanel;
    public PvpEndUI pvpEndPanel;
    public ChipPanelUI chipsPanel;
    public TreasureLandUI treasureLandPanel;
    public GameObject frame;
    public GameObject titleFrame;

    // Use this for initialization
    void Awake()
    {
        frame.SetActive(true);
        titleFrame.SetActive(true);
        // Starts with the title and star row hidden until a result panel sets them.
        SetTitleLabel(-1, string.Empty);
        SetStars(-1);

        pveFrame.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
    }
    /// <summary>
    /// Index of the next star for ShowStar to reveal. It grows by one each call and is not reset by
    /// any method shown here.
    /// </summary>
    int i;
    TweenEndDelegate tweenEndDelegate;

    /// <summary>
    /// t = -1 hides the title, 0 and 1 choose the blue or yellow text color, and any other value
    /// shows the label with its current color. The text is localized in every case.
    /// </summary>
    public void SetTitleLabel(int t, string text)
    {
        titleLabel.gameObject.SetActive(true);
        switch (t)
        {
            case -1:
                titleLabel.gameObject.SetActive(false);
                break;
            case 0:
                titleLabel.color = new Color32(46, 162, 210, 255);
                break;
            case 1:
                titleLabel.color = new Color32(255, 248, 150, 255);
                break;
        }
        titleLabel.text = Localization.Localize(text);
        Debug.LogError("setTitleLabel :" + text);
    }

    public void CloseTitleFrame()
    {
        titleFrame.SetActive(false);
    }

    /// <summary>
    /// A negative num hides every star slot. Otherwise all slots are shown, the first num get the
    /// "overstar1" sprite, and ShowStar is scheduled 0.5 s apart for each. With num = 3, that is at
    /// 0, 0.5 and 1.0 seconds.
    /// </summary>
    public void SetStars(int num)
    {
        Debug.LogError("stars :" + num);
        if (num < 0)
        {
            foreach (var item in stars)
            {
                item.transform.parent.gameObject.SetActive(false);
            }
        }
        else
        {
            int index = 0;
            foreach (var item in stars)
            {
                item.transform.parent.gameObject.SetActive(true);
                if (index < num)
                {
                    item.spriteName = "overstar1";
                    Invoke("ShowStar", index * 0.5f);
                }

                index++;
            }
        }
    }
    void ShowStar()
    {
        Debug.LogError("show star:" + i);
        stars[i].transform.parent.gameObject.SetActive(true);
        stars[i].gameObject.SetActive(true);
        i++;
    }

    public void SetFrameTitle(bool isWin)
    {
        foreach (var item in titleFrameSprites)
        {
            if (isWin)
            {
                item.color = Color.white;
            }
            else
            {
                item.color = new Color32(4, 92, 210, 255);
            }
        }
    }

    /// <summary>
    /// values must match the type: PVP needs a bool; TREASURELAND needs an int; UNIONWAR needs a
    /// bool, an int and a bool. A missing or mistyped value throws, which is caught below and only
    /// logged.
    /// </summary>
    public void Init(PanelType type, params object[] values)
    {
        try
        {
            FightSceneManager.instance.ui.warUI.gameObject.SetActive(false);
            
            unionWarPanel.gameObject.SetActive(false);
            pveEndPanel.gameObject.SetActive(false);
            pvpEndPanel.gameObject.SetActive(false);
            chipsPanel.gameObject.SetActive(false);
            treasureLandPanel.gameObject.SetActive(false);
            
            gameObject.SetActive(true);
            tweenObject.Play(true);
            // The TREASURELAND and UNIONWAR cases don't set tweenEndDelegate, so it keeps the
            // value from any earlier Init.
            switch (type)
            {
                case PanelType.PVP:
                    pvpEndPanel.gameObject.SetActive(true);
                    tweenEndDelegate = pvpEndPanel.startLevelDH;
                    pvpEndPanel.Init((bool)values[0]);
                    break;
                case PanelType.PVE:
                    pveEndPanel.gameObject.SetActive(true);
                    pveEndPanel.Init();
                    tweenEndDelegate = pveEndPanel.DHEnd;

                    break;
                case PanelType.TREASURELAND:

                    treasureLandPanel.gameObject.SetActive(true);
                    treasureLandPanel.Init((int)values[0]);

                    break;
                case PanelType.CHIPS:
                    chipsPanel.gameObject.SetActive(true);
                    chipsPanel.Init();
                    tweenEndDelegate = chipsPanel.DHEnd;
                    break;
                case PanelType.UNIONWAR:
                    unionWarPanel.gameObject.SetActive(true);
                    unionWarPanel.OpenUnionWarPanel((bool)values[0], (int)values[1], (bool)values[2]);
                    break;
                default:
                    break;
            }
        }
        catch (Exception ex)
        {
            Debug.LogError("War end ui exception:" + ex.StackTrace);
        }
    }

    /// <summary>
    /// Does nothing when no callback has been stored.
    /// </summary>
    public void TweenEnd()
    {
        if (tweenEndDelegate != null)
        {
            tweenEndDelegate();
        }
    }

    //弹出框更新按钮
    public void GoUpdateClick()
    {
        //更新阵中第一只小鸭子

        List<Robot> robots = Player.Instance.robotPlayer.atklist;
        // Requires the attack list to have at least one robot. The first one is selected before
        // the assemble scene loads.
        Robot robot = robots[0];
        int id = robot.id;
        Player.Instance.robotPlayer.setSelectRobot(id);
        Load.init("assemble", false);
        UITool.loadScreen("load");
        Logic.UiType = 3;
    }

    public void GoRewardClick()
    {
        Load.init("PartRewardGame", false);
        UITool.loadScreen("load");
    }
}
