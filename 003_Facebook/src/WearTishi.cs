/*
 * Prompt for missing or worn war robots. startDH starts the panel tween and fills it. When
 * WarTishi.isMax is set, only the max message shows. Otherwise the title and button layout follow
 * WarTishi.type, a back-key handler is pushed, and Update keeps the repair cost label current.
 * okClick heads to the let screen or straight into a PVE fight. rmbClick does the same after
 * paying for repairs, or opens the mill when rmb falls short.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 除了战争提示池的，都应该放在这里,这个名字有点怪
/// 只要是确定不是战争匹配池，都用这个类，方便
/// </summary>
public class WearTishi : MonoBehaviour {

    public PveMission pveMission;
    public GameObject tweenObj;

    public static bool isMax = false;

    public static int type = 0;
    public GameObject rmbButton;
    public GameObject okButton;

    public UILabel titleLabel;
    public UILabel contLabel;
    public UILabel rmbLabel;

    public GameObject isLet;

    private List<Robot> robotList;
    private int rmbNum = 0;
    private int count = 3;

    void Start() {

    }

    private void init() {
        // These checks read WarTishi's static fields, not the isMax and type declared in this
        // class.
        if (WarTishi.isMax) {
            UITool.CloseUI(okButton);
            UITool.CloseUI(rmbButton);
            titleLabel.text = string.Empty;
            contLabel.text = Localization.instance.Get("maxTitle");
        } else {
            robotList = Player.Instance.robotPlayer.robotlist;
            if (WarTishi.type == 1) {
                titleLabel.text = Localization.instance.Get("noWarRobot");
                UITool.CloseUI(okButton);
                // Type 1 hides the OK button and centres the repair button; other types place it
                // at x 120 beside OK.
                rmbButton.transform.localPosition = new Vector3(0, -100, 0);
            } else {
                titleLabel.text = Localization.instance.Get("noThreeWarRobot");
                UITool.OpenUI(okButton);
                rmbButton.transform.localPosition = new Vector3(120, -100, 0);
            }
            contLabel.text = Localization.instance.Get("warTishiCont");
            initRmbLabel();

            // Back-key presses send "close" to the tween object, just as clickEnd does.
            CloseManager.BackEvent backEvent = new CloseManager.BackEvent(clickEndBackKey);
		    CloseManager.PushEvent(backEvent);	
        }
    }

    void Update() {
        if (!WarTishi.isMax) {
            // The cost is recomputed every frame while the panel is not in the max state.
            initRmbLabel();
        }
    }

    /// <summary>
    /// Sums the repair cost of at most the first three war positions. A robot at full wear that is
    /// not already under repair adds nothing.
    /// </summary>
    private void initRmbLabel() {
        rmbNum = 0;
        // count is the smaller of the robot count and 3. With 2 robots only positions 0 and 1 are
        // summed, and rmbClick later repairs that same count.
        if (robotList.Count < 3) {
            count = robotList.Count;
        } else {
            count = 3;
        }
        List<WarPostion> list = Player.Instance.warPostionPlayer.list;
        for (int i = 0; i < count; i++) {
            if (list[i].isRepair) {
                rmbNum = rmbNum + list[i].repairRmbNum;
            } else {
                if (list[i].getRobotState() != Constant.RobotState.NORMAL) {
                    // requairRmb is called before repairRmbNum is read, so a worn robot's cost is
                    // current.
                    list[i].requairRmb();
                    rmbNum = rmbNum + list[robotList[i].id].repairRmbNum;
                }
            }
        }
        rmbLabel.text = rmbNum.ToString();
    }

    public void clickEnd() {
        clickEndBackKey();
        CloseManager.DoTuchClose();
    }

    public void clickEndBackKey() {
        tweenObj.SendMessage("close");
    }

    public void startDH() {
        tweenObj.SendMessage("start");
        init();
    }

    public void end() {
        UITool.CloseUI(this.gameObject);
    }

    public void okClick() {
        // Outside a war, the let screen loads through PveMission's changeScreen. Inside one, a PVE
        // fight starts and the prompt closes. Both paths set isReturnHome to false.
        if (!PveMission.isInWar)
        {
            Load.init("let", false);
            GameObject pve = GameObject.Find("PveMission");
            pve.SendMessage("changeScreen");
            Let.reNewCount = 0;
            Player.Instance.isAttackClick = true;
            TotalLogic.isReturnHome = false;
        }
        else {
            UITool.inFight(true, null, GameState.FightMode.PVE);
            UITool.CloseUI(this.gameObject);
            Player.Instance.isAttackClick = true;
            TotalLogic.isReturnHome = false;
        } 
        Player.Instance.isAttackClick = true;
    }

    public void rmbClick() {
        // If the player can pay, all counted robots are repaired for rmbNum, and the attack and
        // war buffer lists are rebuilt before the same routing as okClick.
        if (Player.Instance.rmb >= rmbNum) {
            Player.Instance.RepairAllRobots(rmbNum, count);
            Player.Instance.isAttackClick = true;

            Player.Instance.robotPlayer.initAtkList(0, 0);
            Player.Instance.robotPlayer.setWarBufferList();
            
            if (!PveMission.isInWar)
            {
                Load.init("let", false);
                GameObject pve = GameObject.Find("PveMission");
                pve.SendMessage("changeScreen");
                Let.reNewCount = 0;
                Player.Instance.isAttackClick = true;
                TotalLogic.isReturnHome = false;
            }
            else {
                UITool.inFight(true, null, GameState.FightMode.PVE);
                UITool.CloseUI(this.gameObject);
                Player.Instance.isAttackClick = true;
                TotalLogic.isReturnHome = false;
            }
        } else {

            // Not enough rmb opens the mill instead.
            pveMission.openMill();

        }
    }
}
