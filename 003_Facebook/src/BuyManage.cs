using System;
using BuyRMBClient;
using FacebookWP8Client.Objects;
using UnityEngine;

public class BuyManage : MonoBehaviour
{
    public GameObject Waiting;
    public GameObject chooseTipObj;
    public GameObject chooseTweenObj;
    public GameObject payMessage;
    public UILabel payMessageLabel;
    public GameObject chinaPayObj;
    public GameObject commonPayObj;
    public GameObject taptapPayObj;

    public UILabel waitinglabel;
    public GoodTemp goodTemp;
    private string payingChannel;

    private bool savingOrderData = false;
    private string orderData;
    private int goodIndex;
    private bool openMessage = false;
    private string message;
    public static PromotionUI promotionInstance;
    public static MonthCardManage monthCardInstance;
    public GameObject alipayCheckObj;
    public static string aliOrderId;
    public static string unionOrderId;
    public static string xsollaOrderId;
    public GameObject setHelpObj;

    public enum PayChannel
    {
        WP,
        PAYPAL,
        ALI,
        UNION,
        IOS,
        XSolla,
        GooglePlay,
    };

    private int count = 0;
    private string receiptStr;
    private string transactionIdStr;
    public static bool IsOrderBuy;

    public static BuyManage instance;

    private PayChannel type;

    // Use this for initialization
    private void Awake()
    {
        instance = this;
        CloseWaiting();
    }

    public static Mill millInstance = null;

    // Update is called once per frame
    void Update()
    {
        if (openMessage)
        {
            openMessage = false;
            OpenMessage();
        }

        if (savingOrderData)
        {
            savingOrderData = false;

            PlayerPrefs.SetString("orderdata", orderData);
        }

        if (NGUITools.GetActive(alipayCheckObj) && !TotalLogic.isWaitBuyOk)
        {
            instance.CloseWaitCheck();
        }
    }

    public void CloseWaitCheck()
    {
        CloseWaiting();
        UITool.CloseUI(alipayCheckObj);
    }

    public void init(GoodsData payingGoods)
    {
        goodTemp = new GoodTemp();
        goodTemp.ID = payingGoods.ID;
        goodTemp.name = payingGoods.name;
        goodTemp.price = payingGoods.price;
        goodTemp.text = payingGoods.text;
        goodIndex = 0;
        initShow();
    }

    public void initMonthGoods(MonthCardData payingMonthGood)
    {
        goodTemp = new GoodTemp();
        goodTemp.ID = payingMonthGood.ID;
        goodTemp.name = payingMonthGood.name;
        goodTemp.price = payingMonthGood.price;
        goodTemp.text = payingMonthGood.text;
        goodIndex = 1;
        initShow();
    }

    private void initShow()
    {
        OpenWaiting();
        Debug.Log("init show android");

        UITool.CloseUI(chooseTipObj);
        waitinglabel.gameObject.SetActive(true);
        AndroidTools.Pay(goodTemp.ID);
        payingChannel ="GooglePlay";
        IsOrderBuy = false;
        ShopMessage.INSTANCE.SendPayOrder(5, goodTemp.ID);
        count = 0;
        CancelInvoke("CheckStorepay");
    }

    private void initChooseTipObj()
    {
        if (Localization.instance.currentLanguage.Equals("Chinese"))
        {
            UITool.OpenUI(chinaPayObj);
            UITool.CloseUI(commonPayObj);
            chooseTweenObj.GetComponent<UISprite>().height = 500;
        }
        else
        {
            UITool.OpenUI(commonPayObj);
            UITool.CloseUI(chinaPayObj);
            chooseTweenObj.GetComponent<UISprite>().height = 400;
        }
    }

    public void OpenWaiting()
    {
        waitinglabel.gameObject.SetActive(false);
        UITool.OpenUI(Waiting);
    }

    public void OpenMessage()
    {
        UITool.OpenUI(payMessage);
        payMessageLabel.text = Localization.instance.Get(message);
    }

    public void CloseMessage()
    {
        UITool.CloseUI(payMessage);
        CloseWaiting();
    }

    public void CloseWaiting()
    {
        UITool.CloseUI(Waiting);
    }

    public void BuyGoodsFailed()
    {
        openMessage = true;
        message = "payFailed";
    }

    public void BuyGoodsFailedResend(PayChannel type)
    {
        this.type = type;
        if(type == PayChannel.WP){
            this.Invoke("CheckStorepay", 60);
        }
        else if(type == PayChannel.PAYPAL){
            this.Invoke("CheckStorepay", 5);
        }
        else if(type == PayChannel.IOS){
            this.Invoke("CheckStorepay", 5);
        }
        else if(type == PayChannel.GooglePlay){
            this.Invoke("CheckStorepay", 5);
        }
    }

