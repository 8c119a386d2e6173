/*
 * Runs the shop screen, which has a gold tab and a package tab, each a scrolling grid of clones of
 * a template object. Each clone is configured by sending it SetPanel with a GoodsData record.
 * Which goods appear comes from the player's '|'-separated list of opened type codes, matched
 * against the player's goods table. The static MillIndex picks the tab: 0 or 3 opens gold, 1 opens
 * packages, and both tab setters reset it to 0 after use. Purchase clicks hand the chosen record
 * to BuyManage, either through its dialog or by sending the buy request directly, and BuyGoodBack
 * refreshes the tab afterwards.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class Mill : MonoBehaviour
{
    /// <summary>
    /// Static, so it outlives any instance. A value other than 0 or 3 stops Awake and SetGoldShop
    /// from building the gold tab.
    /// </summary>
    public static int MillIndex = 0;

    public GameObject GoldMillObj;
    public GameObject PackageMillObj;
    public GameObject UI;

    public UIPanel packagePanel;
    public UIPanel goldPanel;
    public UIGrid goldGrid;
    public UIGrid packageGrid;

    public GameObject loadingObj;

    public GameObject packageTitle;
    public GameObject packageBuyTip;
    public UILabel packageRmb;

    public GameObject goldTitle;
    public UILabel rmbLabel;
    public UILabel moneyLabel;

    /// <summary>
    /// Found by name in Awake; closeKeyBack tells it to reopen the home view.
    /// </summary>
    private GameObject myHome;
    private GameObject temp;

    public GameObject goodsSource;
    public GameObject monthcardSource;
    public GameObject packageSource;

    /// <summary>
    /// Live clones for each tab. Their names are goods IDs, so clicks can look the record back up
    /// in the player's goods table.
    /// </summary>
    private List<GameObject> goldGoodsList;
    private List<GameObject> packagesList;
    private GameObject BuyManageObj;

    GoodsData payingGoods;
    /// <summary>
    /// Position in goldGoodsList of the last gold entry clicked for purchase; BuyGoodBack replaces
    /// that slot.
    /// </summary>
    int index;
    int packageIndex;

    private GameObject monthcardObj;

    /// <summary>
    /// Set when the gold tab was opened from the package tab, so the back action returns to
    /// packages instead of leaving the shop.
    /// </summary>
    private bool isBackPackage = false;

    public GameObject adButtons;

    void Awake()
    {
        myHome = GameObject.Find("homeMain2D");
        // The purchase dialog is created once per shop instance, as a hidden child of UI, and
        // reused for every buy.
        temp = (GameObject)Resources.Load("UI/prefab/home/BuyManage", typeof(GameObject));
        BuyManageObj = NGUITools.AddChild(UI, temp);
        BuyManageObj.name = "BuyManage";
        UITool.CloseUI(BuyManageObj);
        temp = null;

        goldGoodsList = new List<GameObject>();
        packagesList = new List<GameObject>();

        // Only MillIndex 0 builds the gold tab on wake. With 1, the package tab has to be opened
        // through SetPackageShop.
        if (MillIndex == 0)
        {
            SetGoldShop();
        }
    }

    void init()
    {
        // Registers closeKeyBack with CloseManager so the back action runs it.
        CloseManager.BackEvent be = new CloseManager.BackEvent(closeKeyBack);
        CloseManager.PushEvent(be);
    }

    public void initDragPanel()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Currency labels are refreshed every frame for whichever title is visible, so balance
        // changes from purchases show up without an explicit update.
        if (goldTitle.activeSelf)
        {
            rmbLabel.text = UITool.getLongToString(Player.Instance.rmb);
            moneyLabel.text = UITool.getLongToString(Player.Instance.money);
        }
        else if (packageTitle.activeSelf)
        {
            packageRmb.text = UITool.getLongToString(Player.Instance.rmb);
        }
    }

    public void SetGoldShop()
    {
        
        // Index 3 is accepted as a request for the gold tab and is reset to 0.
        if (MillIndex == 0 || MillIndex == 3)
        {
            if (MillIndex == 3)
                MillIndex = 0;
            UITool.OpenUI(GoldMillObj);
            UITool.CloseUI(PackageMillObj);
            InitGoldGoods();

            UITool.OpenUI(goldTitle);
            UITool.CloseUI(packageTitle);
            UITool.CloseUI(packageBuyTip);
            
        }
        // The ad buttons are hidden even when the guard skips the rebuild.
        adButtons.SetActive(false);
    }

    public void SetPackageShop()
    {
        // The tab is built only when MillIndex is 1, which ChangeToPackageShop sets. The index is
        // reset to 0 so a later SetGoldShop passes its guard.
        if (MillIndex == 1)
        {
            MillIndex = 0;
            UITool.OpenUI(PackageMillObj);
            UITool.CloseUI(GoldMillObj);
            InitPackageGoods();

            UITool.CloseUI(goldTitle);
            UITool.OpenUI(packageTitle);
            UITool.OpenUI(packageBuyTip);
            
        }
        adButtons.SetActive(true);

    }

    void InitGoldGoods()
    {
        Resources.UnloadUnusedAssets();
        GC.Collect();
        UITool.OpenUI(loadingObj);
        // Old clones and the month card object are destroyed and the list is cleared, so each call
        // rebuilds the tab from scratch.
        foreach (GameObject g in goldGoodsList)
        {
            Destroy(g);
        }
        if (monthcardObj != null)
        {
            Destroy(monthcardObj);
        }
        goldGoodsList.Clear();
        if (goldGoodsList == null || goldGoodsList.Count == 0)
        {
            // Opened type codes come from the player's '|'-separated string. With IsAllGoodsOpened
            // they are replaced by the type of every goods whose ID doesn't contain "test".
            string[] arry = Player.Instance.goodOpenedId.Split('|');
            if (GameSetting.IsAllGoodsOpened)
            {
                List<string> arry2 = new List<string>();
                foreach (GoodsData gd in Player.Instance.goodsList.Values)
                {
                    if (!gd.ID.Contains("test"))
                    {
                        arry2.Add(gd.type.ToString());
                    }
                }
                arry = arry2.ToArray();
            }
            // check monthCard
            foreach (string s in arry)
            {
                // The code "999" adds one month card entry, named after the month card ID and
                // initialised through its own init message.
                if (s.Equals("999"))
                {
                    MonthCardData mcd = Player.Instance.promotionManage.monthCardData;

                    GameObject go = Instantiate(monthcardSource) as GameObject;
                    go.SetActive(true);
                    go.transform.parent = monthcardSource.transform.parent;
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localScale = Vector3.one;

                    go.name = mcd.ID;
                    go.SendMessage("init");

                    monthcardObj = go;
                }
            }

            // check goldShop
            foreach (string s in arry)
            {
                // For each opened code, the first goods with that type is cloned; outside
                // IsAllGoodsOpened, only types from 101 to 299 qualify. The break keeps one panel
                // per code, but a code listed twice yields two panels. Codes must parse as
                // integers.
                foreach (GoodsData gd in Player.Instance.goodsList.Values)
                {
                    if ((gd.type > 100 && gd.type < 300) || GameSetting.IsAllGoodsOpened)
                    {
                        if (int.Parse(s) == gd.type)
                        {
                            GameObject go = Instantiate(goodsSource) as GameObject;
                            go.SetActive(true);
                            go.transform.parent = goodsSource.transform.parent;
                            go.transform.localPosition = Vector3.zero;
                            go.transform.localScale = Vector3.one;
                            go.name = gd.ID;
                            go.SendMessage("SetPanel", gd);
                            goldGoodsList.Add(go);
                            break;
                        }
                    }

                }
            }
        }
        initGoldPanel();
        // CloseLoading removes the loading cover 0.4 s later, after the grid has been told to
        // reposition.
        Invoke("CloseLoading", 0.4f);
    }

    void InitPackageGoods()
    {
        Resources.UnloadUnusedAssets();
        GC.Collect();
        UITool.OpenUI(loadingObj);
        foreach (GameObject g in packagesList)
        {
            Destroy(g);
        }
        packagesList.Clear();
        {
            string[] arry = Player.Instance.goodOpenedId.Split('|');
            foreach (string s in arry)
            {
                foreach (GoodsData gd in Player.Instance.goodsList.Values)
                {
                    // 没达到20级不显示时装
                    if ((gd.type == 13 || gd.type == 14) && Player.Instance.levelHome < 20)
                    {
                        continue;
                    }
                    // Only types below 100 belong in this tab. The bought flag is recomputed from
                    // the player's bought list before SetPanel, which hides price and discount for
                    // bought entries.
                    if (gd.type < 100 && int.Parse(s) == gd.type)
                    {
                        GameObject go = Instantiate(packageSource) as GameObject;
                        go.SetActive(true);
                        go.transform.parent = packageSource.transform.parent;
                        go.transform.localPosition = Vector3.zero;
                        go.transform.localScale = Vector3.one;
                        go.name = gd.ID;



                        if (HaveBuyedGood(gd.type))
                        {
                            gd.isBuyed = true;
                        }
                        else
                        {
                            gd.isBuyed = false;
                        }

                        go.SendMessage("SetPanel", gd);
                        packagesList.Add(go);
                        break;
                    }
                }
            }
        }
        initPackagePanel();
        Invoke("CloseLoading", 0.4f);
    }

    void CloseLoading()
    {
        UITool.CloseUI(loadingObj);
    }

    void buyRmbClick()
    {
        // Finds the first gold entry whose UISelect is set, clears that selection and buys its
        // record; any later selected entries are left untouched.
        for (int i = 0; i < goldGoodsList.Count; i++)
        {
            UISelect select = goldGoodsList[i].GetComponentInChildren<UISelect>();
            if (select.isSelect)
            {
                select.isSelect = false;
                payingGoods = null;
                payingGoods = Player.Instance.goodsList[goldGoodsList[i].name];
                if (payingGoods == null)
                {
                    return;
                }

                index = i;

                // With BuyRMBState set, the BuyManage dialog takes the record. Otherwise the
                // purchase is sent at once in USD, with the record's fields copied into
                // BuyManage's goodTemp. In both paths millInstance points back to this shop.
                if (GameSetting.BuyRMBState)
                {
                    UITool.OpenUI(BuyManageObj);
                    BuyManageObj.SendMessage("init", payingGoods);
                    BuyManage.millInstance = this;
                    Player.Instance.giftGame.addRmbValue = payingGoods.price;
                }
                else
                {
                    // In this direct path addRmbNum runs now, and BuyGoodBack runs it again once
                    // the purchase returns.
                    Player.Instance.giftGame.addRmbValue = payingGoods.price;
                    Player.Instance.giftGame.addRmbNum();
                    string gs = string.Empty;

                    foreach (string str in payingGoods.goodsData)
                    {
                        gs = gs + str + ",";
                    }
                    BuyManage.millInstance = this;
                    BuyManage.instance.goodTemp = new GoodTemp();
                    BuyManage.instance.goodTemp.ID = payingGoods.ID;
                    BuyManage.instance.goodTemp.name = payingGoods.name;
                    BuyManage.instance.goodTemp.price = payingGoods.price;
                    BuyManage.instance.goodTemp.text = payingGoods.text;

                    ShopMessage.INSTANCE.SendBuyRmb(payingGoods.ID, "USD");

                }

                Debug.Log("rmb " + i + "  clicked");
                break;
            }
        }
    }

    public void PackageGoodClick(GameObject package)
    {
        payingGoods = null;
        payingGoods = Player.Instance.goodsList[package.name];
        if (payingGoods == null)
        {
            return;
        }

        // An already-bought package only shows a tip and starts no purchase.
        if (payingGoods.isBuyed)
        {
            if (TipsLogic.getTipsLogic() != null)
            {
                TipsLogic.getTipsLogic().addTips(Localization.instance.Get("goodhavebuyed"));
            }
            return;
        }

        if (GameSetting.BuyRMBState)
        {
            UITool.OpenUI(BuyManageObj);
            BuyManageObj.SendMessage("init", payingGoods);
            BuyManage.millInstance = this;

            Player.Instance.giftGame.addRmbValue = payingGoods.price;
        }
        else
        {
            Player.Instance.giftGame.addRmbValue = payingGoods.price;
            Player.Instance.giftGame.addRmbNum();
            string gs = string.Empty;

            foreach (string str in payingGoods.goodsData)
            {
                gs = gs + str + ",";
            }
            BuyManage.millInstance = this;
            BuyManage.instance.goodTemp = new GoodTemp();
            BuyManage.instance.goodTemp.ID = payingGoods.ID;
            BuyManage.instance.goodTemp.name = payingGoods.name;
            BuyManage.instance.goodTemp.price = payingGoods.price;
            BuyManage.instance.goodTemp.text = payingGoods.text;

            ShopMessage.INSTANCE.SendBuyRmb(payingGoods.ID, "USD");

        }
    }

    public void BuyGoodBack()
    {
        if (GoldMillObj.activeSelf)
        {
            UITool.OpenUI(loadingObj);
            // On the gold tab only the bought slot changes: a record with type above 200 is
            // swapped for the goods whose type is 100 lower, so 205 becomes 105. The clone is
            // renamed to the new ID so later clicks buy that record. Because the loop doesn't
            // break, the last goods with that type wins.
            if (payingGoods != null && payingGoods.type > 200)
            {
                int goodsType = payingGoods.type - 100;

                foreach (GoodsData gd in Player.Instance.goodsList.Values)
                {
                    if (gd.type == goodsType)
                    {
                        goldGoodsList[index].SendMessage("SetPanel", gd);
                        goldGoodsList[index].name = gd.ID;
                    }
                }

            }
            Invoke("CloseLoading", 0.4f);
        }
        else
        {
            // On the package tab the whole list is rebuilt, so bought flags and markers refresh.
            InitPackageGoods();
        }
        if (goldTitle.activeSelf)
        {
            moneyLabel.text = UITool.getLongToString(Player.Instance.money);
            rmbLabel.text = UITool.getLongToString(Player.Instance.rmb);
        }
        else if (packageTitle.activeSelf)
        {
            packageRmb.text = UITool.getLongToString(Player.Instance.rmb);
        }
        Player.Instance.giftGame.addRmbNum();

    }

    public void close()
    {
        // Touch close path: clears the waiting state and the promotion flag, runs CloseManager's
        // touch close, then the same back logic as the key.
        BuyManage.instance.CloseWaiting();
        Player.Instance.isOpenPromotion = false;
        CloseManager.DoTuchClose();
        closeKeyBack();
    }

    public void closeKeyBack()
    {
        if (!isBackPackage)
        {
            // Leaving the shop reopens the home view and asks PartReward2D, if present, to refresh
            // its currency.
            if (myHome != null)
            {
                myHome.SendMessage("openHome");
            }
            GameObject partReward = GameObject.Find("PartReward2D");
            if (partReward != null)
            {
                partReward.SendMessage("initRmb");
            }
            UITool.CloseUI(gameObject);
        }
        else
        {
            // Coming back from a gold tab opened by ChangeToGoldShop returns to packages once and
            // clears the flag.
            isBackPackage = false;
            ChangeToPackageShop();
        }
        BuyManage.instance.CloseWaiting();
    }

    void initPackagePanel()
    {
        // Resets the scroll offset and clip area, and asks the grid to lay out its new children on
        // its next update; initGoldPanel does the same for the gold tab.
        packagePanel.gameObject.transform.localPosition = new Vector3(10, 0, 0);
        packagePanel.clipRange = new Vector4(284, 0, 1000, 800);
        packageGrid.repositionNow = true;
    }

    void initGoldPanel()
    {
        goldPanel.gameObject.transform.localPosition = new Vector3(0, 0, 0);
        goldPanel.clipRange = new Vector4(0, 0, 960, 2000);
        goldGrid.repositionNow = true;

    }

    private bool CheckIsOpen(GoodsData gd)
    {
        // Returns true when gd's type appears in the opened list; every entry must be numeric.
        string[] arry = Player.Instance.goodOpenedId.Split('|');
        foreach (string s in arry)
        {
            if (gd.type == int.Parse(s))
            {
                return true;
            }
        }
        return false;
    }


    private string SecondToTime(int seconds)
    {
        // Negative input is clamped to 0. Hours come from TotalHours, so they can pass 24; for
        // example 90061 gives 25 hours 1 minute 1 second.
        if (seconds <= 0)
            seconds = 0;
        TimeSpan ts1 = new TimeSpan(0, 0, seconds);

        string str = (int)ts1.TotalHours + Localization.instance.Get("hour") + ts1.Minutes + Localization.instance.Get("minute") + ts1.Seconds + Localization.instance.Get("second");
        return str;
    }



    /// <summary>
    /// Opens the shared purchase dialog with a month card record instead of goods.
    /// </summary>
    public void BuyMonthCardClick(MonthCardData mcd)
    {
        UITool.OpenUI(BuyManageObj);
        BuyManageObj.SendMessage("initMonthGoods", mcd);
    }


    public void ChangeToGoldShop()
    {
        // SetGoldShop acts only when MillIndex is 0 or 3. The flag is set afterwards so the next
        // back action returns to packages.
        SetGoldShop();
        isBackPackage = true;
    }

    public void ChangeToPackageShop()
    {
        // The guard in SetPackageShop needs MillIndex 1.
        MillIndex = 1;
        SetPackageShop();
    }

    private bool HaveBuyedGood(int type)
    {
        // A null or empty bought list means nothing has been bought; otherwise every '|'-separated
        // entry must parse as an integer.
        if (Player.Instance.goodBuyedId != null && Player.Instance.goodBuyedId != string.Empty)
        {
            string[] arry = Player.Instance.goodBuyedId.Split('|');

            foreach (string s in arry)
            {
                if (int.Parse(s) == type)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 设置tishi界面
    /// </summary>
    public GameObject tishi;
    public void initshopTishi()
    {
        // Hides the shop content and shows tishi. inShop reverses this, and cancelshopTishi also
        // closes the shop.
        UITool.CloseUI(UI);
        UITool.OpenUI(tishi);
    }

    /// <summary>
    ///在商店内
    /// </summary>
    public void inShop()
    {
        UITool.OpenUI(UI);
        UITool.CloseUI(tishi);
    }

    /// <summary>
    /// 关闭
    /// </summary>
    public void cancelshopTishi()
    {
        UITool.OpenUI(UI);
        UITool.CloseUI(tishi);
        UITool.CloseUI(gameObject);
    }
}
