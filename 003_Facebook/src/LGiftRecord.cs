/*
 * Drives one row of the login gift list. init fills it from a LoginGift and shows the button for
 * the gift's state. rewardLogic sends the claim and shows the wait overlay. Update then waits for
 * the static isSendMessageOk flag and finishes the claim: it opens the reward popup, marks the
 * gift claimed and flags a list refresh. Because that flag is static, the per-row isSendMessage
 * ensures only the sending row acts on it.
 */
using UnityEngine;
using System.Collections.Generic;

public class LGiftRecord : MonoBehaviour {
	public UILabel title;
	public GameObject myPart,myMoney,secondMoney,SecondRmb;
	public GameObject giveBt,noGiveBt,giveOverBt;
	public PartsSkinCreator partsSkinCreator;
	public UILabel partName,myMoneyNum,secMoneyNum,secRmbNum,timeLabel;
	public List<GameObject> startlist;
    public static bool isSendMessageOk = false;
	private bool isSendMessage = false;
	private LoginGift myLg;
	private int otime;
	private LGiftUI myUi;
	Vector3 bodyS = new Vector3 (1.3f,1.3f,1.3f);
	Vector3 armS = new Vector3 (1.1f,1.1f,1.1f);
	Vector3 legP = new Vector3(0f,120f,-1000f);
	Vector3 bodyP = new Vector3 (0f,85f,-1000f);
	
	public void init(LoginGift lg,LGiftUI lui){
		myLg = lg;myUi = lui;
		UITool.CloseUI(myPart);UITool.CloseUI(myMoney);UITool.CloseUI(secondMoney);UITool.CloseUI(SecondRmb);
		UITool.CloseUI(giveBt);UITool.CloseUI(noGiveBt);UITool.CloseUI(giveOverBt);
		
		title.text = Localization.instance.Get("lgift2").Replace("<a>",myLg.id.ToString());
		if(myLg.partId!=-1){
			UITool.OpenUI(myPart);partName.text = myLg.part.getPartsName();
			// partType 1, 2 and 3 adjust the preview's scale or position; other types keep the
			// transform left by earlier calls.
			if(myLg.partType == 1){
				partsSkinCreator.gameObject.transform.localScale = bodyS;
				partsSkinCreator.gameObject.transform.localPosition = bodyP;
			}else if(myLg.partType == 2){
				partsSkinCreator.gameObject.transform.localScale = armS;
			}else if(myLg.partType == 3){
				partsSkinCreator.gameObject.transform.localPosition = legP;
			}
            //品质
            for (int i = 0; i < startlist.Count; i++)
            {
                UITool.CloseUI(startlist[i]);
            }
			// One star is opened per rarity point, so rarity must not exceed startlist.Count.
			for(int i = 0;i < myLg.part.rarity;i++){
                UITool.OpenUI(startlist[i]);
			}
		}else{
			UITool.OpenUI(myMoney);myMoneyNum.text = UITool.getLongToString(myLg.money);
		}
        // The second amount is rmb when it is above zero, otherwise the money amount again.
        if (myLg.rmb > 0)
        {
            UITool.OpenUI(SecondRmb); secRmbNum.text = UITool.getLongToString(myLg.rmb);
        }
        else
        {
            //金钱
            UITool.OpenUI(secondMoney); secMoneyNum.text = UITool.getLongToString(myLg.money);
        }
        if (myLg.state == 0)
        {
			// Example: openTime 600 at Time.time 450 leaves 150 seconds, shown after the lgift4
			// text. At 600 or later the gift becomes claimable. The countdown is computed only
			// here.
			otime = myLg.openTime - (int)Time.time;
			if(otime<=0){
				myLg.state = 1;
				UITool.OpenUI(giveBt);
			}else{
				UITool.OpenUI(noGiveBt);
				timeLabel.text = Localization.instance.Get("lgift4")+" "+UITool.TimeToString(otime);
			}
		}else if(myLg.state == 1){
			//能领取
			UITool.OpenUI(giveBt);
		}else if(myLg.state == 2){
			//结束
			UITool.OpenUI(giveOverBt);
		}else if(myLg.state == 3){
			//找不到了
		}
	}
	
	public  void initPart()
	{
            if (myLg.part != null)
            {
                Transform[] tfs = partsSkinCreator.gameObject.GetComponentsInChildren<Transform>();
                // GetComponentsInChildren includes the object itself, so a length of 1 means no
                // skin exists yet; repeat calls do not stack models.
                if (tfs.Length == 1)
                {
                    IconTrans iconTrans = Player.Instance.iconTrans;
                    partsSkinCreator.CreateSkin(myLg.part, "NGUI", iconTrans);
                }
            }
	}
	public void rewardLogic()
	{
        //领取礼物
       
        UITool.OpenUI(myUi.waitObject);
        // Sends the new totals, the current money and rmb plus the gift's amounts. When offline,
        // the flag is set at once so the next Update completes the claim locally.
        DownloadMessage.INSTANCE.SendGiveReward(myLg.id, Player.Instance.money + myLg.money, Player.Instance.rmb + myLg.rmb);
        isSendMessageOk = false;
		isSendMessage = true;
        if (!BeelzebubRpcClient.getIsNet())
        {
            isSendMessageOk = true;
        }
	}
	void Update(){
		if(isSendMessage  && isSendMessageOk)
        {
            // Cleared first so the completion runs once per claim.
            isSendMessage = false;
		    UITool.CloseUI(myUi.waitObject);
			//开启奖励
			myUi.openReward(myLg);
			myLg.state = 2;
			UITool.CloseUI(giveBt);UITool.OpenUI(giveOverBt);
            Home.isUpRmb = true;
            Player.Instance.LGiftGame.openReward(myLg.id);
            LGiftUI.renewInit = true;
            
		}
	}
}
