/*
 * Turns shop and payment actions into server requests. Each method builds one request object,
 * copies its arguments into it and hands it to BeelzebubRpcClient.INSTANCE.SendAsync. The shared
 * INSTANCE needs no setup. SendOrderSubmit reads a cached order from PlayerPrefs, splits it on
 * OrderSeparator and resends it through the matching pay method.
 */
using UnityEngine;

public class ShopMessage {
	public static readonly ShopMessage INSTANCE = new ShopMessage();
	/// <summary>
	/// Separates the channel, id and receipt in the cached order string. Regex.Split treats it as a
	/// pattern, and these letters have no special meaning in one.
	/// </summary>
	public const string OrderSeparator = "edcba";
	
	public void SendBuyRmb(string id, string receipt) {
		BuyRmbRequest msg = new BuyRmbRequest();
		msg.id = id;
		msg.receipt = receipt;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}
	
	public void SendReward(int type, int num) {
		RewardRequest msg = new RewardRequest();
		msg.type = type;
		msg.num = num;
		// isAd and isTeach are taken from static state at send time; isTeach is 1 while the reward
		// tutorial talk has not ended.
		msg.isAd = RewardPartsAD.isAdRewad;
		if (!TeacherData.isRewardTalkEnd()) {
			msg.isTeach = 1;
		} else {
			msg.isTeach = 0;
		}
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
		// The event name joins type and num; e.g. type 2 and num 10 give Click:Btn:Produce:2_10.
		TalkingDataManager.OnEvent("Click:Btn:Produce:" + type + "_" + num);
	}
	
	public void SendFreeReward() {
		FreeRewardRequest msg = new FreeRewardRequest();
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
		TalkingDataManager.OnEvent("Click:Btn:ProduceFree");
	}
	
	public void SendPayWinstore(string id, string receipt) {
		PayWinstoreRequest msg = new PayWinstoreRequest();
		msg.id = id;
		msg.receipt = receipt;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}
	
	public void SendPayPaypal(string id, string transactionId) {
		PayPaypalRequest msg = new PayPaypalRequest();
		msg.id = id;
		msg.transactionId = transactionId;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}
	
	public void SendPayIOS(string id, string receipt) {
		PayIOSRequest msg = new PayIOSRequest();
		msg.id = id;
		msg.receipt = receipt;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}
	
	public void SendPayAndroid(string id, string receipt) {
		PayGooglePlayRequest msg = new PayGooglePlayRequest();
		msg.id = id;
		msg.receipt = receipt;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}
	
	/* 
	 * 充值多次后,如果发送验证时因为网络等问题导致断开,将会出现丢失.
	 * 目前修改方式比较粗暴:
	 * 下次加载支付平台(paypal, winstore, etc)时,检查缓存保存有没有没有确认成功的数据,有,立即、优先验证该订单.
	 */
	public void SendOrderSubmit() {
		string orderdata = PlayerPrefs.GetString("orderdata");
		// The expected layout is channel, id and receipt. E.g. PaypaledcbaP1edcbaT9 splits into
		// Paypal, P1 and T9, and then calls SendPayPaypal(P1, T9). A known channel needs at least
		// three parts.
		string[] orderArr = System.Text.RegularExpressions.Regex.Split (orderdata, OrderSeparator);
		// The "Winstore", "Paypal" and "GooglePlay" channels (the ones BuyManage stores) are resent;
		// any other stored value sends nothing.
		if (orderArr[0] == "Winstore") {
			SendPayWinstore(orderArr[1], orderArr[2]);
		} else if (orderArr[0] == "Paypal") {
			SendPayPaypal(orderArr[1], orderArr[2]);
		} else if (orderArr[0] == "GooglePlay") {
			SendPayAndroid(orderArr[1], orderArr[2]);
		}
		
	}
	
	public void SendPayOrder(byte channel, string id) {
		PayOrderRequest msg = new PayOrderRequest();
		msg.id = id;
		msg.channel = channel;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}
	
	public void SendSecretGoodsList(short isRefresh) {
		SecretGoodsListRequest msg = new SecretGoodsListRequest();
		msg.refresh = isRefresh;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}
	
	public void BuySecretGood(long id, int goldCount) {
		BuySecretGoodRequest msg = new BuySecretGoodRequest();
		msg.id = id;
		msg.count = goldCount;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}
	
	public void GetMonthCard(int count) {
		GetMonthCardRequest msg = new GetMonthCardRequest();
		msg.count = count;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}
	
	public void SendAlipay(string id) {
		AlipayRequest msg = new AlipayRequest();
		msg.id = id;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}
	
	public void AlipayCheck(string orderId) {
		AlipayCheckRequest msg = new AlipayCheckRequest();
		msg.orderId = orderId;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}
	
	public void SendUnionpay(string id) {
		UnionRequest msg = new UnionRequest();
		msg.id = id;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}
	
	public void UnionpayCheck(string orderId) {
		UnionCheckRequest msg = new UnionCheckRequest();
		msg.orderId = orderId;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}

	//Xsolla
	public void SendXsollaPay(string id){
		XsollaRequest msg = new XsollaRequest();
		msg.id = id;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}

	/// <summary>
	/// Like AlipayCheck and UnionpayCheck, this sends an orderId, while its paired Send method
	/// sends an id.
	/// </summary>
	public void XsollaCheck(string orderId){
		XsollaCheckRequest msg = new XsollaCheckRequest();
		msg.orderId = orderId;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}
}
