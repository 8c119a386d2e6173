/*
 * Runs the gift activity screen. init refreshes every active gift card and reflows the grid.
 * Update shows the currency balance and, while the wait overlay is open, waits for isLoad to be
 * set, then closes the overlays, refreshes the cards and shows a tip.
 */
using UnityEngine;
using System.Collections.Generic;
public class RmbActivity : MonoBehaviour {
	public UIPanel panel;
	public GameObject wait;
	public List<GameObject> giftList;
	public UIGrid grid;
	public UILabel rmbLabel;
	public GameObject checkObject;
    // Use this for initialization
    bool isCh;
	float endTime;
    static public bool isLoad = false;
	void Start () {
        // The clip width converts screen width into UI units, e.g. 640 / 720 * 1280 ≈ 1138.
        float kkk = UIRoot.getMyHeight() / (float)Screen.height;
        float hhh = kkk * Screen.width;
        Vector4 vv = new Vector4(0f, 0, hhh, 2000);
        panel.clipRange = vv;
        isLoad = false;
	}


	public void init(){


		for(int i=0;i<giftList.Count;i++){
			if(NGUITools.GetActive(giftList[i])){
				giftList[i].SendMessage("init");
			}

		}
		grid.repositionNow = true;



	}

	// Update is called once per frame
	void Update () {
		rmbLabel.text=GameSetting.currentSymbolSign+Player.Instance.giftGame.getRmbNum().ToString();
		if(NGUITools.GetActive(wait)){

			// Without a network connection, the local gift call sets isLoad 3 s after openWait,
			// which ends the wait.
			if(!BeelzebubRpcClient.getIsNet()&&Time.time>=endTime){
		        isLoad = true;
				Player.Instance.giftGame.giftList[0].getGift (0,null);
			}
			if(isLoad){
                isLoad = false;
				UITool.CloseUI (wait);
				UITool.CloseUI (checkObject);
				for(int i=0;i<giftList.Count;i++){
					if(NGUITools.GetActive(giftList[i])){
						giftList[i].SendMessage("init");
					}
					
				}
				grid.repositionNow = true;
				TipsLogic.getTipsLogic().addTips1(Localization.instance.Get("giftui2"));
			}



		}

	}
	public void openWait(){


		UITool.OpenUI (wait);
        isLoad = false;
		// For example, if the overlay opens at 10 s, the fallback becomes due at 13 s.
		endTime=Time.time+3;

	}
	public void close(){
		UITool.CloseUI(gameObject);
		GameObject ghome=GameObject.Find ("homeMain2D");
		if(ghome!=null){
			ghome.SendMessage("openHome");
			ghome.SendMessage("OpenFailObj");
		}
	}



	public void openMail(){
		GameObject ghome=GameObject.Find ("homeMain2D");
		if(ghome!=null){
			ghome.SendMessage("openMill");
		}

	}

}
