/*
 * Fills one gift card from the shared gift list entry at index id, hides the card once that gift
 * is claimed, and hands the gift to a detail panel when clicked.
 */
using UnityEngine;

public class GiftCont : MonoBehaviour {

	public int id;
	public UILabel title;
	public UILabel ifLabel;
	public UILabel givelabel;
	public GameObject checkObject;
	GiftData gift;
	// Use this for initialization
	void Start () {
		gift=Player.Instance.giftGame.giftList[id];
	}

	public void init(){
		// Covers init running before Start has cached the entry.
		if(gift==null)
			gift=Player.Instance.giftGame.giftList[id];
		if(gift.isGive==1){
			UITool.CloseUI(gameObject);


		}else{
			if(GameSetting.getSystemLanguage().Equals("Chinese")){
				title.text=gift.titleCh;
				ifLabel.text=gift.ifCh;
			}else{
				title.text=gift.titleEn;
				ifLabel.text=gift.ifEn;
			}

			if(gift.iftype==0){
				// Login-day gifts add progress, e.g. (3/7).
				givelabel.text=Localization.instance.Get("achieveRmb")+"("+Player.Instance.giftGame.loginDays+"/"+gift.ifnum+")";
			}else{
				givelabel.text=Localization.instance.Get("achieveRmb");
			}

		}

	}

	public void clickCheck(){


		UITool.OpenUI(checkObject);
		checkObject.SendMessage("init",gift);


	}
}
