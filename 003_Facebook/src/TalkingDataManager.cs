/*
 * Wraps the TalkingData game analytics calls behind static methods that report sessions, account
 * details, currency use, purchases, missions and custom events. Init must run first because it
 * sets the shared inited flag, and every other method returns without effect while that flag is
 * false. SetAccount stores the shared account object that the level, server and name setters need,
 * and until then those setters do nothing. Each call catches and discards any exception, so
 * analytics failures never reach the caller.
 */
using System.Collections.Generic;

 public class TalkingDataManager
{
	static TDGAAccount account;
	public TalkingDataManager(){}

	public static bool inited=false;

	public static void Init()
	{
		try
		{
			// The flag is set before starting so that, if starting throws, Quit's guard still lets
			// it end the session; the flag is then cleared.
			inited=true;
			TalkingDataGA.OnStart("YOUR_TALKINGDATA_APP_ID", GameSetting.CHANNEL);
		}
		catch (System.Exception e)
		{
			Quit();
			inited=false;
		}
	}

	public static void Quit()
	{
		if(!inited)return;
		try
		{
			TalkingDataGA.OnEnd();
		}
		catch (System.Exception e)
		{

		}
	}

	public static void SetAccount(string uuid)
	{
		if(!inited)return;
		try
		{
			// The account is stored first because SetAccountGameServer only acts on a non-null
			// account.
			account = TDGAAccount.SetAccount(uuid);
			SetAccountGameServer();
			account.SetAccountType(AccountType.REGISTERED);
		}
		catch (System.Exception e)
		{
		}
	}
	
	public static void SetAccountLevel(int level)
	{
		if(!inited)return;
		try
		{
			if (account != null)
			{
				account.SetLevel(level++);
			}
		}
		catch (System.Exception e)
		{
		}
	}
	
	public static void SetAccountGameServer()
	{
		if(!inited)return;
		try
		{
			if (account != null)
			{
				account.SetGameServer(GameSetting.serverMode);
			}
		}
		catch (System.Exception e)
		{
		}
	}
	
	public static void SetAccountName(string accountName)
	{
		if(!inited)return;
		try
		{
			if (account != null)
			{
				account.SetAccountName(accountName);
			}
		}
		catch (System.Exception e)
		{
		}
	}
	
	public static void OnUseDiamond(string item, int diamond)
	{
		if(!inited)return;
		try
		{
			TDGAItem.OnPurchase(item, 1, diamond);
		}
		catch (System.Exception e)
		{
		}
	}

	public static void OnRewardDiamond(string item, int diamond)
	{
		if(!inited)return;
		try
		{
			TDGAVirtualCurrency.OnReward(diamond, item);
		}
		catch (System.Exception e)
		{
		}
	}
	
	public static void OnPurchaseDiamondRequest(string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType)
	{
		if(!inited)return;
		try
		{
			string orderID = System.DateTime.Now.Millisecond.ToString();
			// The amount is divided by 100, so 499 is reported as 4.99; the request and its
			// success are sent together under one order ID.
			TDGAVirtualCurrency.OnChargeRequest(orderID, iapId, currencyAmount/100d, currencyType, virtualCurrencyAmount, paymentType);	
			TDGAVirtualCurrency.OnChargeSuccess(orderID);
		}
		catch (System.Exception e)
		{
		}
	}
	
	public static void OnPurchaseDiamond(string goodsId)
	{
		if(!inited)return;
		try
		{
			TDGAVirtualCurrency.OnChargeSuccess(goodsId);
		}
		catch (System.Exception e)
		{
		}
	}
	
	public static void OnPveIn(string missionId)
	{
		if(!inited)return;
		try
		{
			TDGAMission.OnBegin(missionId);
		}
		catch (System.Exception e)
		{
		}
	}

	public static void OnPveWin(string missionId)
	{
		if(!inited)return;
		try
		{
			TDGAMission.OnCompleted(missionId);
		}
		catch (System.Exception e)
		{
		}
	}

	public static void OnPveLose(string missionId)
	{
		if(!inited)return;
		try
		{
			TDGAMission.OnFailed(missionId,"lose");
		}
		catch (System.Exception e)
		{
		}
	}
	
	public static void OnEvent(string eventId)
	{
		if(!inited)return;
		try
		{
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			TalkingDataGA.OnEvent(eventId, parameters);
		}
		catch (System.Exception e)
		{
		}
	}

	public static void OnEventMap(string eventId,params string[] p)
	{
		if(!inited)return;
		try
		{
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			// Arguments are read as key, value pairs, so ("a","1","b","2") gives {a:1, b:2}; an
			// odd count or a repeated key throws, and then the event is not sent.
			for(int i=0;i<p.Length;i+=2)
			{
				parameters.Add(p[i],p[i+1]);
			}
			TalkingDataGA.OnEvent(eventId, parameters);
		}
		catch (System.Exception e)
		{
		}
	}
}
