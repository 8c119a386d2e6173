/*
 * Popup offering to swap a drawn part for a new one at a cost set by rarity. init fills the labels
 * and looks up the price; reNewLogic sends the swap request through HomeMessage and shows wait, or
 * opens the Mill when rmb is short. While wait is shown, Update polls the static isSendMessage
 * flag and, once it is set, calls renew. renew removes the old part, takes rewardData.newpart,
 * charges rmb and replays the tweens. Update also refreshes the total label when the balance
 * changes and shows a loading placeholder while partO has no children.
 */
using UnityEngine;
using System;

public class RenewUI : MonoBehaviour {
    public GameObject partO;
    public UILabel tishiLabel;
    public UILabel partName;
    public UILabel b1Label;
    public UILabel rmbNum;
    public UISprite sp;
    public RewardEnd reward;
    public PartRewardUI rewardUI;
    public RewardParts rewardPart;
    public GameObject wait;
    public UILabel totalrmbNum;
    /// <summary>
    /// Link between the request and Update. It is cleared when a request is sent and set at once
    /// when offline; while wait is active and the flag is set, Update runs renew once.
    /// </summary>
    public static bool isSendMessage=false;
    private Parts newPart;
    private int needrmb;
    private int tempMyRmb;
    private GameObject loadingParts;
    private GameObject temp;
	
    public void init(Parts myPart)
    {
        newPart = myPart;
        string name = Localization.instance.Get(myPart.getPersonName());
        tishiLabel.text = Localization.instance.Get("renewPart3").Replace("<a>", name);
        initPart(myPart);
        b1Label.text = Localization.instance.Get("renewPart1");
        // rarity is 1-based, so rarity 3 reads reNewRmb[2].
        needrmb = ActivityCont.reNewRmb[myPart.rarity-1];
        this.rmbNum.text = needrmb.ToString();
    }
    /**零件 */
    private void initPart(Parts myPart)
    {
        IconTrans m=Player.Instance.iconTrans;

        partName.text = myPart.getPartsName();
        PartsSkinCreator cr = partO.GetComponent<PartsSkinCreator>();
        cr.CreateSkin(myPart,"NGUI",m);
        // Chooses the slot sprite by part type; any type not listed uses "12".
        if (myPart.type == Constant.PartsTYPE.HEAD){
            sp.spriteName = "8";
        }
        else if (myPart.type == Constant.PartsTYPE.BODY)
        {
            sp.spriteName = "6";
        } else if(myPart.type == Constant.PartsTYPE.ARM)
        {
            sp.spriteName = "2";
        }else if(myPart.type == Constant.PartsTYPE.LEG)
        {
            sp.spriteName = "10";
        }else{
            sp.spriteName = "12";
        }
        sp.SpritWH();
        totalrmbNum.text = UITool.getLongToString(Player.Instance.rmb);
        // Caches the shown balance so Update rewrites the label only when rmb changes.
        tempMyRmb =Player.Instance.rmb  ;
    }

    //返回
    public void backLogic()
    {
        UITool.CloseUI(this.gameObject);
        reward.cancelClick();
    }
    /**重置 */
    public void reNewLogic()
    {
        // With too little rmb, nothing is sent and the Mill shop opens through PartRewardUI.
        if (Player.Instance.rmb < needrmb)
        {
            rewardUI.openMill();
        }
        else
        {
            UITool.OpenUI(wait);
            //发送消息
            isSendMessage = false;
            // Sends the balance after the charge; the local deduction happens later in renew.
            HomeMessage.INSTANCE.sendChangeRenew(this.newPart.gameId, Player.Instance.rmb - needrmb);
            if (!BeelzebubRpcClient.getIsNet())
            {
                isSendMessage = true;
            }
        }
    }
    private void renew()
    {
         // Offline, testNewPart fills rewardData.newpart so the rest of renew has a part to show.
         if (!BeelzebubRpcClient.getIsNet())
         {
             testNewPart();
         }
        //删除老的零件
         Player.Instance.partsPlayer.removePartsID(newPart.type, newPart.gameId);
         newPart = Player.Instance.rewardData.newpart;
         Player.Instance.addRmb(-needrmb, "LOTTERY_PART_CHANGE");
         b1Label.text = Localization.instance.Get("renewPart2");
         tishiLabel.text = Localization.instance.Get("renewPart4");
         initPart(newPart);
         //更新界面
         rewardPart.initRmb();
         //零件动画
         TweenScale t=partO.GetComponent<TweenScale>();
         TweenScale.MyStart(t);
         TweenPosition t1=this.sp.gameObject.GetComponent<TweenPosition>();
         TweenPosition.MyStart(t1);
         if (this.loadingParts == null)
         {
             temp = Resources.Load("UI/prefab/partstLoading") as GameObject;
             loadingParts = NGUITools.AddChild(this.gameObject, temp);
             temp = null;
         }
         // The skin is built under partO. With no child yet, the placeholder stays visible until
         // Update sees one.
         if (partO.transform.childCount > 0)
         {
             UITool.CloseUI(loadingParts);
         }
         else
         {
             UITool.OpenUI(loadingParts);
         }
    }
    /**逻辑 */

	void Update () {
        if (NGUITools.GetActive(wait))
        {
            if (isSendMessage)
            {
                UITool.CloseUI(wait);
                isSendMessage = false;
                renew();
            }
        }
        if (tempMyRmb != Player.Instance.rmb)
        {
            totalrmbNum.text = UITool.getLongToString(Player.Instance.rmb);
            tempMyRmb = Player.Instance.rmb;
        }
        if (this.loadingParts != null)
        {
            if (NGUITools.GetActive(this.loadingParts))
            {

                if (partO.transform.childCount > 0)
                {
                    UITool.CloseUI(loadingParts);
                }
            }
            else
            {
                if (partO.transform.childCount == 0)
                {
                    UITool.OpenUI(loadingParts);
                }
            }
        }
        
	}
    private void testNewPart()
    {
        // Builds a part from fixed arguments and stores it where renew reads it.
        Parts newParts = Player.Instance.partsDadaManage.addPartsGame1(2, 20, 1, 0, null);
        Player.Instance.rewardData.newpart =newParts;
    }
}