    private void CheckStorepay()
    {
        count++;
        if(count >= 5){
            BuyGoodsFailed();
        }
        else
        {
            if (type == PayChannel.WP)
            {
                ShopMessage.INSTANCE.SendPayWinstore(goodTemp.ID, receiptStr);
            }
            else if (type == PayChannel.PAYPAL)
            {
                ShopMessage.INSTANCE.SendPayPaypal(goodTemp.ID, transactionIdStr);
            }
            else if (type == PayChannel.IOS)
            {
                ShopMessage.INSTANCE.SendPayIOS(goodTemp.ID, receiptStr);
            }
            else if (type == PayChannel.GooglePlay)
            {
                ShopMessage.INSTANCE.SendPayAndroid(goodTemp.ID, receiptStr);
            }
        }
    }

    public void CloseChooseTip()
    {
        CloseWaiting();
        chooseTweenObj.GetComponent<AnimUILogic>().close();
    }

    public void cancelClickBackKey()
    {
        CloseWaiting();
        chooseTweenObj.GetComponent<AnimUILogic>().close();
    }

    public void CloseChooseTipOnly()
    {
        chooseTweenObj.GetComponent<AnimUILogic>().close();
        CloseManager.DoTuchClose();
    }

    public void DHEnd()
    {
        UITool.CloseUI(chooseTipObj);
        chooseTweenObj.GetComponent<AnimUILogic>().ResetScale();
    }

    public void OpenWaitingLabel()
    {
        waitinglabel.gameObject.SetActive(true);
    }

    public void BuyGoodsDone()
    {
        message = "paySuccess";
        openMessage = true;

        Home.isUpRmb = true;
        if (goodIndex == 0)
        {
            if (millInstance != null)
                millInstance.BuyGoodBack();
        }
        else if (goodIndex == 1)
        {
            if (monthCardInstance != null)
                monthCardInstance.BuyMonthGoodBack();
        }
    }

    string idTemp;

    public void WPChooseClick()
    {
        idTemp = goodTemp.ID;
        ShopMessage.INSTANCE.SendPayOrder(0, goodTemp.ID);
        Debug.LogError("+++++++++++++++++ WinStore Buy ID " + goodTemp.ID);
        MainClass.GetInstence().BuyWPSuccess += OnBuyWPSuccess;
        MainClass.GetInstence().BuyWPFail += OnBuyWPFail;
        MainClass.GetInstence().BuyWP(goodTemp.ID);
        payingChannel = "Winstore";
        IsOrderBuy = false;
        CloseChooseTipOnly();
    }

    public void OnBuyWPSuccess(string receipt)
    {
        Debug.LogError("+++++++++++++++++Buy success ");
        receiptStr = receipt;
        if(idTemp != null)
            ShopMessage.INSTANCE.SendPayWinstore(idTemp, receipt);
        else
            ShopMessage.INSTANCE.SendPayWinstore(goodTemp.ID, receipt);
        orderData = payingChannel + "edcba" + goodTemp.ID + "edcba" + receipt;
        savingOrderData = true;
    }

    public void OnBuyWPFail()
    {
        Debug.LogError("+++++++++++++++++Buy Fail");
        BuyGoodsFailed();
    }

    public void PayPalChooseClick()
    {
        ShopMessage.INSTANCE.SendPayOrder(1, goodTemp.ID);
        Debug.LogError("+++++++++++++++++ Paypay Buy ID " + goodTemp.ID);
        MainClass.GetInstence().BuyPayPalSuccess += OnBuyPayPalSuccess;
        MainClass.GetInstence().BuyPayPalFail += OnBuyPayPalFail;
        MainClass.GetInstence().BuyPayPal(goodTemp.ID, goodTemp.price, goodTemp.name, goodTemp.text, GameSetting.currentSymbol);
        payingChannel = "Paypal";
        IsOrderBuy = false;
        CloseChooseTipOnly();
    }

    public void OnBuyPayPalSuccess(string transactionId, string payerId, string token)
    {
        Debug.LogError("++++++++++++  Paypal buy success " + transactionId);
        transactionIdStr = transactionId;
        ShopMessage.INSTANCE.SendPayPaypal(goodTemp.ID, transactionId);
        orderData = payingChannel + "edcba" + goodTemp.ID + "edcba" + transactionId;
        savingOrderData = true;
    }

    public void OnBuyPayPalFail()
    {
        BuyGoodsFailed();
        Debug.LogError("+++++++++++++++++ Paypal   Buy Fail");
    }

    public void UnionPayChooseClick()
    {
        ShopMessage.INSTANCE.SendPayOrder(2, goodTemp.ID);
        ShopMessage.INSTANCE.SendUnionpay(goodTemp.ID);
        payingChannel = "Unionpay";
        IsOrderBuy = false;
        CloseChooseTipOnly();
    }

    public void UnionpayOpenUrl(string url, string orderId)
    {
        unionOrderId = orderId;
        TotalLogic.onceSendBugMessage(PayChannel.UNION);
        OpenCheck();
        if (!GameSetting.BuyRMBState)
        {
            Application.OpenURL("http://pay.example:9010" + url);
        }
        else
        {
            Application.OpenURL(GameSetting.buyUrl + url);
        }
    }

    public void AlipayChooseClick()
    {
        ShopMessage.INSTANCE.SendPayOrder(3, goodTemp.ID);
        ShopMessage.INSTANCE.SendAlipay(goodTemp.ID);
        payingChannel = "Alipay";
        IsOrderBuy = false;
        CloseChooseTipOnly();
    }

