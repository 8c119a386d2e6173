/*
 * Runs the battle overlay: the timer, win marks, health bars, reward counters, stars, buffer
 * icons, result banners and the auto-fight toggle. Other battle code calls its public methods, and
 * most choices branch on GameState.fightMode. showTopUI decides which counters and headings
 * appear. WarStart decides which timer or level label opens and whether pause and auto-fight are
 * offered. ReadyStart and GoStart drive the countdown on readLabel, which WarStart hides again.
 */
using UnityEngine;
using System.Collections.Generic;

public class WarUI : MonoBehaviour
{
    public PlayerChangeButtonsUI changeButtons;
    public GameObject pauseObject;
    public UILabel timeLabel;
    public UILabel chipLevelLabel;
    public UILabel totalLabel;
    public GameObject readLabel;
    public FightOverAnim win;
    public FightOverAnim loss;
    public GameObject hitDh;
    public GameObject egg;
    public GameObject money;
    public GameObject exp;
    public UILabel eggNum;
    public UILabel moneyNum;
    public UILabel expNum;
    public GameObject[] stars;
    public GameObject[] teambuffers;
    public GameObject bufferRoot;
    private float startTime;
    string[] mpstrList = { "nl5", "nl6", "nl7" };

    public UILabel alertLabel;
    public CrystalPanel crystalPanel;
    public UILabel quakeMessage;

    public RoleMessageUIPlayer playerUI;
    public RoleMessageUIEnemy enemyUI;

    void Awake()
    {
        Load.isPveLoad = true;

        // Pause stays hidden until WarStart decides whether this mode allows it.
        UITool.CloseUI(pauseObject);
    }

    int upTime;
    string endTimeStr;

    void Start()
    {
        playerUI.Init();
        enemyUI.Init();

        // Cached once, and shown by SetTime whenever the remaining time reaches zero.
        endTimeStr = Localization.instance.Get("timeover");
        showTopUI();

        SetWinMarks(0, 0);

        moneyNum.text = "0";
        expNum.text = "0";

        // Resetting the stored money total matches the label's 0, since updateMoneyRobotRealTo
        // animates from this value.
        Player.Instance.pvpWarEnd.moneyNum = 0;

        UITool.CloseUI(chipLevelLabel.gameObject);
        UITool.CloseUI(timeLabel.gameObject);

        // Hidden until WarStart checks the player's level.
        buttonAutoFight.gameObject.SetActive(false);
    }

    public void SetTime(int seconds, float alertTime, bool showAlertLabel)
    {
        // Hidden on every call. Only the treasure island branch below shows it again.
        alertLabel.gameObject.SetActive(false);

        // Zero or negative time shows the time-over text in red and skips the blinking.
        if (seconds <= 0)
        {
            timeLabel.text = endTimeStr;
            timeLabel.color = Color.red;
            totalLabel.color = Color.red;

            return;
        }
        timeLabel.text = seconds.ToString() + Localization.instance.Get("second");

        if (seconds <= alertTime)
        {
            // Inside the alert window the labels blink each second. With alertTime 10, second 10
            // is red, 9 white and 8 red.
            if (seconds % 2 == 0)
            {
                timeLabel.color = Color.red;
                totalLabel.color = Color.red;
            }
            else
            {
                timeLabel.color = Color.white;
                totalLabel.color = Color.white;
            }
            if (GameState.isTreasureIsland && showAlertLabel)
            {
                alertLabel.gameObject.SetActive(true);
                // The final message is chosen when the current robot's ID equals the last index of
                // atkRobots, e.g. ID 2 of 3 robots.
                if(FightSceneManager.instance.fightCourse.player.currentFightRobot.ID == FightSceneManager.instance.fightCourse.atkRobots.Count - 1)
                    alertLabel.text = Localization.Localize("playoverseconds") + " " + timeLabel.text;
                else
                    alertLabel.text = Localization.Localize("island7") + " " + timeLabel.text;
            }
        }
        else
        {
            timeLabel.color = Color.white;
            totalLabel.color = Color.white;
        }
    }

