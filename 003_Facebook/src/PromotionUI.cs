/*
 * Runs the promotion screen, which holds the month card and a link to the mill. Start loads the
 * BuyManage prefab once and keeps it hidden as a child of UI. init shows the purchase or reward
 * panel from getMonthCount, as MonthCardManage does, localizes the double sprites and registers
 * the back key. Update refreshes the rmb label every frame, while the money label changes only in
 * init and BuyMonthGoodBack.
 */
using UnityEngine;

public class PromotionUI : MonoBehaviour {
	
	private GameObject myHome;
	
	public UILabel rmbLabel;
	public UILabel moneyLabel;
	
	private MonthCardData payingGoods;
	private string payingChannel;
	
	public GameObject monthCard;
	public GameObject monthCardReward;
	
	public UISprite doubleTitle;
	public UISprite doubleView;
	
	private GameObject BuyManageObj;
	private GameObject temp;
	public GameObject UI;
	
	// Use this for initialization
	void Start () 
	{
		// The prefab reference is dropped after instantiating, so only the child BuyManageObj is
		// kept.
		temp = Resources.Load("UI/prefab/home/BuyManage", typeof(GameObject)) as GameObject;
		BuyManageObj = NGUITools.AddChild(UI,temp);
		UITool.CloseUI(BuyManageObj);
		temp = null;
		myHome = GameObject.Find("homeMain2D");
	}
	
	// Update is called once per frame
	void Update () {
		rmbLabel.text = Player.Instance.rmb.ToString();
	}
	
	public void init()
	{
		moneyLabel.text = Player.Instance.money.ToString();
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
		
		initBj();
		
		CloseManager.BackEvent back = new CloseManager.BackEvent(cancelClickBackKey);
		CloseManager.PushEvent(back);
	}
	
	public void MonthClick()
	{
		if(GameSetting.BuyRMBState)
		{
			// With real purchases on, the BuyManage child handles the card and holds a reference
			// to this object through promotionInstance.
			UITool.OpenUI(BuyManageObj);
			BuyManageObj.SendMessage("initMonthGoods",payingGoods);
			BuyManage.promotionInstance = this;
		}
		else{
			Player.Instance.addRmb(1000, null);
			BuyManage.promotionInstance = this;
			ShopMessage.INSTANCE.SendBuyRmb(payingGoods.ID,"USD");
			
			UITool.OpenUI(monthCardReward);
			UITool.CloseUI(monthCard);
			Player.Instance.promotionManage.nextTimeSec = Time.realtimeSinceStartup;
			Player.Instance.promotionManage.getMonthCount = 0;
			monthCardReward.SendMessage("init", payingGoods);
		}
        
		
	}
	
	public void DoubleClick()
	{
        if (myHome != null)
        {

            myHome.SendMessage("openMill");
        }
        UITool.CloseUI(gameObject);
	}
	
	public void close()
	{
		// close also runs CloseManager.DoTuchClose, while the back-key path calls only
		// cancelClickBackKey.
		CloseManager.DoTuchClose();
		cancelClickBackKey();
	}
	
	
	public void cancelClickBackKey()
	{
		if(myHome!= null)
		{
			
			myHome.SendMessage("openHome");
		}
		UITool.CloseUI(gameObject);
	}
	
	public void GetMonthCardReward()
	{

		// Follows the same claim rules as MonthCardManage.GetMonthCardReward: only state 0 pays
		// goldEveryDay, the last day returns to the purchase panel, and other days wait 86400
		// seconds.
		if(Player.Instance.promotionManage.getMonthCount == 0)
		{
			Player.Instance.addRmb(payingGoods.goldEveryDay, "MONTH_CARD");
			Player.Instance.promotionManage.leftDays--;
			
			if(Player.Instance.promotionManage.leftDays <= 0)
			{
				Player.Instance.promotionManage.getMonthCount = -1;
				Player.Instance.promotionManage.leftDays = Player.Instance.promotionManage.monthCardData.dayNum;
				init();
			}
			else
			{
				Player.Instance.promotionManage.nextTimeSec = 60*60*24 + Time.realtimeSinceStartup;
				Player.Instance.promotionManage.getMonthCount = 1;
                Player.Instance.promotionManage.isReturnTime = false;
				monthCardReward.SendMessage("init", payingGoods);
			}
			
			
			ShopMessage.INSTANCE.GetMonthCard(Player.Instance.rmb);
		}
	}
	
	private void  initBj(){
		// Called on every init, switching both sprites through UITool.setSpriteLanguage.
		UITool.setSpriteLanguage(doubleTitle, null, true);
		UITool.setSpriteLanguage(doubleView, null, true);
	}

    /// <summary>
    /// Runs after a completed purchase: it refreshes money, shows the reward panel, and makes the
    /// first reward claimable at once by setting nextTimeSec to now and getMonthCount to 0.
    /// </summary>
    public void BuyMonthGoodBack()
    {
        moneyLabel.text = Player.Instance.money.ToString();
        UITool.OpenUI(monthCardReward);
        UITool.CloseUI(monthCard);
        Player.Instance.promotionManage.nextTimeSec = Time.realtimeSinceStartup;
        Player.Instance.promotionManage.getMonthCount = 0;
        monthCardReward.SendMessage("init", payingGoods);
    }
}