    public void AlipayOpenUrl(string url, string orderId)
    {
        aliOrderId = orderId;
        TotalLogic.onceSendBugMessage(PayChannel.ALI);
        OpenCheck();
        if (!GameSetting.BuyRMBState)
        {
            Application.OpenURL("http://pay.example:9010" + url);
        }
        else
        {
            Application.OpenURL(GameSetting.buyUrl + url);
        }
    }

    public void OpenCheck()
    {
        UITool.OpenUI(alipayCheckObj);
        CloseSetHelp();
    }

    public void CancleAlipay()
    {
        TotalLogic.buyOk();
    }

    public void XsollaChooseClick()
    {
        ShopMessage.INSTANCE.SendPayOrder(4, goodTemp.ID);
        ShopMessage.INSTANCE.SendXsollaPay(goodTemp.ID);
        payingChannel = "Xsolla";
        IsOrderBuy = false;
        CloseChooseTipOnly();
    }

    public void XsollaOpenUrl(string url, string orderId)
    {
        xsollaOrderId = orderId;
        TotalLogic.onceSendBugMessage(PayChannel.XSolla);
        OpenCheck();
        Application.OpenURL(url);
    }

    public void OpenSetHelp()
    {
        UITool.OpenUI(setHelpObj);
    }

    public void CloseSetHelp()
    {
        UITool.CloseUI(setHelpObj);
    }

    public void BuyWayGoodsDone(PayChannel buyWayIndex, IGameInput input)
    {
        Debug.LogError("Buy goods done!!!!!!!");
        bool isSuccess = input.GetBoolean();
        string strNum = input.GetString();
        string[] strs = strNum.Split('$');
        if (strs.Length == 1)
        {
            Player.Instance.goodOpenedId = strs[0];
        }
        else 
        {
            if (strs[0] != null)
                Player.Instance.goodOpenedId = strs[0];
            if (strs[1] != null)
                Player.Instance.goodBuyedId = strs[1];
        }
        Debug.LogError("open id:" + strNum);
        if (!IsOrderBuy)
        {
            if (isSuccess)
            {
                int rewardSum = LogoNetLogic.getReward(input, null);
                TalkingDataManager.OnPurchaseDiamondRequest(goodTemp.ID, goodTemp.price, GameSetting.currentSymbolSign, rewardSum, buyWayIndex.ToString());
                BuyGoodsDone();
                if (buyWayIndex == PayChannel.WP || buyWayIndex == PayChannel.PAYPAL || buyWayIndex == PayChannel.IOS || buyWayIndex == PayChannel.GooglePlay)
                {
                    if (PlayerPrefs.HasKey("orderdata"))
                    {
                        PlayerPrefs.DeleteKey("orderdata");
                    }
                }
                else if (buyWayIndex == PayChannel.ALI || buyWayIndex == PayChannel.UNION || buyWayIndex == PayChannel.XSolla)
                {
                    TotalLogic.buyOk();
                }

                if (buyWayIndex == PayChannel.GooglePlay)
                {
#if UNITY_ANDROID
                    AndroidTools.ConsumePay(goodTemp.ID);
#endif
                }
            }
            else
            {
                if (buyWayIndex == PayChannel.WP || buyWayIndex == PayChannel.PAYPAL || buyWayIndex == PayChannel.IOS || buyWayIndex == PayChannel.GooglePlay)
                {
                    BuyGoodsFailedResend(buyWayIndex);
                }
                else if (buyWayIndex == PayChannel.ALI || buyWayIndex == PayChannel.UNION || buyWayIndex == PayChannel.XSolla)
                {
                    TotalLogic.buyFail(buyWayIndex);
                }
            }
        }
        else
        {
            if (isSuccess)
            {
                int rewardSum = LogoNetLogic.getReward(input, null);
                TalkingDataManager.OnPurchaseDiamondRequest(goodTemp.ID, goodTemp.price, GameSetting.currentSymbolSign, rewardSum, buyWayIndex.ToString());
                if (PlayerPrefs.HasKey("orderdata"))
                {
                    PlayerPrefs.DeleteKey("orderdata");
                }

                LogoLogic.startLoadScenes = false;
            }
        }
    }

    private void BuyAndroidSuccess(string receipt)
    {
        Debug.LogError("**************Buy Android Success***************");
        receiptStr = receipt;
        ShopMessage.INSTANCE.SendPayAndroid(goodTemp.ID, receipt);

        orderData = payingChannel + "edcba" + goodTemp.ID + "edcba" + receipt;
        savingOrderData = true;
    }
    private void BuyAndroidFail(string errorCode)
    {
        Debug.LogError("**************Buy Android Fail***************   " + errorCode);
        BuyGoodsFailed();
    }
}

public class GoodTemp
{
    public string ID;
    public int price;
    public string name;
    public string text;
}

public class GoodsData
{
    public string ID;
    public int type;
    public string name;
    public int price;
    public string text;
    public string img;
    public string discont;
    public string[] goodsData;
    public int imgVersion;
    public bool isBuyed;
}