    public void CloseTimeAlert()
    {
        alertLabel.gameObject.SetActive(false);
    }

    public void updateMoneyRobot(int num)
    {
        // Both fields hold integers separated by '|', indexed by num, so "10|20|30" with num 1
        // yields 20. Only null or empty arrays are guarded, so num must lie inside the array.
        int[] mreMargs = GameTool.SplitString(Player.Instance.otherData.moneyRobot, '|');

        if (mreMargs != null && mreMargs.Length > 0)
        {
            updateMoneyRobotRealTo(mreMargs[num]);
        }

        int[] expMargs = GameTool.SplitString(Player.Instance.otherData.expNum, '|');

        if (expMargs != null && expMargs.Length > 0)
        {
            updateExpNum(expMargs[num]);
        }
    }

    public void updateMoneyRobotRealTo(int money)
    {
        // Animates from the previously stored total to the new one, then stores the new one as the
        // next starting point.
        moneyNum.GetComponent<LabelNumAdd>().init(Player.Instance.pvpWarEnd.moneyNum, money);
        Player.Instance.pvpWarEnd.moneyNum = money;
    }

    public void updatePlayerHpUI(int currentHp, int totalHp, int type)
    {
        playerUI.lifeBars[0].updateHpUI(currentHp, totalHp, type, false);

        // The float casts keep the fraction, so 50 of 200 gives 0.25 instead of integer 0. The
        // button is chosen by the player's current robot index.
        changeButtons.buttons[FightSceneManager.instance.fightCourse.player.currentIndex].SetHp((float)currentHp / (float)totalHp);
    }

    public void updateEnemyHpUI(int currentHp, int totalHp, int type, bool isBoss, int index)
    {
        enemyUI.lifeBars[index].updateHpUI(currentHp, totalHp, type, isBoss);
    }

    public void updatePvpEggNum(int num)
    {
        eggNum.text = num.ToString();

        TweenScale ts = eggNum.GetComponent<TweenScale>();

        TweenScale.MyStart(ts, -1);
    }

    int expNum0 = 0;

    public void updateExpNum(int num)
    {
        // expNum0 remembers the last shown value so the next animation starts from it.
        expNum.GetComponent<LabelNumAdd>().init(expNum0, num);
        expNum0 = num;
    }

    public void hitDH(int hitNum)
    {
        UITool.OpenUI(hitDh);

        // The hit count reaches hitDh through Unity's SendMessage, which calls an init method on
        // that object's components.
        hitDh.SendMessage("init", hitNum);
    }

    public void WarStart()
    {
        // PvP modes start the timer at the configured round time without the island alert. Money,
        // exp and union PvE modes only open the labels, and chip and crystal modes show the level
        // label. Every other mode hides the timer.
        switch (GameState.fightMode)
        {
            case GameState.FightMode.PVP:
            case GameState.FightMode.UNION_WAR_PVP:
                UITool.OpenUI(timeLabel.gameObject);
                UITool.OpenUI(totalLabel.gameObject);

                SetTime(GameResources.fightDataBase.pvpRoundTime, GameResources.fightDataBase.pvpAlertTime, false);

                break;
            case GameState.FightMode.ACTIVITY_MONEY:
            case GameState.FightMode.ACTIVITY_EXP:
            case GameState.FightMode.UNION_WAR_PVE:
                UITool.OpenUI(timeLabel.gameObject);
                UITool.OpenUI(totalLabel.gameObject);

                break;
            case GameState.FightMode.ACTIVITY_CHIP:
            case GameState.FightMode.ACTIVITY_CRYSTAL:
                UITool.OpenUI(chipLevelLabel.gameObject);
                break;
            default:
                UITool.CloseUI(timeLabel.gameObject);
                break;
        }

        UITool.CloseUI(readLabel.gameObject);

        Player.Instance.isWarStart = true;
        TeacherData.screen = "war";
        Player.Instance.teachManage.startTeach();
        // Pause is offered only outside PvP.
        if (!GameState.isPvp)
            UITool.OpenUI(pauseObject);
        else
            UITool.CloseUI(pauseObject);

        // Below the unlock level the button stays hidden and auto-fight is forced off, whatever
        // was saved.
        if (Player.Instance.levelHome >= GameResources.fightDataBase.openAutoFightLevel)
        {
            this.buttonAutoFight.gameObject.SetActive(true);
            this.buttonAutoFight.SetAutoFighting();
        }
        else
        {
            FightSceneManager.instance.autoFight = false;
        }
    }

