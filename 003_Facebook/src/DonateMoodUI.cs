/*
 * Amount panel shared by the mood and exp tabs of Donate, with the mode chosen by init's name. In
 * "mood" mode it counts "samename" mood items one at a time, at five contribution points each. Any
 * other name counts player exp in steps of 800, at one point per 800, and also caps by the union's
 * remaining daily exp. giveClick stores the amount in Donate.usenum and calls
 * Donate.sendMoneyOrMood. On success, Donate.Update sends moodGiveOk or expGiveOk, which apply
 * Donate.usenum to the local totals and reset the panel.
 */
using UnityEngine;

public class DonateMoodUI : MonoBehaviour
{
    public GameObject logic;
    public UILabel myMoneyLabel;
    public UILabel giveMoneyLabel;
    public UILabel mTishi;
    public UISprite moneySprite;
    public UILabel title;
    public GameObject leftBj;
    public UILabel label2;

    private int moneyNum;
    private int maxNum;
    private string typeName;
    private int xi;
    /// <summary>
    /// Step size for every change: 1 in mood mode, 800 in exp mode, set by init.
    /// </summary>
    private int mx = 1;

    void Start()
    {
    }

    /// <summary>
    ///  初始化
    /// </summary>
    public void init(string name)
    {
        typeName = name;
        // Mood mode takes its maximum from the "samename" count and hides leftBj. Exp mode takes
        // the player's exp and shows the remaining daily exp.
        if (typeName.Equals("mood"))
        {
            maxNum = Player.Instance.moodGame.getMoodNum("samename");
            moneySprite.spriteName = "samename1";
            title.text = Localization.instance.Get("union44");
            mx = 1;
            UITool.CloseUI(leftBj);
        }
        else
        {
            maxNum = Player.Instance.exp;
            moneySprite.spriteName = "expcube";
            title.text = Localization.instance.Get("union45");
            mx = 800;
            UITool.OpenUI(leftBj);
            label2.text = Localization.instance.Get("donateExp2") + (Player.Instance.myunion.maxDayExp - Player.Instance.myunion.dayExp);
        }
        myMoneyLabel.text = maxNum.ToString();
        giveMoneyLabel.text = "0";
        mTishi.text = Localization.instance.Get("union39") + "0";
        moneyNum = 0;
    }

    /// <summary>
    /// 增加捐赠数量
    /// </summary>
    public void addHireMoney()
    {
        myAddHireMoney(1 * mx);
    }

    /// <summary>
    /// 减少捐赠数量
    /// </summary>
    public void reduceHireMoney()
    {
        myAddHireMoney(-1 * mx);
    }

    /// <summary>
    /// 增加减少捐赠
    /// </summary>
    /// <param name="num"></param>
    private void myAddHireMoney(int num)
    {
        // Clamps to the range 0 to maxNum, then in exp mode to the remaining daily exp. Example:
        // with 5,000 exp and 2,000 left today, adding 800 three times reaches 2,400, which is cut
        // to 2,000, and the label shows 2,000 / 800 = 2. In mood mode, 3 items show 15.
        moneyNum += num;
        if (moneyNum >= maxNum)
        {
            moneyNum = maxNum;
        }
        else if (moneyNum < 0)
        {
            moneyNum = 0;
        }
        if (!typeName.Equals("mood")  &&  moneyNum > Player.Instance.myunion.maxDayExp - Player.Instance.myunion.dayExp)
        {
            moneyNum = Player.Instance.myunion.maxDayExp - Player.Instance.myunion.dayExp;
        }
        giveMoneyLabel.text = moneyNum.ToString();
        if (typeName.Equals("mood"))
        {
            mTishi.text = Localization.instance.Get("union39") + (moneyNum * 5);
        }
        else
        {
            mTishi.text = Localization.instance.Get("union39") + (moneyNum / mx);
        }

    }

