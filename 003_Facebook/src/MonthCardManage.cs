/*
 * Switches the month-card area between the purchase panel and the reward panel using
 * PromotionManage.getMonthCount. A value of -1 shows the purchase panel and any other value the
 * reward panel, each given the card held in payingGoods. MonthClick either hands the purchase to
 * MillShop and waits for BuyMonthGoodBack, or, when GameSetting.BuyRMBState is false, sends the
 * buy message and moves straight to the claimable state. init must run first, because payingGoods
 * is only set there.
 */
using UnityEngine;

public class MonthCardManage : MonoBehaviour {
	
	public GameObject monthCard;
	public GameObject monthCardReward;
	
	private MonthCardData payingGoods;
	
	private GameObject BuyManageObj;
	private GameObject temp;
	public GameObject UI;

    public GameObject MillShop;
	
	void Start () 
	{
	}
	
	public void init () 
	{
		payingGoods = Player.Instance.promotionManage.monthCardData;
		if(Player.Instance.promotionManage.getMonthCount == -1)
		{
			UITool.OpenUI(monthCard);
			UITool.CloseUI(monthCardReward);
			monthCard.SendMessage("init", payingGoods);
		}
		else{
			UITool.OpenUI(monthCardReward);
			UITool.CloseUI(monthCard);			
			monthCardReward.SendMessage("init", payingGoods);
		}
	}
	
	public void MonthClick()
	{
        // In this path BuyManage keeps a reference to this object and addRmbValue is recorded now;
        // the reward state is set later in BuyMonthGoodBack.
        if (GameSetting.BuyRMBState)
        {
            MillShop.SendMessage("BuyMonthCardClick", payingGoods);
            BuyManage.monthCardInstance = this;
            Player.Instance.giftGame.addRmbValue = payingGoods.price;
        }
        else
        {
            // The other path sends the card ID with "USD" and fills BuyManage's goodTemp from the
            // card. It also sets nextTimeSec to now, so the reward panel's countdown is already
            // over.
            ShopMessage.INSTANCE.SendBuyRmb(payingGoods.ID, "USD");
            UITool.OpenUI(monthCardReward);
            UITool.CloseUI(monthCard);
            BuyManage.instance.goodTemp = new GoodTemp();
            BuyManage.instance.goodTemp.ID = payingGoods.ID;
            BuyManage.instance.goodTemp.name = payingGoods.name;
            BuyManage.instance.goodTemp.price = payingGoods.price;
            BuyManage.instance.goodTemp.text = payingGoods.text;
            Player.Instance.promotionManage.nextTimeSec = Time.realtimeSinceStartup;
            Player.Instance.promotionManage.getMonthCount = 0;
            monthCardReward.SendMessage("init", payingGoods);

            Player.Instance.giftGame.addRmbValue = payingGoods.price;
            Player.Instance.giftGame.addRmbNum();
        }
	}
	
	public void GetMonthCardReward()
	{

		// Only getMonthCount 0 can claim; in states 1 and -1 the click does nothing.
		if(Player.Instance.promotionManage.getMonthCount == 0)
		{
			Player.Instance.addRmb(payingGoods.goldEveryDay, "MONTH_CARD");
			Player.Instance.promotionManage.leftDays--;
			
			// On the last day the card returns to unpurchased and leftDays is refilled from
			// dayNum. For example, with 1 day left the claim pays once, leftDays reaches 0, and
			// init shows the purchase panel again.
			if(Player.Instance.promotionManage.leftDays <= 0)
			{
				Player.Instance.promotionManage.getMonthCount = -1;
				Player.Instance.promotionManage.leftDays = Player.Instance.promotionManage.monthCardData.dayNum;
				init();
			}
			else
			{
				// Otherwise the next claim opens 86400 seconds from now on the realtime clock, and
				// isReturnTime false makes the reward panel show the no-time text instead of a
				// countdown.
				Player.Instance.promotionManage.nextTimeSec = 60*60*24 + Time.realtimeSinceStartup;
				Player.Instance.promotionManage.getMonthCount = 1;
                Player.Instance.promotionManage.isReturnTime = false;
				monthCardReward.SendMessage("init", payingGoods);
			}
			
			// The server receives the balance after the daily gold has been added.
			ShopMessage.INSTANCE.GetMonthCard(Player.Instance.rmb);
		}
	}


    /// <summary>
    /// Runs after a completed purchase: it makes the same switch as the direct MonthClick path and
    /// counts the payment through addRmbNum.
    /// </summary>
    public void BuyMonthGoodBack()
    {
        UITool.OpenUI(monthCardReward);
        UITool.CloseUI(monthCard);
        Player.Instance.promotionManage.nextTimeSec = Time.realtimeSinceStartup;
        Player.Instance.promotionManage.getMonthCount = 0;
        monthCardReward.SendMessage("init", payingGoods);
        Player.Instance.giftGame.addRmbNum();
    }
}