    public void ReadyStart()
    {
        // BroadcastMessage passes ReadyStart, and later GoStart, to every component under
        // readLabel, so the countdown itself lives in those children.
        readLabel.SetActive(true);

        readLabel.gameObject.BroadcastMessage("ReadyStart");

        AudioManager.PlaySoundOnce("Sound28_321GO");
    }

    public void GoStart()
    {
        readLabel.gameObject.BroadcastMessage("GoStart");
    }

    public void OpenSuccessLabel()
    {
        UITool.CloseUI(timeLabel.gameObject);
        UITool.CloseUI(totalLabel.gameObject);

        UITool.OpenUI(win.gameObject);

        win.Init();
    }

    public void OpenLossLabel()
    {
        UITool.CloseUI(timeLabel.gameObject);
        UITool.CloseUI(totalLabel.gameObject);

        UITool.OpenUI(loss.gameObject);

        loss.Init();
    }

    public void CloseCenterLabel()
    {
        UITool.CloseUI(loss.gameObject);
        UITool.CloseUI(win.gameObject);

    }

    public void SetWinMarks(int playerWins, int enemyWins)
    {
        playerUI.SetWinMark(playerWins);
        enemyUI.SetWinMark(enemyWins);
    }

    //界面显示
    public void showTopUI()
    {
        //首先关闭所有界面
        UITool.CloseUI(money);
        UITool.CloseUI(egg);
        UITool.CloseUI(money);
        UITool.CloseUI(egg);
        UITool.CloseUI(exp);
        switch (GameState.fightMode)
        {
            case GameState.FightMode.PVP:
                totalLabel.text = Localization.instance.Get("fighttime");
                UITool.OpenUI(money);
                UITool.OpenUI(exp);
                break;
            case GameState.FightMode.UNION_WAR_PVP:
                totalLabel.text = Localization.instance.Get("fighttime");
                break;
            case GameState.FightMode.UNION_WAR_PVE:
                totalLabel.text = Localization.instance.Get("fighttime");
                break;
            case GameState.FightMode.PVE:
            case GameState.FightMode.PVM:
            case GameState.FightMode.PV2:
            case GameState.FightMode.FIRST_TEACH:
                // The star widgets follow the point's level. Level 1 opens stars[1], level 2 opens
                // stars[3] and stars[4], and level 3 opens stars[0] to stars[2]. Any other level
                // opens none.
                int star = Player.Instance.pointManage.getPointData(Player.Instance.pvePointId).level;

                if (star == 1)
                {
                    UITool.OpenUI(stars[1]);
                }
                else if (star == 2)
                {
                    UITool.OpenUI(stars[3]);
                    UITool.OpenUI(stars[4]);
                }
                else if (star == 3)
                {
                    UITool.OpenUI(stars[0]);
                    UITool.OpenUI(stars[1]);
                    UITool.OpenUI(stars[2]);
                }

                totalLabel.text = Localization.instance.Get("difficulty");

                if (EggManager.instance.hasEgg)
                {
                    UITool.OpenUI(egg);
                }
                break;
            case GameState.FightMode.ACTIVITY_CHIP:
                UITool.OpenUI(chipLevelLabel.gameObject);

                totalLabel.text = Localization.instance.Get("difficulty");
                // Mission IDs start at 0, so ID 0 loads the key chipdifficulty1.
                chipLevelLabel.text = Localization.Localize("chipdifficulty" + (GameState.ChipMissionId + 1).ToString());
                break;
            case GameState.FightMode.ACTIVITY_CRYSTAL:
                UITool.CloseUI(totalLabel.gameObject);
                // The crystal round, shown counting from 1, replaces the <a> marker in the
                // localized text.
                chipLevelLabel.text = Localization.Localize("BergWheel_7").Replace("<a>", ((FightSceneManager.instance.fightCourse as CourseCrystal).crystalRound + 1).ToString()); ;
                break;
            case GameState.FightMode.ACTIVITY_MONEY:
                totalLabel.text = Localization.instance.Get("fighttime");
                UITool.OpenUI(money);
                break;
            case GameState.FightMode.ACTIVITY_EXP:
                totalLabel.text = Localization.instance.Get("fighttime");
                UITool.OpenUI(exp);
                // The exp counter takes the money counter's position, since money stays hidden in
                // this mode.
                exp.transform.localPosition = money.transform.localPosition;
                break;
        }
    }

