/*
 * Coin donation panel shown by Donate.clickMoney. It keeps a pending amount in moneyNum and clamps
 * every change against a fixed ceiling, the union's remaining daily allowance and the player's
 * coins. It shows the contribution that amount earns, at one point per 500 coins. giveClick passes
 * the amount to Donate.sendMoneyOrMood, and Donate.Update later calls giveOk by SendMessage to
 * move the coins and update the record locally.
 */
using UnityEngine;

public class DonateAddMoney : MonoBehaviour
{
    public GameObject logic;
    public UILabel myMoneyLabel;
    public UILabel giveMoneyLabel;
    public UILabel mTishi;
    public UILabel label2;

    private long moneyNum;
    private int xi;

	void Start ()
	{
	}

    /// <summary>
    ///  初始化
    /// </summary>
    public void init()
    {
        myMoneyLabel.text = Player.Instance.money.ToString();
        giveMoneyLabel.text = "0";
        mTishi.text = Localization.instance.Get("union39") + "0";
        moneyNum = 0;
        label2.text = Localization.instance.Get("donateM2") + (Player.Instance.myunion.maxDayMoney - Player.Instance.myunion.dayMoney);
    }

    /// <summary>
    /// 增加捐赠星币
    /// </summary>
    public void addHireMoney()
    {
        myAddHireMoney(1000);
    }

    /// <summary>
    /// 减少捐赠星币
    /// </summary>
    public void reduceHireMoney()
    {
        myAddHireMoney(-1000);
    }

    /// <summary>
    /// 增加减少捐赠
    /// </summary>
    /// <param name="num"></param>
    private void myAddHireMoney(int num)
    {
        // Clamps are applied in this order: the 100,000,000 ceiling, the remaining daily
        // allowance, the player's coins, and otherwise a floor of zero. Example: with 3,000
        // pending, 3,500 left today and 10,000 owned, adding 1,000 gives 4,000, which is cut to
        // 3,500. The label then shows 3,500 / 500 = 7.
        moneyNum += num;
        if (moneyNum >= 100000000)
        {
            moneyNum = 100000000;
        }
        // 每日捐赠是否超过最大数量，小于捐赠的最大数量，防止转换成经验后超值的问题
        if (moneyNum >= Player.Instance.myunion.maxDayMoney - Player.Instance.myunion.dayMoney)
        {
            moneyNum = (Player.Instance.myunion.maxDayMoney - Player.Instance.myunion.dayMoney);
        }
        if (moneyNum > Player.Instance.money)
        {
            moneyNum = Player.Instance.money;
        }
        else if (moneyNum < 0)
        {
            moneyNum = 0;
        }
        giveMoneyLabel.text = moneyNum.ToString();
        mTishi.text = Localization.instance.Get("union39") + (moneyNum / 500);//额外
    }

    /// <summary>
    /// 长按添加
    /// </summary>
    public void pressAdd(int time)
    {
        // time is an int, so the single-step branch is taken only when time is zero or less.
        if (time < 0.3f)
        {
            xi = 1;
        }
        else if (TeacherData.screen.Equals("Donate"))
        {
			//场景捐献
            xi = time * (time / 2 + 4);//快一点
            // On the donation screen the step grows with integer math: time 2 gives 2*(1+4)=10,
            // and time 7 gives 7*(3+4)=49. Any result of 50 or more jumps to 100, which is 100,000
            // coins per call.
            if (xi >= 50)
            {
                xi = 100;
            }
        }
        else
        {
			//联盟捐献
            xi = (int)((time + 0.2f) / 0.5f) * 10;
        }
        // Each unit of xi is worth 1,000 coins.
        myAddHireMoney(xi * 1000);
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
        else if (TeacherData.screen.Equals("Donate"))
        {
            xi = time * (time / 2 + 4);//快一点
            if (xi >= 50)
            {
                // When reducing, large steps are capped at 50 instead of 100.
                xi = 50;
            }
        }
        else
        {
            // On other screens, xi is floor((time+0.2)/0.5) times 10; for example, time 1 gives 2
            // times 10 = 20, which is 20,000 coins.
            xi = (int)((time + 0.2f) / 0.5f) * 10;
        }

        myAddHireMoney(-xi * 1000);
    }

    /// <summary>
    /// 赠送
    /// </summary>
    public void giveClick()
    {
        // 数量不足  提示
        if (moneyNum < 1000)
        {
            // The minimum give is one step of 1,000 coins; below that, tip 41 is shown and nothing
            // is sent.
            UITool.addTishiUnion(41);
            return;
        }
        logic.GetComponent<Donate>().sendMoneyOrMood(string.Empty, moneyNum);
    }

    /// <summary>
    /// 取消
    /// </summary>
    public void cancel()
    {
    }

    /// <summary>
    /// 赠与，成功后
    /// </summary>
    public void giveOk()
    {
        // Applies the amount held in moneyNum. It is added to today's total, taken from the player
        // and added to the union's funds. The record grows by amount/500 with integer division, so
        // 1,499 coins earn 2.
        int exp = (int)moneyNum;
        Player.Instance.myunion.dayMoney += exp;
        label2.text = Localization.instance.Get("donateM2") + (Player.Instance.myunion.maxDayMoney - Player.Instance.myunion.dayMoney);
        moneyNum = 0;
        Player.Instance.addMoney(-exp);
        Player.Instance.myunion.myUnion.addMoney(exp);
        Player.Instance.myunion.addMyRecord(exp / 500);
        myMoneyLabel.text = Player.Instance.money.ToString();
        giveMoneyLabel.text = "0";
        mTishi.text = Localization.instance.Get("union39") + "0";
        TipsLogic tipsLogic = TipsLogic.getTipsLogic();
        if (tipsLogic != null)
        {
            tipsLogic.addTips1(Localization.instance.Get("union31") + exp / 500);
        }
    }

    public void addTishi()
    {
        // Warns once the pending amount plus what was donated today reaches the daily maximum.
        if (moneyNum + Player.Instance.myunion.dayMoney >= Player.Instance.myunion.maxDayMoney)
        {
            TipsLogic.getTipsLogic().addTips(Localization.instance.Get("donateM3"));
        }
    }
}
