/*
 * Shows a warning dialog before a chip mission battle when fewer than three robots are ready. It
 * adds up the rmb cost of repairing the first war positions, taking at most three. OpenNotice
 * stores the row to start, lays out the buttons for the given type and fills in the cost.
 * RmbButtonClick pays for the repairs and starts that row's war, or opens the shop through the
 * ChipsMission reference when rmb is short. OkButtonClick starts the war without repairing.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChipWarNotice : MonoBehaviour {

    public UILabel titleLabel;
    public UILabel messageLabel;
    public UILabel rmbLabel;
    public GameObject okButton;
    public GameObject rmbButton;
    private List<Robot> robotList;
    private ChipMissionRow row;
    public ChipsMission cm;
    private int rmbNum = 0;
    /// <summary>
    /// Set by initRmbLabel and passed to RepairAllRobots, so OpenNotice must run before
    /// RmbButtonClick uses it.
    /// </summary>
    private int count = 3;  //上阵机器人的个数
    // Use this for initialization

    void Awake() {
        // The dialog starts hidden and becomes visible only through OpenNotice.
        UITool.CloseUI(gameObject);
    }

    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }

    public void OpenNotice(int type, ChipMissionRow row) {  //0:0个  1：少于3个
        UITool.OpenUI(gameObject);
        this.row = row;
        robotList = Player.Instance.robotPlayer.robotlist;
        // With type 0 the OK button is hidden and the rmb button sits centred; with type 1 both
        // buttons show, and the rmb button moves to x=120.
        if (type == 0) {
            titleLabel.text = Localization.Localize("noWarRobot");
            UITool.CloseUI(okButton);
            rmbButton.transform.localPosition = new Vector3(0, -100, 0);
        } else if (type == 1) {
            titleLabel.text = Localization.Localize("noThreeWarRobot");
            UITool.OpenUI(okButton);
            rmbButton.transform.localPosition = new Vector3(120, -100, 0);
        }
        messageLabel.text = Localization.Localize("warTishiCont");
        initRmbLabel();
        // The back action closes this dialog.
        CloseManager.PushEvent(new CloseManager.BackEvent(CloseDialog));
    }

    private void initRmbLabel() {
        rmbNum = 0;
        // For example, with two robots count becomes 2, so only positions 0 and 1 are summed.
        if (robotList.Count < 3) {
            count = robotList.Count;
        } else {
            count = 3;
        }
        List<WarPostion> wplist = Player.Instance.warPostionPlayer.list;
        for (int i = 0; i < count; i++) {
            // A position already under repair adds its stored cost; any other position with a
            // non-zero robot state first has requairRmb called, then its cost is added.
            if (wplist[i].isRepair) {
                rmbNum += wplist[i].repairRmbNum;
            } else {
                if (wplist[i].getRobotState() != 0) {
                    wplist[i].requairRmb();
                    rmbNum += wplist[robotList[i].id].repairRmbNum;
                }
            }
        }
        rmbLabel.text = rmbNum.ToString();
    }

    public void CloseDialog() {
        UITool.CloseUI(gameObject);
    }

    public void RmbButtonClick() {
        // For example, with rmb 50 and a cost of 30, the repair is paid and the war starts; with
        // rmb 20 the shop opens instead.
        if (Player.Instance.rmb >= rmbNum) {
            Player.Instance.RepairAllRobots(rmbNum, count);
            UITool.CloseUI(gameObject);
            row.StartWar();
        } else {
            cm.millClick();
        }
    }

    public void OkButtonClick() {
        row.StartWar();
    }
}
