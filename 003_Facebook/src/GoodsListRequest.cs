/*
 * Requests the shop catalogue, sending language, currency symbol and country, then decodes one
 * long reply. In order, the reply holds: the recharge-pack time, currency strings, the goods
 * dictionary, opened and bought ids, optional month-card data, month-card claim state and four
 * MillAD counters. Reads are strictly sequential, so every field must be consumed in order even
 * when unused. Logic then maps the claim time to getMonthCount and a deadline.
 */
using UnityEngine;
using System.Collections.Generic;

public class GoodsListRequest : GameRequest
{
    public GoodsListRequest()
        : base()
    {
    }

    public override short CommandID()
    {
        return CmdID.CMD_GOODS_LIST;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        // These three strings are the whole request body, in this order.
        output.PutString(GameSetting.getSystemLanguage());
        output.PutString(GameSetting.ISOCurrencySymbol);
        output.PutString(GameSetting.currentCountry);
    }
}

public class GoodsListResponse : GameResponse
{
    private int leftTime;
    public GoodsListResponse()
        : base() 
    {
    }

    public override short CommandID()
    {
        return CmdID.CMD_GOODS_LIST;
    }

    protected override void DecodeBody(IGameInput input)
    {
        Player.Instance.rechargePackgeLeftTime = input.GetInt();
        GameSetting.currentSymbol = input.GetString();
        GameSetting.currentSymbolSign = input.GetString();
        Debug.LogError(GameSetting.currentSymbolSign);
        
        int tmp = input.GetInt();
        // The dictionary is replaced, not merged, so goods from an earlier reply are dropped. A
        // duplicate ID within one reply makes Dictionary.Add throw and stops decoding.
        Player.Instance.goodsList = new Dictionary<string, GoodsData>();
        GoodsData goodsData;
        string temp;
        for (int i = 0; i < tmp; i++)
        {
            goodsData = new GoodsData();
            goodsData.ID = input.GetString();
            goodsData.type = input.GetInt();
            goodsData.name = input.GetString();
            goodsData.price = input.GetInt();
            goodsData.text = input.GetString();
            goodsData.img = input.GetString();
            goodsData.discont = input.GetString();
            temp = input.GetString();
            // Example: "gold;100;gem;5" becomes four entries, while an empty string yields a
            // one-element array holding "".
            goodsData.goodsData = temp.Split(';');
            goodsData.imgVersion = input.GetInt();
            Debug.Log(goodsData.ID + "  " + goodsData.name + " " + goodsData.price + "   " + goodsData.text + "   " + goodsData.img + "   " + temp);
            Player.Instance.goodsList.Add(goodsData.ID, goodsData);
        }

        //开放的商品
        string goodIdOpened = input.GetString();
        // Up to two ids joined by '$'. "a$b" sets the opened id to "a" and the bought id to "b".
        // "a" alone sets only the opened id and leaves goodBuyedId as it was. Parts after the
        // second are ignored.
        string[] s = goodIdOpened.Split('$');
        if (s.Length == 1)
        {
            Player.Instance.goodOpenedId = s[0];
        }
        else
        {
            if (s[0] != null)
            {
                Player.Instance.goodOpenedId = s[0];
            }
            if (s[1] != null)
            {
                Player.Instance.goodBuyedId = s[1];
            }
        }
        Debug.LogError(goodIdOpened);

        //月卡商品
        bool isMonthCarBuied = input.GetBoolean();
        Player.Instance.promotionManage.isShowMonthCard = isMonthCarBuied;
        // When false, none of the month-card fields are on the wire, so the next int read is the
        // claim time.
        if (isMonthCarBuied)
        {
            MonthCardData temData = new MonthCardData();

            temData.ID = input.GetString();
            
            temData.name = input.GetString();
            temData.price = input.GetInt();

            temData.text = input.GetString();  //内容
            temData.img = input.GetString();  //图片
            // A null or empty image name falls back to "monthcard".
            if (temData.img == null || temData.img == string.Empty)
            {
                temData.img = "monthcard";
            }
            temData.goodsData = input.GetString();  //钻石
            temData.goldEveryDay = input.GetInt();
            temData.dayNum = input.GetInt();
            Player.Instance.promotionManage.monthCardData = temData;
            Debug.Log("MCD:::" + temData.ID + "  " + temData.name + " " + temData.price + "   " + temData.text + "   " + temData.img + "   " + temData.goodsData + "   " + temData.goldEveryDay + "   " + temData.dayNum);
        }

        //月卡领取状态
        leftTime = input.GetInt();
        Player.Instance.promotionManage.leftDays = input.GetInt();
        Player.Instance.promotionManage.isBuyPlayer = input.GetBoolean();

        Debug.Log(leftTime + "  " + Player.Instance.promotionManage.leftDays + "   " + Player.Instance.promotionManage.isBuyPlayer);

        MillAD.getPowerNum = input.GetInt();
        MillAD.getPowerLeftTime = input.GetInt();
        MillAD.getDiamondNum = input.GetInt();
        MillAD.getDiamondLeftTime = input.GetInt();

        // Records when the four MillAD counters arrived, as a point on the same realtime clock.
        MillAD.countStartTime = Time.realtimeSinceStartup;

        Logic();
    }

    protected override void Logic()
    {
        // -1 and 0 pass through as getMonthCount, and any other value, positive or below -1, maps
        // to 1. Example: leftTime 500 gives 1 and a deadline 500 seconds ahead.
        if (leftTime == -1)
        {
            Player.Instance.promotionManage.getMonthCount = -1;
        }
        else if (leftTime == 0)
        {
            Player.Instance.promotionManage.getMonthCount = 0;
        }
        else
        {
            Player.Instance.promotionManage.getMonthCount = 1;
        }
        // Runs for every case, so -1 gives a deadline one second in the past and 0 the current
        // time.
        Player.Instance.promotionManage.nextTimeSec = leftTime + Time.realtimeSinceStartup;
        LogoLogic.startLoadScenes = false;
    }
}
