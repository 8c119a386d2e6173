/*
 * Controls one row of the chip mission reel display. Update drives a small state machine.
 * CONNECTING shuffles a random part, field and condition until ChipsMission reports SPINED.
 * SPINING shuffles at 0.1 s steps for a tick count that grows with the row id. SLOWDOWN stretches
 * the step by 1.5 each tick until it passes 1 s, then Init shows the row's real entry from
 * Player.chipsMissionList. ButtonClick and StartWar prepare the player's robots and start the war
 * overlay.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChipMissionRow : MonoBehaviour {

    enum State
    {
        CONNECTING,// 连接中
        SPINING,// 匀速转动
        SLOWDOWN,// 减速转动
        END // 转动结束
    }

    private int id;
    public UISprite chip;
    public UISprite field;
    public UILabel buff;
    public UISprite button;
    public UILabel buttonPassed;
    public UILabel buttonEnergyNumber;
    public UILabel levelText;
    public UILabel rankText;
    public UILabel chipText;
    public UILabel challengeText;

    public ChipsMission cm;
    public ChipWarNotice notice;

    /// <summary>
    /// Maps two-letter background keys to sprite names, used for the real value in Init and for
    /// random picks in RandomDisplay.
    /// </summary>
    public static Dictionary<string, string> fieldNames;
    private string[] fieldNamesValues;
    /// <summary>
    /// Condition keys that are localised with the "chipcondition" prefix.
    /// </summary>
    public static string[] conditionList;
    // 状态机
    State rowState;
    // 本次循环的起始时间
    float startTime;
    // 刷新的时间间隔
    float interval = 0.1f;
    // 转动的圈数
    int spiningTimes;

    public GameObject warTishi;//开始战斗遮罩

    static ChipMissionRow()
    {
        fieldNames = new Dictionary<string, string>();
        fieldNames.Add("fo", "mission1");
        fieldNames.Add("st", "mission2");
        fieldNames.Add("de", "mission3");
        fieldNames.Add("vo", "mission4");
        fieldNames.Add("ic", "mission5");
        fieldNames.Add("pl", "mission6");
        fieldNames.Add("tu", "mission7");

        conditionList = new string[10] { "double", "spear", "heavy", "gun", "shield", "crazy", "life", "speed", "hitfly", "debuff" };
    }

	// Update is called once per frame
	void Update () {
        // rowState starts as CONNECTING, the enum's zero value, until StartSpin or Init changes
        // it.
        switch (rowState)
        {
            case State.END:
                break;
            case State.SPINING:
                // RandomDisplay resets startTime, so each shuffle starts a new interval.
                if (GameState.GetTimePass(startTime) > interval)
                {
                    RandomDisplay();

                    spiningTimes++;

                    // Threshold id*10+5: row 0 slows after 6 shuffles and row 4 after 46, so
                    // higher rows spin longer.
                    if (spiningTimes > id * 10 + 5)
                    {
                        rowState = State.SLOWDOWN;
                    }
                }
                break;
            case State.CONNECTING:
                if (GameState.GetTimePass(startTime) > interval)
                {
                    RandomDisplay();
                }
                if (ChipsMission.missionState == ChipsMission.State.SPINED)
                {
                    rowState = State.SPINING;
                }
                break;

            case State.SLOWDOWN:
                if (GameState.GetTimePass(startTime) > interval)
                {
                    // Starting at 0.1, the step goes to 0.15, 0.225, 0.3375, 0.506, 0.759 and then
                    // 1.139, so five slower shuffles happen before the sixth growth passes 1 and
                    // Init settles the row.
                    interval *= 1.5f;

                    if (interval > 1)
                    {
                        Init(id);
                        // Only the row with id 4, the one with the highest threshold, reopens the
                        // bottom buttons.
                        if (id == 4)
                        {
                            cm.OpenBottomButtons();
                        }
                    }
                    else
                    {
                        RandomDisplay();
                    }

                }
                break;
        }
	}

    public void RandomDisplay()
    {
        startTime = Time.time;

        int index;
        // 随机排序下方的零件图标 start =============================
        List<string> ns = Player.Instance.bufferDataManage.nameList;

        System.Text.StringBuilder sb0 = new System.Text.StringBuilder();
        // The integer overload of Random.Range excludes its upper bound, so every index is valid.
        index = UnityEngine.Random.Range(0, Player.Instance.bufferDataManage.nameList.Count);
        sb0.Append(ns[index]).Append("1");
		chip.spriteName = sb0.ToString();
        //============================================ 随机排序下方的零件图标 end
        
        // 随机排序区域 start =============================
        index = UnityEngine.Random.Range(0, fieldNames.Count);
        // The values are copied into an array on each call so that a random index can pick one of
        // them.
        fieldNamesValues = new string[fieldNames.Count];
        fieldNames.Values.CopyTo(fieldNamesValues, 0);
        field.spriteName = fieldNamesValues[index];
        //============================================ 随机排序区域 end

        // 随机排序buff start =============================
        index = Random.Range(0,conditionList.Length);
        buff.text = Localization.Localize( "chipcondition" + conditionList[index]);
        // While the row is shuffling there is no real number, so "<a>" is shown as "X".
        buff.text = buff.text.Replace("<a>","X");
        //============================================ 随机排序buff end
    }

    public void Init(int id)
    {
        this.id = id;
        rowState = State.END;
        interval = 0.1f;

        CMData data = Player.Instance.chipsMissionList[id];

        chip.spriteName = data.chipName + "1";
        // backgroundName must be one of the seven keys added in the static constructor.
        field.spriteName = fieldNames[data.backgroundName];

        // For example, "crazy,0.25" localises "chipconditioncrazy" and replaces "<a>" with 25.
        string[] cs = data.fieldOther.Split(',');
        string s = Localization.Localize("chipcondition" + cs[0]);
        if (cs.Length > 1)
        {
            int a = Mathf.RoundToInt(float.Parse(cs[1]) * 100);
            s = s.Replace("<a>", a.ToString());
        }
        buff.text = s;
        challengeText.text = Localization.Localize("challenge") + string.Format("({0}/{1})", data.passTimes.ToString(), data.totalTimes.ToString());
        // With all passes used, the button shows the "war" sprite and the passed label; otherwise
        // the energy cost is shown.
        if (data.passTimes >= data.totalTimes)
        {
            button.spriteName = "war";
            UITool.OpenUI(buttonPassed.gameObject);
            UITool.CloseUI(buttonEnergyNumber.gameObject);
        }
        else
        {
            button.spriteName = "getActivity";
            UITool.CloseUI(buttonPassed.gameObject);
            UITool.OpenUI(buttonEnergyNumber.gameObject);
        }

        levelText.text = Localization.Localize("chipdifficulty"+(id+1));

        rankText.text = Localization.Localize("iconcontpower") +" "+ data.rankScore.ToString();

        UITool.OpenUI(chipText.gameObject);
        chipText.text = Localization.Localize(data.chipName) + " X " + data.chipNum ;
    }

    public void StartSpin(int id)
    {
        // Resets the state, step and counter so the threshold counts from this spin.
        rowState = State.END;
        interval = 0.1f;
        spiningTimes = 0;

        UITool.OpenUI(this.gameObject);
        this.id = id;
        rowState = State.SPINING;
        UITool.CloseUI(button.gameObject);
        RandomDisplay();
    }
    /// <summary>
    /// Fills only the difficulty and the score title and hides the chip text, leaving the real
    /// values to Init.
    /// </summary>
    public void SetSpin(int id)
    {
        this.id = id;
		levelText.text = Localization.Localize("chipdifficulty" + (id + 1));
		rankText.text = Localization.Localize("iconcontpower") ;

        UITool.CloseUI(chipText.gameObject);
    }

    public void ButtonClick()
    {
        // When no attempts remain, nothing happens.
        if (Player.Instance.chipsMissionList[id].passTimes >= Player.Instance.chipsMissionList[id].totalTimes)
        {
            return;
        }
        else
        {
            Player.Instance.robotPlayer.InitAtkListAll();
            Player.Instance.robotPlayer.setWarBufferList();
            StartWar();
        }
		
    }

	public void StartWar()
    {
        // The attack list and war HP are set up before the start-of-battle overlay plays.
        Player.Instance.robotPlayer.initAtkList(0,0);
        Player.Instance.robotPlayer.initWarHp();
        List<Robot> atklist = Player.Instance.robotPlayer.atklist;

        UITool.OpenUI(warTishi);
        warTishi.SendMessage("startDH");
        
	}

}