    /// <summary>
    /// 长按添加
    /// </summary>
    public void pressAdd(int time)
    {
        // time is an int, so a single step is taken only when time is zero or less. Otherwise xi
        // is 1+3*time: time 2 gives 7 steps, which is 7 items or 5,600 exp.
        if (time < 0.3f)
        {
            xi = 1;
        }
        else
        {
            xi = 1 + time * 3;
        }

        myAddHireMoney(xi * mx);
    }

    /// <summary>
    /// 长按减少
    /// </summary>
    public void pressReduce(int time)
    {
        if (time < 0.3f)
        {
            xi = 1;
        }
        else
        {
            xi = 1 + time * 3;
        }

        myAddHireMoney(-xi * mx);
    }

    /// <summary>
    /// 赠送
    /// </summary>
    public void giveClick()
    {
        // 数量不足  提示
        if (typeName.Equals("mood"))
        {
            // At least one item is needed; otherwise a tip is shown if the tips logic exists.
            if (moneyNum < 1)
            {
                if (TipsLogic.getTipsLogic() != null)
                {
                    TipsLogic.getTipsLogic().addTips1(Localization.instance.Get("uniondonatemoodtip"));
                }
                return;
            }
            // usenum is what sendMoneyOrMood puts into GiveDate.partsnum, and what the success
            // handlers later apply.
            Donate.usenum = moneyNum;
            logic.GetComponent<Donate>().sendMoneyOrMood("samename", moneyNum);
        }
        else
        {
            // Exp needs at least one full step of 800; the tip text has "<a>" replaced with that
            // step.
            if (moneyNum < mx)
            {
                if (TipsLogic.getTipsLogic() != null)
                {
                    TipsLogic.getTipsLogic().addTips1(Localization.instance.Get("union43").Replace("<a>", mx.ToString()));
                }
                return;
            }
            Donate.usenum = moneyNum;
            logic.GetComponent<Donate>().sendMoneyOrMood(string.Empty, moneyNum);
        }
    }

    /// <summary>
    /// 赠与，成功后
    /// </summary>
    public void moodGiveOk()
    {
        System.Collections.Generic.Dictionary<string, int> dic = Player.Instance.moodGame.getMoodMap();
        // The indexer read-modify-write throws KeyNotFoundException if "samename" is not in the
        // map. maxNum is re-read afterwards so the shown total matches.
        dic["samename"] -= Donate.usenum; 
        Player.Instance.myunion.addMyRecord(5 * Donate.usenum);
        TipsLogic tipsLogic = TipsLogic.getTipsLogic();
        maxNum = Player.Instance.moodGame.getMoodNum("samename");
        myMoneyLabel.text = maxNum.ToString();
        moneyNum = 0;
        giveMoneyLabel.text = "0";
        mTishi.text = Localization.instance.Get("union39") + "0";
        if (tipsLogic != null)
        {
            tipsLogic.addTips1(Localization.instance.Get("union31") + 5 * Donate.usenum);
        }
    }
    /// <summary>
    /// 赠与，成功后
    /// </summary>
    public void expGiveOk()
    {
        // Removes the given exp from the player, adds it to today's union total and credits
        // usenum/800 contribution; for example, 2,000 exp credits 2.
        Player.Instance.exp -= Donate.usenum;
        Player.Instance.myunion.dayExp += Donate.usenum;
        Player.Instance.myunion.addMyRecord(Donate.usenum / mx);
        TipsLogic tipsLogic = TipsLogic.getTipsLogic();
        maxNum = Player.Instance.exp;
        myMoneyLabel.text = maxNum.ToString();
        moneyNum = 0;
        giveMoneyLabel.text = "0";
        mTishi.text = Localization.instance.Get("union39") + "0";
        label2.text = Localization.instance.Get("donateExp2") + (Player.Instance.myunion.maxDayExp - Player.Instance.myunion.dayExp);
        if (tipsLogic != null)
        {
            tipsLogic.addTips1(Localization.instance.Get("union31") + Donate.usenum / mx);
        }
    }
}
