/*
 * Runs the world guild screen: a search tab that lists guilds by name or by cup, level and
 * language filters, and a create tab that builds a new guild and offers a diamond prompt when gold
 * is short. Requests go out through Player.Instance.myunion and finish asynchronously. searchState
 * marks the current search, so only the matching Done callback draws its results. The static flags
 * canViewGuild and isCreateGuild are raised from outside and consumed by Update. Filter values and
 * iconInt change through the plus and minus handlers, and Update mirrors them to labels every
 * frame while their panel is open.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WorldGuildManage: MonoBehaviour 
{
	public static int createGuildMoney=80000;
	/// <summary>
	/// When a view result arrives, this chooses between the guild opened from an invitation
	/// (myOther) and the guild picked from the list.
	/// </summary>
	public static bool isInvCheck=false;


	public GameObject searchObj;
	public GameObject loadingObj;
	public UILabel searchLabel;
	public GameObject lessGuildObj;
	public GameObject guildGridObj;
	private UIGrid guildGrid;
	public UIPanel dragPanel;
	/// <summary>
	/// The clip y is captured in Awake so initDragPanel can scroll the list back to its starting
	/// position.
	/// </summary>
	private float y;
	private GameObject temp;
	public GameObject searchTopObj;
	public int topNeedCup=0;
	public int topNeedLevel=0;
	public int topAreaSet=0;
	public UILabel needCupLabel;
	public UILabel needLevelLabel;
	public UILabel areaSetLabel;
	public UILabel setNeedCupLabel;
	public UILabel setNeedLevelLabel;
	public UILabel setAreaSetLabel;
	public UIButton setGuildBtn;
	public UISprite setGuildBtnBg;
	private List<GameObject> guildObjects=new List<GameObject>();
	/// <summary>
	/// 0 is the first listing, 1 a name search and 2 a filter search. Each request sets it first,
	/// so a late reply for an earlier search is not drawn.
	/// </summary>
	public int searchState=0;
	private List<Union> guildsList;
	public GameObject guildCont;
	public static bool canViewGuild=false;
	public GameObject viewSyncObj;
	private Union selectUnion;
	/// <summary>
	/// 1 after a view request and 0 after a join request; Update uses it to decide what
	/// canViewGuild means.
	/// </summary>
	private byte type;
	public GameObject setObj;
	public UILabel setGuildInputText;
	public UILabel setUnionNotice;
	/// <summary>
	/// Each slot holds an icon variant from 1 to 5. For example, slot 0 with value 3 gives the
	/// sprite name "icon13".
	/// </summary>
	public int[] iconInt=new int[3];
	public UISprite[] icons=new UISprite[3];
	public UISprite[] editIcons=new UISprite[3];
	public List<UILabel> titleList;

	private Color activitColor=Color.white;
	private Color noColor=new Color(184.0F/255.0F,221.0F/255.0F,1.0F,1.0F);
	/// <summary>
	/// 0 is the search tab and 1 the create tab. It starts at -1 so the first SerachGuildClick
	/// always runs.
	/// </summary>
	private int select=-1;
	public List<UISprite> titleSpriteList;
	/// <summary>
	/// myLanguage is sent when a guild is created, and myLanguageSet is the search filter. "-1"
	/// means no language, the same value ExchangeArea returns for index 0.
	/// </summary>
	private string myLanguage="-1";
	private string languageShow="world";
	private string myLanguageSet="-1";
	private string languageShowSet="world";
	public GameObject setSyncLoading;
	public UILabel setSyncLoadingLabel;
	/// <summary>
	/// Raised from outside: 1 means success, any other non-zero value means failure, and 0 means
	/// nothing is pending.
	/// </summary>
	public static int isCreateGuild=0;
	public GameObject ui;

	private GameObject myMill;
	private GameObject temp1;
	public UILabel createGuildMoneyLabel;

	public static bool isJoinGuild=false;
	private List<GameObject> tipsObj=new List<GameObject>();

	public List <GameObject> selectList;
	public GameObject areaObject;
	public GameObject invLogTishi;
	public GuildRoot gRoot;
	public GameObject invNotice;

	void Awake ()
	{
		y=dragPanel.clipRange.y;
	}

	
	// Use this for initialization
	void Start () {
		// Builds the Mill panel once, hidden, so rmbOk can open it when the player lacks diamonds.
		temp1=Resources.Load("UI/prefab/home/Mill") as GameObject;
		myMill=NGUITools.AddChild(ui,temp1);
		UITool.CloseUI(myMill);
		temp1=null;
	}

	public void initInvLogTishi()
	{
		bool a=Player.Instance.myunion.isNoReadInv();
		if(a)
		{

			UITool.OpenUI(invLogTishi);

		}
		else
		{
			UITool.CloseUI(invLogTishi);
		}
	}
	
	public void Init()
	{
		// Opening the search tab resets the filters. searchState 0 then makes FirstSearchGuildDone
		// the callback that draws the first list.
		SerachGuildClick();
		Player.Instance.myunion.otherList.Clear();
		searchState=0;
		OpenLoading();
		Player.Instance.myunion.searchUnion(0, null);
		for(int i=0;i<iconInt.Length;i++)
		{
			// The integer Range excludes its upper bound, so this gives 1 to 5, the same range
			// IconAdd and IconReduce wrap within.
			int a=UnityEngine.Random.Range(1,6); 
			iconInt[i]=a;
		}
		isCreateGuild=0;
		isJoinGuild=false;
		createGuildMoneyLabel.text=createGuildMoney.ToString();
		initInvLogTishi();
	}

	void Update()
	{
		if(searchTopObj.activeSelf)
		{
			needCupLabel.text=topNeedCup.ToString();
			needLevelLabel.text=topNeedLevel.ToString();
			areaSetLabel.text=languageShowSet;
		}
		if(setObj.activeSelf)
		{
			setNeedCupLabel.text=topNeedCup.ToString();
			setNeedLevelLabel.text=topNeedLevel.ToString();
			setAreaSetLabel.text=languageShow;
			for(int i=0;i<icons.Length;i++)
			{
				icons[i].spriteName= "icon"+(i+1)+iconInt[i].ToString();
				icons[i].SpritWH();
				editIcons[i].spriteName="icon"+(i+1)+iconInt[i].ToString();
				editIcons[i].SpritWH();
			}

		}
		if(canViewGuild)
		{
			canViewGuild=false;
			UITool.CloseUI(viewSyncObj);
			if(type==1)
			{
				if(isInvCheck)
				{
					Union or=Player.Instance.myunion.myOther;
					if(or!=null)
					{
					 	UITool.OpenUI(guildCont);
						guildCont.SendMessage("init",or);
					}
					
				}
				else
				{
					// The guild view opens only if myunion still finds the union by id, but
					// guildCont is initialised with selectUnion itself.
					Union a=Player.Instance.myunion.getUnion(selectUnion.id);
					if(a!=null)
					{
						UITool.OpenUI(guildCont);
						guildCont.SendMessage("init",selectUnion);
					}
				}
				
			}
			else if(type==0 )
			{
				// A join also needs isJoinGuild, raised from outside, before the common guild view
				// opens.
				if(isJoinGuild)
				{
					isJoinGuild=false;
					if(GameObject.Find("guild")!=null)
					{
						GameObject.Find("guild").SendMessage("OpenCommonGuild");
					}
				}
			}
		}

		if(isCreateGuild!=0)
		{
			UITool.CloseUI(setSyncLoading);
			if(isCreateGuild==1)
			{
				if(TipsLogic.getTipsLogic()!=null)
					TipsLogic.getTipsLogic().addTips(Localization.instance.Get("createguildsuccess"));
				// Clears the diamond route so a later creation must confirm diamonds again.
				if(isRmb){
					isRmb=false;
				}
				if(GameObject.Find("guild")!=null)
				{
					GameObject.Find("guild").SendMessage("OpenCommonGuild");
				}
			}
			else
			{
				if(TipsLogic.getTipsLogic()!=null)
					TipsLogic.getTipsLogic().addTips(Localization.instance.Get("createguildfailure"));
			}
			isCreateGuild=0;
			Invoke("CloseSync",2);
			// After a successful creation, isAddUnion is expected to report membership, so this
			// disables the create button.
			InitCreateLabel();
			
		}
		
	}

	private void CloseSync()
	{
		UITool.CloseUI(setSyncLoading);
	}

	void OpenLoading()
	{
		UITool.OpenUI(loadingObj);
	}

	public void SerachGuildClick()
	{
		// Clicking the tab that is already active does nothing, so filters typed there are not
		// reset.
		if(select!=0)
		{
			select=0;
			changeLabelButton();
			UITool.OpenUI(searchObj);
			UITool.CloseUI(setObj);
			initIndex();
			UITool.CloseUI(lessGuildObj);
			searchLabel.text=Localization.instance.Get("inputsearchguildname");
		}

	}

	public void SetGuildClick()
	{
		if(select!=1)
		{
			select=1;
			changeLabelButton();
			UITool.OpenUI(setObj);
			UITool.CloseUI(searchObj);
			InitCreateLabel();
			UITool.CloseUI(setSyncLoading);
		}

	}

	public void InitCreateLabel()
	{
		// A player already in a union sees the create button greyed out and a red message instead
		// of the name prompt.
		if(Player.Instance.myunion.isAddUnion())
		{
			setGuildBtn.isEnabled=false;
			setGuildBtnBg.color=new Color(128.0F/255.0F,128.0F/255.0F,128.0F/255.0F);
			setGuildInputText.text=Localization.instance.Get("needexitoldguild");
			setGuildInputText.color=new Color(255.0F/255.0F,60.0F/255.0F,60.0F/255.0F);
		}
		else
		{
			setGuildBtn.isEnabled=true;
			setGuildBtnBg.color=Color.white;
			setGuildInputText.text=Localization.instance.Get("pleaseinputname");
			setGuildInputText.color=Color.white;
		}
		
		setUnionNotice.text="";
		initIndex();
		setNeedCupLabel.text=topNeedCup.ToString();
		setNeedLevelLabel.text=topNeedLevel.ToString();
		setAreaSetLabel.text=languageShow;
	}

	private void initIndex()
	{
		topNeedCup=0;
		topNeedLevel=0;
		topAreaSet=0;
		myLanguage="-1";
		myLanguageSet="-1";
		initSelect();
	}
	
	//第一次搜索公会
	public void FirstSearchGuildDone()
	{
		if(searchState!=0)
			return;
		ClearGuildItems();
		initDragPanel();
		ShowGuildItems();
	}

	public void initDragPanel()
	{
		// Resets the list to local y 60 and the clip origin to x 0 and the stored y, keeping the
		// clip's width and height.
		dragPanel.gameObject.transform.localPosition=new Vector3(0,60,0);
		Vector4 v4=dragPanel.clipRange;
		dragPanel.clipRange=new Vector4(0,y,v4.z,v4.w);
	}

	//展示公会项
	private void ShowGuildItems()
	{
		UITool.CloseUI(loadingObj);
		temp=Resources.Load("UI/prefab/guild/guildItem") as GameObject;
		guildsList=Player.Instance.myunion.otherList;
		for(int i=0;i<guildsList.Count;i++)
		{
			// Each item is named by its list index and receives its Union through an "init"
			// message.
			GameObject tmp=(GameObject)NGUITools.AddChild(guildGridObj,temp);
			tmp.name=i.ToString();
			tmp.SendMessage("init",guildsList[i]);
			guildObjects.Add(tmp);
		}

		if(guildGrid==null)
		{
			guildGrid=guildGridObj.GetComponent<UIGrid>();
		}
		// The grid applies the new layout on its next update, after all items have been added.
		guildGrid.repositionNow=true;
	}
	
	public void searchStrClick()
	{
		if(searchLabel.text==null||searchLabel.text==string.Empty)
		{
			if(TipsLogic.getTipsLogic()!=null)
				TipsLogic.getTipsLogic().addTips(Localization.instance.Get("searchguildnamedontnull"));
			return;
		}
		ClearGuildItems();
		OpenLoading();
		string str=searchLabel.text;
		Player.Instance.myunion.otherList.Clear();
		// Setting this before the request means FirstSearchGuildDone and TopSearchGuildDone now
		// ignore their replies.
		searchState=1;
		Player.Instance.myunion.searchUnion(1,str);
	}

	public void StrSearchGuildDone()
	{
		if(searchState!=1)
			return;
		ShowGuildItems();
	}

	public void searchTopClick()
	{
		UITool.OpenUI(searchTopObj);
	}

	public void searchTopOkClick()
	{
		CloseSearchTop();
		ClearGuildItems();
		OpenLoading();
		Player.Instance.myunion.otherList.Clear();
		searchState=2;
		// The filters go as "cup|level|language". For example, cup 400, level 20 and no language
		// give "400|20|-1".
		string str=topNeedCup+"|"+topNeedLevel+"|"+myLanguageSet;
		Player.Instance.myunion.searchUnion(2,str);
	}
	
	//条件搜索公会
	public void TopSearchGuildDone()
	{
		if(searchState!=2)
			return;
		ShowGuildItems();
	}

	private void ClearGuildItems()
	{
		if(guildObjects!=null)
			if(guildObjects.Count!=0)
			{
				for(int i=0;i<guildObjects.Count;i++)
				{
					// DestroyImmediate removes the items at once, so a new list built in the same
					// frame does not lay out beside the old one.
					UnityEngine.GameObject.DestroyImmediate(guildObjects[i]);
				}
				guildObjects.Clear();
			}
		
	}

	public void TopNeedCupAdd()
	{
		// Steps of 200 between 0 and 2000. At 1800 one add reaches 2000, and any further add is
		// ignored.
		if(topNeedCup>=2000)
		   return;
		topNeedCup+=200;
	}
	public void TopNeedCupReduce()
	{
		if(topNeedCup<=0)
		   return;
		topNeedCup-=200;
	}
	public void TopNeedLevelAdd()
	{
		// Steps of 10 between 0 and 100.
		if(topNeedLevel>=100)
		   return;
		topNeedLevel+=10;
	}
	public void TopNeedLevelReduce()
	{
		if(topNeedLevel<=0)
		   return;
		topNeedLevel-=10;
	}
	public void TopAreaAdd()
	{
		// Wraps through 0, 1 and 2: adding at 2 gives 0, and TopAreaReduce at 0 gives 2.
		if(topAreaSet>=2)
		{
			topAreaSet=0;
			return;
		}
		topAreaSet++;
	}
	public void TopAreaReduce()
	{
		if(topAreaSet<=0)
		{
			topAreaSet=2;
			return;
		}
		topAreaSet--;
	}

	public void CloseSearchTop()
	{
		UITool.CloseUI(searchTopObj);
	}

	string ShowArea(int areaIndex)
	{
		// Index 0 and any unknown index both show the localized "worldstr".
		string areaWord=Localization.instance.Get("worldstr");
		switch (areaIndex)
		{
		case 0:
			areaWord=Localization.instance.Get("worldstr");
			break;
		case 1:
			areaWord=Localization.instance.Get("chinesestr");
			break;
		case 2:
			areaWord=Localization.instance.Get("englishstr");
			break;
		default:
			break;
		}
		return areaWord;
	}

	string ExchangeArea(int oldArea)
	{
		// Turns an area index into a language code. Index 0 and unknown values give "-1".
		string areaWord="-1";
		switch (oldArea)
		{
		case 0:
			areaWord="-1";
			break;
		case 1:
			areaWord="Chinese";
			break;
		case 2:
			areaWord="English";
			break;
		default:
			break;
		}
		return areaWord;
	}

	public void ViewGuildCont(Union union)
	{
		isInvCheck=false;
		canViewGuild=false;
		// Starts the fetch and shows the sync overlay. Update opens guildCont once canViewGuild is
		// raised.
		Player.Instance.myunion.checkOtherUnion(union);
		UITool.OpenUI(viewSyncObj);
		selectUnion=union;
		type=1;
	}

	public void ViewGuildContInv(long id)
	{
		isInvCheck=true;
		canViewGuild=false;
		UnionMessage.INSTANCE.SendUnionCheckOther(id);
		UITool.OpenUI(viewSyncObj);
		type=1;
		// With no network no reply will come, so the flag is raised here and Update finishes the
		// view on the next frame.
		if(!BeelzebubRpcClient.getIsNet())
		{
			canViewGuild=true;
		}
	}

	public void JoinGuild(Union union)
	{
		canViewGuild=false;
		Player.Instance.myunion.addInUnion(union.id);
		UITool.OpenUI(viewSyncObj);
		type=0;
	}

	public void ShowJoinTips(GameObject joinTip)
	{
		// Only one join tip is open at a time. Earlier tips are closed and forgotten before the
		// new one is shown.
		CloseAllJoinips();
		tipsObj.Add(joinTip);
		UITool.OpenUI(joinTip);
	}

	public void CloseAllJoinips()
	{
		if(tipsObj!=null)
			if(tipsObj.Count!=0)
			{
				foreach (GameObject tip in tipsObj)
				{
					UITool.CloseUI(tip);
				}
				tipsObj.Clear();
			}
	}
	#region 创建公会
	public void CreateGuildClick()
	{

		// Rejects an empty name as well as the unchanged placeholder text set by InitCreateLabel.
		if(setGuildInputText.text==null
		   ||setGuildInputText.text==string.Empty
		   ||setGuildInputText.text==Localization.instance.Get("pleaseinputname"))
		{
			if(TipsLogic.getTipsLogic()!=null)
				TipsLogic.getTipsLogic().addTips(Localization.instance.Get("inputcreateguildname"));
			return;
		}
		string notice="";
		if(setUnionNotice.text!=null&&setUnionNotice.text!=string.Empty){

			// The notice may be at most 220 characters. An empty notice is sent as "".
			if(setUnionNotice.text.ToCharArray().Length<=220)
			{
				notice=setUnionNotice.text;
			}
			else
			{
				if(TipsLogic.getTipsLogic()!=null)
					TipsLogic.getTipsLogic().addTips(Localization.instance.Get("guildnoticeconttoolong"));
				return;
			}
		}
		string guildName=setGuildInputText.text;
		// Either the player has enough gold or rmbOk has confirmed paying the shortfall in
		// diamonds.
		if(Player.Instance.money>=createGuildMoney||isRmb){
			//不转换
			string lan=myLanguage;
			// The three chosen icon sprite names are joined with "|", for example
			// "icon13|icon21|icon35".
			string guildIcons=icons[0].spriteName+"|"+icons[1].spriteName+"|"+icons[2].spriteName;
			if(BeelzebubRpcClient.getIsNet())
			{
				// The reply comes back through isCreateGuild, which Update handles.
				Player.Instance.myunion.createUnion(guildName,lan,topNeedLevel,topNeedCup,guildIcons,notice);
				UITool.OpenUI(setSyncLoading);
				setSyncLoadingLabel.text=Localization.instance.Get("syncloadingwait");
			}
			else
			{
				setSyncLoadingLabel.text=Localization.instance.Get("createguildsuccess");
				// Offline, the cost is charged locally at once: the full gold price, plus useRmb
				// diamonds when the diamond route was confirmed.
				Player.Instance.addMoney(-createGuildMoney);
				if(isRmb){
					Player.Instance.addRmb(-useRmb,"CREATE_CLUB");
					isRmb=false;
				}
			}

		}
		else
		{
			//提示是否花钱买
			UITool.OpenUI(rmbTishi);
			rmbTishiMoneyLabel.text=(createGuildMoney-Player.Instance.money).ToString();
			// Integer division converts the gold shortfall into diamonds. With a price of 80000,
			// 50000 gold and a rate of 100, the label shows 30000 and useRmb is 300. A shortfall
			// of 50 gives 0, which is raised to 1.
			useRmb=(createGuildMoney-(int)Player.Instance.money)/Player.Instance.pointManage.getMoneyToRmb();
			if(useRmb<1)
				useRmb=1;
			rmbTishirmbLabel.text=useRmb.ToString();
			if(Player.Instance.rmb>=useRmb)
				rmbTishirmbLabel.color=Color.white;
			else
				rmbTishirmbLabel.color=Color.red;
			CloseManager.BackEvent e=new CloseManager.BackEvent(rmbTishiBack);
			// Registering rmbTishiBack lets the back action close the diamond prompt.
			CloseManager.PushEvent(e);

		}
	}
	
	public void IconAdd(GameObject obj)
	{
		// The button's name holds the icon slot index. Values wrap from 5 to 1 here, and from 1 to
		// 5 in IconReduce.
		int a=int.Parse(obj.name);
		if(iconInt[a]>=5)
		{
			iconInt[a]=1;
			return;
		}
		iconInt[a]++;
	}

	public void IconReduce(GameObject obj)
	{
		int a=int.Parse(obj.name);
		if(iconInt[a]<=1)
		{
			iconInt[a]=5;
			return;
		}
		iconInt[a]--;
	}
	#endregion
	
	public void BackHome()
	{
		//在World里退出界面到home
		if (Player.Instance.myunion.myUnion==null)
		{
			// Without a union the player goes back to the home scene through the load scene;
			// otherwise the guild view is shown.
			Load.init("home",false);
			Load.isHomeLoad=true;
			Application.LoadLevel("load");
		}
		else
		{
			gRoot.OpenCommonGuild();
		}
	}

	private void changeLabelButton()
	{
		// Highlights the tab whose index equals select. titleSpriteList needs at least as many
		// entries as titleList.
		for(int i=0;i<titleList.Count;i++)
		{
			if(i==select)
			{
				titleList[i].color=activitColor;
				titleSpriteList[i].spriteName="tabbtnpressed";
			}
			else
			{
				titleList[i].color=noColor;
				titleSpriteList[i].spriteName="tabbtn";
			}
		}
	}
	
	public void BackWorldGuild()
	{
		UITool.CloseUI(guildCont);
	}

	/// <summary>
	/// Set by rmbOk when the player accepts paying in diamonds, so CreateGuildClick passes its gold
	/// check on the retry.
	/// </summary>
	private bool isRmb=false;
	public GameObject rmbTishi;
	public UILabel rmbTishiMoneyLabel;
	public UILabel rmbTishirmbLabel;
	private int useRmb=0;
	public void rmbOk()
	{
		// With enough diamonds the creation is retried with isRmb set. Otherwise the Mill panel
		// opens.
		if(Player.Instance.rmb>=useRmb)
		{
			isRmb=true;
			UITool.CloseUI(rmbTishi);
			CreateGuildClick();
		}
		else
		{
			UITool.OpenUI(myMill);
			myMill.SendMessage("init");
		}
	}

	public void rmbTishiBack()
	{
		UITool.CloseUI(rmbTishi);
		CloseManager.DoTuchClose();
	}

	public void setMyLanage(string s,string show)
	{
		GameObject obj=GameObject.Find("MyGuildPanel");
		// When MyGuildPanel exists, the choice goes to it and this screen's language values stay
		// the same.
		if(obj!=null){
			MyGuildManage my=obj.GetComponent<MyGuildManage>();
			my.initshow(s);
		}
		else
		{
			myLanguage=s;
			myLanguageSet=s;
			languageShow=show;
			languageShowSet=show;
		}
		for(int i=0;i<selectList.Count;i++)
		{
			UITool.CloseUI(selectList[i]);
		}
	}


	public void initSelect()
	{
		languageShow=Localization.instance.Get("Lworld");
		languageShowSet=Localization.instance.Get("Lworld");
		for(int i=0;i<selectList.Count;i++)
		{
			UITool.CloseUI(selectList[i]);
		}
		// The last selectList entry is the default "world" marker, so the list must not be empty.
		UITool.OpenUI(selectList[selectList.Count-1]);

	}
	public void openSelectArea()
	{
		UITool.OpenUI(areaObject);
	}
	public void closeSelectArea()
	{
		UITool.CloseUI(areaObject);
	}

	public void setSelect(int num)
	{
		for(int i=0;i<selectList.Count;i++)
		{
			UITool.CloseUI(selectList[i]);
		}
		// num indexes selectList directly and must lie within its bounds.
		UITool.OpenUI(selectList[num]);
	}

	public void OpenNoticeUI()
	{
		UITool.OpenUI(invNotice);
		invNotice.GetComponent<InvNoticeUI>().init();
	}

}
