/*
 * Runs the shared screen for the money island and the exp island. Static fields hold each island's
 * attempt counters, boss robot, reward and round time. Init(type) copies one island's values into
 * working fields, shows that island's panel and adds buffs to its boss. MainButtonClick starts a
 * fight while attempts remain and counts the attempt on the static counter. SetText redraws the
 * button tint, the reward count and the passes/total label. Init must run before a click, because
 * it chooses the island and fills passTimes and totalTimes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

/// <summary>
/// 聚宝岛/经验岛管理类
/// </summary>
public class TreasureLandManager : MonoBehaviour {
    /// <summary>
    /// Per-island values are static, so they persist across scene loads and can be read by
    /// GameActivityManage.ShowTip and InitGameActivityCont for their tip markers.
    /// </summary>
    public static int passTimesMoney = 0;
    public static int totalTimesMoney;
    public static Robot bossRobotMoney = null;
    public static int bossMoney = 0;
    public static int roundTimeMoney = 0;
    public static string backgroundNameMoney;

    public static int passTimesExp = 0;
    public static int totalTimesExp;
    public static Robot bossRobotExp = null;
    public static int bossExpId = 0;
    public static int bossExpNum = 0;
    public static int roundTimeExp = 0;
    public static string backgroundNameExp;

    public UILabel okLabel;
    public UILabel rmbText;
    public UILabel challengeLabel;
    public UILabel numberLabel;
    public UILabel bossExpNumLabel;
    public UILabel alertLabel;
    public GameObject moneyPanel;
    public GameObject expPanel;
    GameObject rootObj;

    public UISprite startBtn;

    byte treasureType;
    int passTimes;
    int totalTimes;
    string backgroundName;

    public static Robot bossRobot = null;
    public static int roundTime = 0;

    public static int resetRmbMoney;
    public static int resetRmbExp;

    public GameObject warTishi;

    void Start() {
        SetText();
        rootObj = GameObject.Find("GameActivityRoot");
    }

    void Update() {
        rmbText.text = UITool.getLongToString(Player.Instance.rmb);
    }

    /// <summary>
    /// Gem cost of a reset for the current island: type 0 reads the money price, and any other type
    /// reads the exp price.
    /// </summary>
    int resetGem {
        get {
            if(treasureType == 0)
                return resetRmbMoney;
            else
                return resetRmbExp;
        }
    }

    public void Init(int type) {
        treasureType = (byte)type;

        // Type 0 selects the money island, and any other value, such as 1 from GameActivityRoot,
        // selects the exp island.
        if(type == (byte)0) {
            moneyPanel.SetActive(true);
            expPanel.SetActive(false);

            passTimes = TreasureLandManager.passTimesMoney;
            totalTimes = TreasureLandManager.totalTimesMoney;
            roundTime = TreasureLandManager.roundTimeMoney;
            backgroundName = TreasureLandManager.backgroundNameMoney;
            bossRobot = TreasureLandManager.bossRobotMoney;
        }
        else {
            moneyPanel.SetActive(false);
            expPanel.SetActive(true);

            passTimes = TreasureLandManager.passTimesExp;
            totalTimes = TreasureLandManager.totalTimesExp;
            roundTime = TreasureLandManager.roundTimeExp;
            backgroundName = TreasureLandManager.backgroundNameExp;
            bossRobot = TreasureLandManager.bossRobotExp;
        }
        
        // The boss gets two buffs: ONLY_FAINT_CRIT with no values, and LIFE_FAINT with values
        // taken from the island's scale in the fight database.
        List<Buffer> buffers = new List<Buffer>();
        Buffer buffer = new Buffer();

        buffer.type = Buffer.BufferType.ONLY_FAINT_CRIT;
        buffers.Add(buffer);

        buffer = new Buffer();
        buffer.type = Buffer.BufferType.LIFE_FAINT;
        if(type == 0) //聚宝岛
            buffer.values = GameResources.fightDataBase.buffer_1001_scale_money;
        else //经验岛
            buffer.values = GameResources.fightDataBase.buffer_1001_scale_exp;
        buffers.Add(buffer);

        // The chosen island's boss robot must already be assigned, because it is dereferenced
        // here.
        TreasureLandManager.bossRobot.addWarBuffer(buffers);
        
        // Replaces the <a> marker in the localized text with the round time.
        alertLabel.text = Localization.Localize("island4").Replace("<a>", TreasureLandManager.roundTime.ToString());
        SetText();
        CloseManager.PushEvent(new CloseManager.BackEvent(Return));
    }

    public void millClick() {
        rootObj.SendMessage("OpenShopClick");
    }

    public void MainButtonClick() {
        if(passTimes < totalTimes) {
            // When activMoneyWear is above zero, the attack list is rebuilt and must hold at least
            // three robots. Otherwise the warTishi prompt plays and no fight starts.
            if(Player.Instance.activMoneyWear > 0) {
                Player.Instance.robotPlayer.initAtkList(0, 0);
                Player.Instance.robotPlayer.initWarHp();
                List<Robot> templist = Player.Instance.robotPlayer.atklist;
                if(templist.Count < 3) {
                    UITool.OpenUI(warTishi);
                    warTishi.SendMessage("startDH");
                    return;
                }
            }
            Player.Instance.robotPlayer.InitAtkListAll();
            Player.Instance.robotPlayer.setWarBufferList();
            if(treasureType == 0) {
                // The attempt is counted on the static counter before the fight is entered.
                TreasureLandManager.passTimesMoney++;
                UITool.inFight(true, null, GameState.FightMode.ACTIVITY_MONEY);
            }
            else {
                TreasureLandManager.passTimesExp++;
                UITool.inFight(true, null, GameState.FightMode.ACTIVITY_EXP);
            }
           
        }
        else {
            if(TipsLogic.getTipsLogic() != null) {
                TipsLogic.getTipsLogic().addTips(Localization.instance.Get("treasureislandhaved"));
            }
        }
    }

    public void Return() {
        CloseManager.DoTuchClose();

        rootObj.SendMessage("OpenGameActivityUI");
    }

    void SetText() {
        // Example: 2 passes of a total of 3 leaves the start button white, while 3 of 3 turns it
        // gray.
        if(passTimes < totalTimes) {
            UITool.OpenUI(okLabel.gameObject);
            startBtn.color = Color.white;
        }
        else {
            UITool.OpenUI(okLabel.gameObject);
            startBtn.color = Color.gray;
        }

        if(treasureType == (byte)0) {
            numberLabel.text = "x " + UITool.getLongToString(bossMoney);
        }
        else {
            bossExpNumLabel.text = "x " + UITool.getLongToString(bossExpNum);
        }
        
       // Builds the label as localized prefix, then " passes/total " such as " 1/3 ", then
       // localized suffix.
       challengeLabel.text = Localization.Localize("pointCont1") + string.Format(" {0}/{1} ", passTimes, totalTimes) + Localization.Localize("pointCont2");
    }
}
