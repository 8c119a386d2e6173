/*
 * Drives the mystery shop screen. Start builds a card for each cached SecretGoodsData, all at once
 * when GameSetting.UILD is set and one card per frame otherwise. With no cached list, it asks the
 * server and waits for ReNewSecretMillDone to build the cards. A card click opens a confirm prompt
 * and stores the card and its data in clickObj and clickGoodData. BuyOkClick then charges rmb,
 * reports the purchase, marks the card bought and grants the goods locally. Update keeps the
 * balance and the countdown current.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
/// <summary>
/// One shop entry. goodsData[0] holds a type string such as cash_500, and isBuyed is 1 once bought.
/// </summary>
public class SecretGoodsData {

	public long ID;

	public int price;

	public string[] goodsData;

	public int goodCount;

	public short isBuyed;
}
public class SecretMill : MonoBehaviour {

	public GameObject dragPanel;
	public GameObject goodsSource;
	List<GameObject> goodsList;
	GameObject myHome;
	public UIGrid grid;
	public GameObject UIObj;
	public UILabel rmbNum;
	public GameObject buyTishi;
	public UILabel leftTime;
	GameObject clickObj;
	public static int millOpenLevel;
	public static SecretGoodsData clickGoodData = null;
	public static byte isSecretMill;
	/// <summary>
	/// The closing moment on the Time.realtimeSinceStartup clock. Remaining time is this value
	/// minus the current one.
	/// </summary>
	public static float secretMillTime;
	GameObject temp;
	GameObject myMill;
	public GameObject centerUI;
	public GameObject loadingObj;
	public static int refreshGold;
	public UILabel refreshNumLabel;


	public StartBj startBj;
	bool isStart;
	public void changeScreen1(){
		UITool.OpenUI (startBj.gameObject);
		startBj.endDH1 ();
	}
	void Start () {
		if(GameSetting.UILD){
			temp= Resources.Load ("UI/prefab/home/Mill")as GameObject;
			// With UILD, the Mill panel is built hidden up front, so OpenMill only needs to show
			// it.
			myMill=NGUITools.AddChild (centerUI,temp);
			UITool.CloseUI(myMill);
			temp=null;
		}
        TeacherData.screen = "secretmill";
		PartSkinLoader.instance.AllClear ();
		myHome = GameObject.Find ("homeMain2D");
		if(Player.Instance.secretGoodsList!=null&&Player.Instance.secretGoodsList.Count!=0)
		{
			if(GameSetting.UILD){
				initSecretMillGoods();
			}
		    else{
				StartCoroutine(initMySecretMillGoods());
			}

		}else{
			SendSecretMillGood();
		}
		initRmbNum ();
		
	}
	
	IEnumerator initMySecretMillGoods(){
		refreshNumLabel.text = refreshGold.ToString ();
		UITool.CloseUI (loadingObj);
        goodsList = new List<GameObject>();
        foreach (SecretGoodsData secretGoodsData in Player.Instance.secretGoodsList)
        {
			// Ally goods are skipped below home level 20 and get no card.
			if(secretGoodsData.goodsData[0].ToString().Contains("berg")){
				if(Player.Instance.levelHome<20){
					Debug.LogError("skip berg !!"+ secretGoodsData.goodsData[0].ToString());
					continue;
				}
			}
            // 创建神秘Mill商店中的所有商品
            GameObject cc = NGUITools.AddChild(grid.gameObject, goodsSource);
            cc.SetActive(true);
            // The object name carries the ID, so BuySecreGoodClick can find the data for a clicked
            // card.
            cc.name = secretGoodsData.ID.ToString();
            cc.SendMessage("initGood", secretGoodsData);
            goodsList.Add(cc);
			initDragPanel();
			// One card is added per frame. The grid is reflowed after each card and once more at
			// the end.
			yield return null;
        }
		initDragPanel ();
	}
	
	void initSecretMillGoods()
	{
		refreshNumLabel.text = refreshGold.ToString ();
		UITool.CloseUI (loadingObj);
		goodsList = new List<GameObject> ();
		foreach (SecretGoodsData secretGoodsData in Player.Instance.secretGoodsList) {
			if(secretGoodsData.goodsData[0].ToString().Contains("berg")){
				if(Player.Instance.levelHome<20){
					Debug.LogError("skip berg !!"+ secretGoodsData.goodsData[0].ToString());
					continue;
				}
			}
			// Clones sit beside goodsSource rather than under grid, at zero offset and unit scale.
			GameObject cc=(GameObject) Instantiate(goodsSource) as GameObject;
			cc.SetActive (true);
			cc.transform.parent=goodsSource.transform.parent;
			cc.transform.localPosition=Vector3.zero;
			cc.transform.localScale = Vector3.one;
			cc.name=secretGoodsData.ID.ToString();
			cc.SendMessage("initGood",secretGoodsData);
			goodsList.Add(cc);
		}
		initDragPanel ();
	}

	void Update () {
		leftTime.text = Localization.instance.Get ("secretlefttimelabel") + SecondToTime ((int)( secretMillTime - Time.realtimeSinceStartup));

		rmbNum.text=UITool.getLongToString(Player.Instance.rmb);
		// The intro animation starts on the first Update only.
		if(!isStart){
			startBj.startDH ();
			isStart=true;
		}
	}

	public void initDragPanel(){
		dragPanel.transform.localPosition=Vector3.zero;
		Vector4 tempV4=dragPanel.GetComponent<UIPanel> ().clipRange;
		// Keeps the clip size but zeroes its offset, which scrolls the list back to the start.
		dragPanel.GetComponent<UIPanel> ().clipRange=new Vector4(0f,0,tempV4.z,tempV4.w);
		grid.repositionNow = true;
	}

	void initRmbNum ()
	{
		rmbNum.text=UITool.getLongToString(Player.Instance.rmb);
		leftTime.text = Localization.instance.Get ("secretlefttimelabel") + SecondToTime ((int)(secretMillTime - Time.realtimeSinceStartup));
	}

	public void BuySecreGoodClick(GameObject obj){
		SecretGoodsData secretGoodsData=new SecretGoodsData();
		foreach (SecretGoodsData ll in Player.Instance.secretGoodsList) {
			if(obj.name==ll.ID.ToString()){
                if (secretGoodsData != null && secretGoodsData.isBuyed == 1)
                {
                    //already buy had
                    return;
                }
				secretGoodsData=ll;
				break;
			}
		}
		if(secretGoodsData!=null){
			//buy item
            if (secretGoodsData.isBuyed == 1)
            {
                return;
            }
			// With enough rmb, the confirm prompt opens and a back-key handler is pushed to close
			// it. Otherwise the Mill panel opens.
			if(Player.Instance.rmb>=secretGoodsData.price)
			{
				UITool.OpenUI(buyTishi);
				buyTishi.GetComponent<AnimUILogic>().start();
				clickObj=obj;
                clickGoodData = secretGoodsData;
				CloseManager.PushEvent(new CloseManager.BackEvent(cancelClickBackKey));
			}else
			{
				OpenMill();
			}
		}
	}
	
	public void returnHome()
	{
		Load.init("home",false);
		Load.isHomeLoad = true;
		if(GameSetting.UILD){
  			// With UILD the game goes through the load scene. Otherwise the transition animation
  			// is played here.
  			Application.LoadLevel("load");
		}else{
			changeScreen1();
		}
	}

	public void OpenMill(){
		if(myMill==null){
			temp= Resources.Load ("UI/prefab/home/Mill")as GameObject;
			myMill=NGUITools.AddChild (centerUI,temp);
			temp=null;
		}
		UITool.OpenUI (myMill);
		myMill.SendMessage("init");
		myMill.SendMessage("initDragPanel");
		// OpenMill differs from OpenMyMill only by this extra initshopTishi message.
		myMill.SendMessage("initshopTishi");
	}
	public void OpenMyMill(){
		if(myMill==null){
			temp= Resources.Load ("UI/prefab/home/Mill")as GameObject;
			myMill=NGUITools.AddChild (centerUI,temp);
			temp=null;
		}
		UITool.OpenUI (myMill);
		myMill.SendMessage("init");
		myMill.SendMessage("initDragPanel");
	}

	public void CloseMill(){
		UITool.CloseUI (myMill);
		initRmbNum();
	}

	public void BuyTishiClose(){
		cancelClickBackKey();
		CloseManager.DoTuchClose();
	}
	public void cancelClickBackKey(){
		buyTishi.GetComponent<AnimUILogic>().close();
	}
	public void BuyOkClick ()
	{
		string[] goodsData = (clickGoodData.goodsData [0] as string).Split ('_');
		// Part goods are refused while partsPlayer reports full, before any rmb is spent.
		if (Player.Instance.partsPlayer.isMax () && 0 == string.Compare (goodsData [0], "part")) {
			TipsLogic.getTipsLogic().addTips(Localization.instance.Get("maxCont"));
			return;				
		}
		// The balance is reduced first, so the request carries the remaining rmb.
		Player.Instance.addRmb(-clickGoodData.price,"BUY_BLACK_ITEM");
		ShopMessage.INSTANCE.BuySecretGood (clickGoodData.ID, Player.Instance.rmb);
		initRmbNum ();
		clickGoodData.isBuyed = 1;
        clickObj.GetComponent<InitSecretGood>().SetBuyed();
		UITool.CloseUI (buyTishi);
		// Each type is granted locally. Cash and exp use the amount in the string, while chip,
		// berg and unpart use goodCount.
		if (0 == string.Compare (goodsData [0], "cash")) {
			Player.Instance.addMoney (int.Parse (goodsData [1] as string));
		}
		if (0 == string.Compare (goodsData [0], "chip")) {
			Player.Instance.moodGame.addMood(goodsData[1]as string,clickGoodData.goodCount);
		}
		if (0 == string.Compare (goodsData [0], "berg")) {
			Player.Instance.bergGame.addBerg(int.Parse(goodsData[1]as string),clickGoodData.goodCount);
		}
		if (0 == string.Compare (goodsData [0], "unpart")) {
			Parts fp = Player.Instance.partsDadaManage.addPartsGame1 (7, int.Parse (goodsData [1] as string), 1, 0, null);
			Player.Instance.partsPlayer.addMyPartsNum(fp,clickGoodData.goodCount);
		}
		if (0 == string.Compare (goodsData [0], "exp")) {
			Player.Instance.addExp (int.Parse (goodsData [1] as string));
		}
		

	}

    /// <summary>
    /// 计算剩余时间
    /// </summary>
    /// <param name="seconds"></param>
    /// <returns></returns>
	string SecondToTime(int seconds)
	{
		// Past the closing time the value is negative, so it shows as zero.
		if (seconds <= 0) {
			seconds = 0;
		}
		TimeSpan ts = new TimeSpan (0, 0, seconds);
		// Hours come from TotalHours, so they are not capped at 23. For example, 3725 s gives 1 h
		// 2 min 5 s, and 90000 s gives 25 h 0 min 0 s.
		string result = (int)ts.TotalHours + Localization.instance.Get ("hour") + ts.Minutes + Localization.instance.Get ("minute") + ts.Seconds + Localization.instance.Get ("second");
		return result;
	}

    public void ReNewClick()
    {
		// Clicks are ignored while a list request is pending. After that, too little rmb for
		// refreshGold opens the Mill panel instead.
		if (loadingObj.activeSelf) {
			return;	
		}
		if (Player.Instance.rmb < refreshGold) {
			OpenMill();			
			return;
		}
		//刷新按钮
		if((int)(secretMillTime-Time.realtimeSinceStartup)<=0)
		{
			//时间为负 秘密商店关闭
			TipsLogic.getTipsLogic().addTips(Localization.instance.Get("secretmillhaslost"));

			return;
		}
		// The cached data and the old cards are dropped before the new request is sent.
		Player.Instance.secretGoodsList.Clear();
		if(goodsList!=null)
		{
			for(int i=0;i<goodsList.Count;i++)
			{
				Destroy(goodsList[i]);
			}
		}
		SendSecretMillGood();

    }

	void SendSecretMillGood(){
		UITool.OpenUI (loadingObj);
		ShopMessage.INSTANCE.SendSecretGoodsList(1);
	}

	//服务器返回刷新成功后刷新神秘商店
	public void ReNewSecretMillDone()
	{
		// Rebuilds all cards at once, whatever UILD is set to.
		UITool.CloseUI (loadingObj);
		//初始化神秘商店界面 
		initSecretMillGoods();
	}

}
