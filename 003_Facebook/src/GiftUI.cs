/*
 * Shows the detail panel for one gift. init copies the gift's localized texts, places the text
 * background and picture by gift id, starts two endless background rotations and shows only the
 * list marker matching the id. clickGive checks the claim condition, marks the gift claimed, sends
 * openWait to the logic object and sends the claim request.
 */
using UnityEngine;
using System.Collections.Generic;
public class GiftUI : MonoBehaviour {
	GiftData gift;

	public UISprite giftSprite;
	public GameObject right;
	public GameObject logic;
	public UILabel contLabel;
	public UILabel contLabel1;

	public UILabel ifLabel;
	public UILabel ifLabel1;
	public List<GameObject> xinList;

	public UISprite wzBj;
	public GameObject giftSpriteBg,giftSpriteBg2;

	/// <summary>
	/// These are per-gift offsets indexed by gift.id, so ids must lie in 0..4. chWz and enWz place
	/// the text background for each language.
	/// </summary>
	Vector3[] pv = new Vector3[]{
		new Vector3(0, -20,0),
		new Vector3(0, 0,0),new Vector3(0, -10,0),
		new Vector3(-10, -30,0),new Vector3(-10, -40,0)};
	Vector3[] chWz= new Vector3[]{
		new Vector3(-50, 150,0),
		new Vector3(-50, 150,0),new Vector3(-50, 140,0),
		new Vector3(-50, 140,0),new Vector3(-50, 140,0)};
	Vector3[] enWz= new Vector3[]{
		new Vector3(-50, 120,0),
		new Vector3(-50, 120,0),new Vector3(-50, 100,0),
		new Vector3(-50, 100,0),new Vector3(-50, 100,0)}; 
	Vector3 vv=new Vector3(0,0,-359);
	// Use this for initialization
	public void init(GiftData mygift){
		gift=mygift;
		int sa = gift.id+1;
		UITool.OpenUI(right);
		if(GameSetting.getSystemLanguage().Equals("Chinese")){
			contLabel.text=gift.contCh;
			contLabel1.text=gift.contCh;
			ifLabel.text=gift.ifCh;
			ifLabel1.text=gift.ifCh;

			wzBj.transform.localPosition=chWz[gift.id];
			wzBj.height=200;
		}else{
			contLabel.text=gift.contEn;	
			contLabel1.text=gift.contEn;
			ifLabel.text=gift.ifEn;
			ifLabel1.text=gift.ifEn;
			wzBj.transform.localPosition=enWz[gift.id];
			wzBj.height=300;
		}
		// Picture names are one-based, e.g. id 2 gives p3.
		giftSprite.spriteName="p"+sa;
		giftSprite.transform.localPosition=pv[gift.id];
		giftSprite.SpritWH();
		light1ui ();
		nilight1ui();
		for(int i=0;i<xinList.Count;i++){
			UITool.CloseUI (xinList[i]);
		}
		UITool.OpenUI (xinList[gift.id]);
	}
		



	public void light1ui(){

		// Each leg's oncomplete starts the other, so giftSpriteBg turns to -179 and then to -359
		// degrees, one leg every 2.5 s, indefinitely.
		iTween.RotateTo(giftSpriteBg, iTween.Hash("z",-179f, "easetype",iTween.EaseType.linear, "time", 2.5f, "islocal",true,"oncomplete","light2ui","oncompletetarget",gameObject));

	}
	public void light2ui(){
		iTween.RotateTo(giftSpriteBg, iTween.Hash("z",-359f, "easetype",iTween.EaseType.linear, "time", 2.5f, "islocal",true,"oncomplete","light1ui","oncompletetarget",gameObject));




	}
	public void nilight1ui(){
		// The angle is reset to -359 first, so the 4 s legs to -179 and back to 0 always start
		// from a known angle.
		giftSpriteBg2.transform.localEulerAngles=vv;
		iTween.RotateTo(giftSpriteBg2, iTween.Hash("z",-179f, "easetype",iTween.EaseType.linear, "time", 4f, "islocal",true,"oncomplete","nilight2ui","oncompletetarget",gameObject));

	}
	public void nilight2ui(){
		iTween.RotateTo(giftSpriteBg2, iTween.Hash("z",0f, "easetype",iTween.EaseType.linear, "time", 4f, "islocal",true,"oncomplete","nilight1ui","oncompletetarget",gameObject));
		
		
		
		
	}

	public void clickGive(){
		// Type 0 needs loginDays to be at least ifnum. Any other type needs rmbNum to exceed
		// ifnum/100, e.g. ifnum 600 requires more than 6.
		if(gift.iftype==0){

			if(Player.Instance.giftGame.loginDays>=gift.ifnum){
				gift.isGive=1;
				logic.SendMessage("openWait");
				HomeMessage.INSTANCE.sendGetRmbGift(gift.id);
			}else{
				TipsLogic.getTipsLogic().addTips(Localization.instance.Get("giftui1"));
			}
		}else if(Player.Instance.giftGame.rmbNum>(gift.ifnum/100)){
			gift.isGive=1;
			logic.SendMessage("openWait");
			HomeMessage.INSTANCE.sendGetRmbGift(gift.id);

		}else{
			TipsLogic.getTipsLogic().addTips(Localization.instance.Get("giftui1"));
		}
	}


	public void close(){
		UITool.CloseUI(gameObject);
	}
}
