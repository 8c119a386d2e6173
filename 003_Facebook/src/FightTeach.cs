/*
 * Runs the scripted tutorial fight as a step machine. teachScript lists step names in order, and
 * each NextStep call moves one step forward. It also records that step's start time in
 * FightTimeManager and applies the step's effects: opening TeachUI prompts, toggling the no* flags
 * that other fight code reads, setting Player.Instance.teacherWarState, or changing or resuming
 * robot animation. InitFightTeach has to run before the first NextStep, because it is what fetches
 * teachUI from FightSceneManager.instance.ui.
 */
using UnityEngine;
using System.Collections.Generic;

public class FightTeach
{
    public static FightTeach instance;
    /// <summary>
    /// Holds 32 entries with indexes 0 through 31. "boss2Attack" appears twice and "heiping" three
    /// times, so their cases run again each time. Names with no case, such as "waitstand", "nuqi"
    /// and "end", only update type and the step start time.
    /// </summary>
    string[] teachScript = new string[]{"clickPoint1" ,"waitmovepoint1" ,"clickPoint2","waitmovepoint2" , "click", "goattack" , "waitstand"
                                    , "xuli", "blackOutTime", "fangunbaifang" , "blackInTime", "boss2Attack", "fangun", "dofangun", "clickAgain","goAttack1","boss2Attack",
                                    "break", "dobreak","duihua1","heiping","bossChuchang","boss30","duihua2","heiping","dazhaobaifang","nuqi",
                                    "heiping","dosuper","supering","fliping","end"};

    /// <summary>
    /// -1 means the tutorial has not started, and IsState returns false while it is negative.
    /// </summary>
    public int step = -1;
    public string type = "null";

    //teach config
    public bool noSuper;
    public bool noInput;
    public bool noAi;
    public bool noDamage;
    public bool noNpcDamage;
    /// <summary>
    /// Nothing in this class sets this flag.
    /// </summary>
    public bool breakTeached;

    TeachUI teachUI;

    /// <summary>
    /// The new instance starts with step at -1, type "null" and every flag false.
    /// </summary>
    public static void ReloadFightTeach()
    {
        instance = new FightTeach();
    }

    static Dictionary<string, int> hm;
    public void NextStep()
    {
        // The increment happens before the lookup, so the first call selects "clickPoint1". A call
        // after "end" reads past the array and throws IndexOutOfRangeException.
        ++step;
        type = teachScript[step];
        // The key is "teachStepStartTime" plus this object's hash code. With isFight false, the
        // time is taken from Time.time, so GetTimePass must be given this same object to read it
        // back.
        FightTimeManager.instance.SetStartTime("teachStepStartTime", false, this);

        Debug.LogError("next step ->" + type);

        switch (type)
        {
            case "clickPoint1":
                // The opening step turns off damage, the super skill, input and AI all at once.
                noDamage = noSuper = noInput = noAi = true;
                teachUI.openClickUI(2);
                break;
            case "waitmovepoint1":
                teachUI.openClickUI(-1);
                teachUI.SetCenterLabel(null);
                break;

            case "clickPoint2":
                teachUI.openClickUI(3);
                break;
            case "waitmovepoint2":
                teachUI.openClickUI(-1);
                teachUI.SetCenterLabel(null);
                break;

            case "click":
                teachUI.openClickUI(0);
                break;
            case "goattack":
                teachUI.openClickUI(1);
                break;
            case "xuli":
                noAi = noInput = false;
                // teacherWarState rises through 10, 20, 30, 40 and 50 at xuli, fangun, duihua1,
                // duihua2 and dosuper.
                Player.Instance.teacherWarState = 10;
                teachUI.xuliTeacherStart();
                break;
            case "blackOutTime":
                FightSceneManager.instance.ui.BlackOut();
                teachUI.xuliTeacherEnd();
                break;
            case "fangunbaifang":
                noAi = noInput = true;
                break;
            case "blackInTime":
                FightSceneManager.instance.ui.BlackIn();
                break;
            case "boss2Attack":
                // Switches the boss to the "PVE_1" state; "dofangun" later resumes its animation.
                FightSceneManager.instance.fightCourse.enemy.currentFightRobot.ChangeState("PVE_1");
                break;
            case "fangun":
                Player.Instance.teacherWarState = 20;
                teachUI.fangunTeacherStart();
                break;
            case "dofangun":
                FightSceneManager.instance.fightCourse.enemy.currentFightRobot.ResumeCurrentAnimation();
                teachUI.fangunTeacherEnd();
                break;
            case "clickAgain":
                teachUI.openClickUI(4);
                break;

            case "goAttack1":
                teachUI.openClickUI(-1);
                teachUI.SetCenterLabel(null);
                break;
            case "break":
                teachUI.breakTeacherStart();
                break;
            case "dobreak":
                teachUI.breakTeacherEnd();
                FightSceneManager.instance.fightCourse.player.currentFightRobot.ResumeCurrentAnimation();
                FightSceneManager.instance.fightCourse.enemy.currentFightRobot.ResumeCurrentAnimation();
                noAi = noInput = false;
                break;
            case "duihua1":
                noInput = true;
                noAi = true;
                Player.Instance.teacherWarState = 30;
                break;
            case "boss30":
                noInput = noAi = false;
                break;
            case "duihua2":
                noNpcDamage = true;
                noInput = noAi = true;
                Player.Instance.teacherWarState = 40;
                break;
            case "heiping":
                noInput = true;
                break;

            case "dazhaobaifang":
                noSuper = noNpcDamage = false;
                break;
            case "fliping":
               
                break;
            case "dosuper":
                Player.Instance.teacherWarState = 50;
                break;
            default:
                break;
        }

        Debug.LogWarning("!!! next step " + type);
    }

    public bool IsState(string state) { 
        if (step < 0 ) return false;

        return this.type == state;
    }

    /// <summary>
    /// Resets type and four flags but leaves step, noNpcDamage and breakTeached untouched; after
    /// ReloadFightTeach those are already -1 and false.
    /// </summary>
    public void InitFightTeach()
    {
        this.type = "null";
        this.noSuper = false;
        this.noInput = false;
        this.noAi = false;
        this.noDamage = false;
        teachUI = FightSceneManager.instance.ui.teachUI;
    }

    /// <summary>
    /// True only during the two click-point steps.
    /// </summary>
    public bool IsClickAble {
        get {
            return this.IsState("clickPoint1") || this.IsState("clickPoint2");
        }
    }

    /// <summary>
    /// True during the "fangun" and "break" steps.
    /// </summary>
    public bool IsFangun {
        get {
            return this.IsState("fangun") || this.IsState("break");
        }
    }
}