    public void FlyIn()
    {
        // Plays forward from the start. Sample applies the first frame at once.
        animation["uiInOut"].speed = 1;
        animation.Play("uiInOut");
        animation.Sample();
    }

    public void FlyOut()
    {
        // Plays the same clip backwards from its end.
        animation["uiInOut"].normalizedTime = 1f;
        animation["uiInOut"].speed = -1;
        animation.Play("uiInOut");
    }

    public void CreateBuffIcons(List<Buffer> buffers, bool isPlayer)
    {
        if (isPlayer)
            playerUI.buffIcons.CreatBufferIcons(buffers);
        else
            enemyUI.buffIcons.CreatBufferIcons(buffers);
    }

    public void ShowTeamBuffers()
    {
        // Every slot is reset first so slots from an earlier call do not stay visible.
        foreach (GameObject obj in teambuffers)
            obj.SetActive(false);

        int i = 0;
        // Buffers fill slots in order, so teambuffers needs at least as many entries as
        // allTeamBuffer or the index runs past the array.
        foreach (Buffer buf in Player.Instance.robotPlayer.allTeamBuffer)
        {
            teambuffers[i].SetActive(true);
            teambuffers[i].transform.GetChild(0).GetComponent<UISprite>().spriteName = buf.icon.ToString();
            teambuffers[i].GetComponentInChildren<UILabel>().text = Player.Instance.bufferDataManage.getSameNameBufferCont(buf.id);
            i++;
        }
    }

    public void CloseTeamBuffers()
    {
        foreach (GameObject obj in teambuffers)
            obj.SetActive(false);

        TweenPosition tp = bufferRoot.GetComponent<TweenPosition>();
        // Enabling the tween starts bufferRoot's position animation.
        tp.enabled = true;
    }

    public void ClickPause()
    {
        string c = Localization.instance.Get("bufftips0") + "\n";
        bool b = false;
        // Adds one indented name:count line per team buffer. b records whether any line was added,
        // so the empty case gets the fallback line.
        foreach (Buffer buf in Player.Instance.robotPlayer.allTeamBuffer)
        {
            c += "       ";
            c += Localization.Localize(Player.Instance.bufferDataManage.getSameNameBufferRobot(buf.id));
            c += ":";
            c += Player.Instance.bufferDataManage.getSameNameBufferCont(buf.id);
            c += "\n";
            b = true;
        }
        if (!b)
        {
            c += "       ";
            c += Localization.instance.Get("bufftips1");
            c += "\n";
        }
        c += Localization.instance.Get("warHelpCont");

        Player.Instance.openHelp(c);
    }

    public ButtonAutoFight buttonAutoFight;

    public void ClickAutoFight()
    {
        FightSceneManager.instance.autoFight = !FightSceneManager.instance.autoFight;

        // Saved as 1 or 0 under "autofight" followed by the player's uid, so each user keeps their
        // own setting.
        PlayerPrefs.SetInt("autofight" + Player.Instance.uid, FightSceneManager.instance.autoFight ? 1 : 0);
        buttonAutoFight.SetAutoFighting();
    }
}
