// Stands in for the TalkingData Game Analytics SDK (TalkingDataGA, TDGAAccount, TDGAVirtualCurrency, TDGAMission,
// TDGAItem). Nothing is sent anywhere: each call writes one line to the log.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public enum AccountType { REGISTERED }

public static class TalkingDataGA
{
	public static void OnStart(string appId, string channel) { Debug.Log("TalkingData OnStart appId=" + appId + " channel=" + channel); }
	public static void OnEnd() { Debug.Log("TalkingData OnEnd"); }

	public static void OnEvent(string eventId, Dictionary<string, object> parameters)
	{
		Debug.Log("TalkingData OnEvent " + eventId + " {" + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)) + "}");
	}
}

public class TDGAAccount
{
	readonly string accountId;

	TDGAAccount(string accountId) { this.accountId = accountId; }

	public static TDGAAccount SetAccount(string accountId)
	{
		Debug.Log("TalkingData SetAccount " + accountId);
		return new TDGAAccount(accountId);
	}

	public void SetAccountType(AccountType type) { Debug.Log("TalkingData account " + accountId + " type=" + type); }
	public void SetAccountName(string name) { Debug.Log("TalkingData account " + accountId + " name=" + name); }
	public void SetLevel(int level) { Debug.Log("TalkingData account " + accountId + " level=" + level); }
	public void SetGameServer(string server) { Debug.Log("TalkingData account " + accountId + " server=" + server); }
}

public static class TDGAVirtualCurrency
{
	public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType)
	{
		Debug.Log("TalkingData OnChargeRequest order=" + orderId + " iap=" + iapId + " amount=" + currencyAmount + " " + currencyType + " virtual=" + virtualCurrencyAmount + " payment=" + paymentType);
	}

	public static void OnChargeSuccess(string orderId) { Debug.Log("TalkingData OnChargeSuccess order=" + orderId); }
	public static void OnReward(double virtualCurrencyAmount, string reason) { Debug.Log("TalkingData OnReward " + virtualCurrencyAmount + " reason=" + reason); }
}

public static class TDGAMission
{
	public static void OnBegin(string missionId) { Debug.Log("TalkingData mission OnBegin " + missionId); }
	public static void OnCompleted(string missionId) { Debug.Log("TalkingData mission OnCompleted " + missionId); }
	public static void OnFailed(string missionId, string cause) { Debug.Log("TalkingData mission OnFailed " + missionId + " cause=" + cause); }
}

public static class TDGAItem
{
	public static void OnPurchase(string item, int number, double price) { Debug.Log("TalkingData item OnPurchase " + item + " x" + number + " price=" + price); }
}
