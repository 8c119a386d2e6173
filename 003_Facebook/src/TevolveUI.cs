/*
 * Drives the part-evolution panel for the selected robot part, in either personal or union mode
 * depending on Logic.isUnion. initUI fills the experience bar, labels, quality badges and a
 * preview of stat gains toward the next stage. dragTevolve and showTevolve feed material parts
 * into evolve experience, and Update animates the bar toward the new value. evolveLogic spends
 * money, or premium currency after the confirm dialog, to raise the part one stage. It either
 * bumps addQuality in place or swaps in a new part built from evolveId, then plays the
 * before/after icon animation through openDh.
 */
using UnityEngine;
using System.Collections.Generic;

public class TevolveUI : MonoBehaviour {

	public GameObject iconSprite;

	public GameObject iconSpriteDh1;
	public GameObject iconSpriteDh2;
	public GameObject iconDH;

	public UILabel name;
	public UILabel level;

	public UILabel dragTishi;

	public UISprite expSprite;
	public UISprite expShowSprite;

	public GameObject rmbUI;
	public	UILabel rmbTishiMoneyLabel;
	public UILabel rmbTishirmbLabel;

	public UILabel helpLabel;
	public UILabel wzLabel;

	public UISprite mb1;
	public UILabel lb1;

	public UISprite mb2;
	public UILabel lb2;


	public GameObject okObject;
	public UILabel moneyLabel;
	public UILabel needMoneyLabel;

	/// <summary>
	/// Multiplier for a material's getUseEvolveExp in dragTevolve and the count removed from
	/// inventory; set through AddNumObjectOk.
	/// </summary>
	public int dragNum=1;
	public GameObject addNumObject;

	public GameObject cont;

	public UILabel fraNum;
	public UILabel atkNum;
	public UILabel defNum;
	public GameObject atkObj;
	public GameObject defObj;

	public UILabel atkLaebl;
	public UILabel defLaebl;

	public UILabel qLabel;

	Robot robot;
	Logic logic;

	int money;

	/// <summary>
	/// While true, Update steps expFillAmount by temp each frame until it reaches dhFill.
	/// </summary>
	bool isDh=false;
	float dhFill=0;
	float temp=0;

	Parts selectP;

	public GameObject dragTip;
	public UILabel maxedQuality;

	/// <summary>
	/// Debounce flag for evolveLogic, reset by SetIsCanDown 0.5 s after each accepted call.
	/// </summary>
	bool isCanDown=true;

	public GameObject dhBj;

	/// <summary>
	/// Parking position far off screen for the two animation icons; openDh moves the first one back
	/// to cur.
	/// </summary>
	Vector3 v = new Vector3 (0, 10000, -1000);
	Vector3 cur = new Vector3 (0, 0, -1000);

	/// <summary>
	/// Displayed ratio of evolveExp to the required amount, in 0..1 before Update scales it for the
	/// sprite.
	/// </summary>
	float expFillAmount=0;

	/// <summary>
	/// Set when the money-shortfall dialog opens; while true, evolveLogic's money check passes, and
	/// the personal branch charges useEvolveRmb.
	/// </summary>
	bool isEvolveRmb=false;
	int useEvolveRmb=0;

	// Use this for initialization
	void Awake () {
		// Cached once, so initUI must run before the drag, preview and evolve handlers, which also
		// rely on robot being set there.
		logic =GameObject.Find ("Logic").GetComponent<Logic> ();
	}

	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(isDh)
		{
			// temp is chosen in dragTevolve so this reaches dhFill in about 15 frames.
			expFillAmount+=temp;

			if(expFillAmount>=dhFill)
			{
				expFillAmount=dhFill;
				isDh=false;
			}
		}

		// Refreshes the cost text each frame while it is visible, so it follows any change in
		// getEvolveMoney.
		if(needMoneyLabel.gameObject.activeSelf)
		{
			needMoneyLabel.text=selectP.getEvolveMoney()+"";
		}

		// Both bars map a full 0..1 ratio onto 64% of the sprite's fill range.
		expSprite.fillAmount = expFillAmount*0.64f;

		if(expShowFillAmount>1)
		{
			expShowFillAmount=1;
		}
		expShowSprite.fillAmount = expShowFillAmount*0.64f;
	}

	public void initUI()
	{
		robot=Player.Instance.robotPlayer.selectRobot;

		Parts parts=robot.getParts(logic.selectType);
		selectP=parts;
		// Division by zero gives NaN when both values are 0, or infinity when only the required
		// amount is 0; the clamps below cover both.
		expFillAmount = parts.evolveExp/(float)parts.getEvolveExp();
		
		if(expFillAmount>1)
		{
			expFillAmount=1;
		}
		
		if(expFillAmount<0)
		{
			expFillAmount=0;
		}
		
		if (float.IsNaN(expFillAmount))
		{
			// Here NaN counts as full, unlike clearEvolve, which maps it to 0.
			expFillAmount=1;
		}
		
		
		initIconSprite(parts);

		level.text=Localization.instance.Get("process") +" "+parts.evolveExp+"/"+parts.getEvolveExp();

		// Below full, the panel shows where to get materials and hides the evolve button; when
		// full, the button appears unless the part is already titanium.
		if(expFillAmount<1)
		{
			dragTishi.text=Localization.instance.Get("evh1");
			UITool.OpenUI(helpLabel.gameObject);
			UITool.OpenUI(wzLabel.gameObject);
			helpLabel.text=parts.GetSourceText();
			UITool.CloseUI(okObject);

		}
		else
		{
			dragTishi.text=Localization.instance.Get("full");
			UITool.CloseUI(helpLabel.gameObject);
			UITool.CloseUI(wzLabel.gameObject);

			if(parts.getQualityType()!=Constant.QualityTYPE.TITANIUM)
			{
				UITool.OpenUI(okObject);
				moneyLabel.text=""+parts.getEvolveMoney();
				needMoneyLabel.text=""+parts.getEvolveMoney();
			}
			else
			{
				UITool.CloseUI(okObject);
			}
		}

		CloseDragTip();

		initMpUi(parts);
	}

	void initMpUi(Parts part)
	{
		// The quality index picks badge sprites by offset: index a shows sprite 5+a now and 5+a+1
		// next, so silver (2) gives "7" and "8".
		int a=(int)part.getQualityType();

		mb1.spriteName=(5+a)+"";

		// Index 4 is the top tier: next-stage widgets are hidden and the method returns before
		// initNextCont runs.
		if(a==4)
		{
			UITool.CloseUI(mb2.gameObject);
			UITool.CloseUI(lb2.gameObject);
			UITool.CloseUI(cont);

			UITool.OpenUI(helpLabel.gameObject);
			helpLabel.text=part.GetSourceText();
			UITool.OpenUI(wzLabel.gameObject);

			lb1.text=Localization.instance.Get ("titanium");

			UITool.CloseUI(level.gameObject);
			UITool.OpenUI(maxedQuality.gameObject);

			return;
		}
		else
		{
			UITool.OpenUI(mb2.gameObject);
			UITool.OpenUI(lb2.gameObject);
			UITool.OpenUI(level.gameObject);
			UITool.CloseUI(maxedQuality.gameObject);

			mb2.spriteName=(5+a+1)+"";
			UITool.OpenUI(cont);
		}

		if(a==0)
		{
			lb2.text=Localization.instance.Get ("copper");
			lb1.text=Localization.instance.Get ("iron");
		}
		else if(a==1)
		{
			lb2.text=Localization.instance.Get ("silver");
			lb1.text=Localization.instance.Get ("copper");
		}
		else if(a==2)
		{
	
			// Silver and gold have sub-steps +1 and +2 through addQuality, and only addQuality 2
			// moves to the next tier. Before that, the next badge stays on the same tier sprite,
			// e.g. silver with addQuality 0 shows "7" twice, labelled silver to silver+1.
			if(part.addQuality==2)
			{
				lb2.text=Localization.instance.Get ("gold");
				lb1.text=Localization.instance.Get ("silver")+"+2";
			}
			else if(part.addQuality==1)
			{
				lb2.text=Localization.instance.Get ("silver")+"+2";
				lb1.text=Localization.instance.Get ("silver")+"+1";
				mb2.spriteName="7";
			}
			else
			{
				lb2.text=Localization.instance.Get ("silver")+"+1";
				mb2.spriteName="7";
				lb1.text=Localization.instance.Get ("silver");
			}

		}
		else if(a==3)
		{
			if(part.addQuality==2)
			{
				lb2.text=Localization.instance.Get ("titanium");
				lb1.text=Localization.instance.Get ("gold")+"+2";
			}
			else if(part.addQuality==1)
			{
				lb2.text=Localization.instance.Get ("gold")+"+2";
				lb1.text=Localization.instance.Get ("gold")+"+1";
				mb2.spriteName="8";
			}
			else
			{
				lb2.text=Localization.instance.Get ("gold")+"+1";
				mb2.spriteName="8";
				lb1.text=Localization.instance.Get ("gold");
			}
		}

		initNextCont (part);
		
	}


	void initNextCont(Parts part)
	{
		UITool.CloseUI(atkObj);
		UITool.CloseUI(defObj);

		// Same rule as evolveLogic: silver or gold below +2 previews the same id with
		// addQuality+1, otherwise the evolveId part at +0.
		int a=part.getActorQualityToInt();

		Parts newP;

		if(a>=2 && a <=3 && part.addQuality<2)
		{
			// Builds a throwaway preview part only to diff its stats against the current one.
			newP=Player.Instance.partsDadaManage.addPartsGame1((int)part.type,part.id,part.level,part.addQuality+1,null);
		}
		else
		{
			newP=Player.Instance.partsDadaManage.addPartsGame1((int)part.type,part.evolveId,part.level,0,null);
		}

		List<int> list=part.getData();

		fraNum.text="+"+(newP.fraction-part.fraction);

		for(int i=0;i<list.Count;i++)
		{
			// Only entries below 10 get a row. Entry 0 goes to the attack slot and every later
			// entry to the defence slot, so a later entry overwrites an earlier one there.
			if(list[i]<10)
			{

				if(i==0)
				{
					initNextContLogic(atkObj,atkNum,list[i],part,newP,atkLaebl);
				}
				else
				{
					initNextContLogic(defObj,defNum,list[i],part,newP,defLaebl);
				}
			}
		}

		qLabel.text="+"+ (newP.getQualityMaxLvel()-part.getQualityMaxLvel());
	}

	/// <summary>
	/// Reuses one row widget for whichever stat the code selects: 1 attack, 2 defence, 3 hp,
	/// anything else crit.
	/// </summary>
	void initNextContLogic(GameObject atkObj,UILabel atkNum,int index,Parts part,Parts npart,UILabel nameLabel)
	{
		UITool.OpenUI(atkObj);

		if(index==1)
		{
			atkObj.GetComponent<UISprite>().spriteName="attack";
			atkNum.text="+"+(npart.atk- part.atk);
			nameLabel.text=Localization.instance.Get ("atk");
		}
		else if(index==2)
		{
			atkObj.GetComponent<UISprite>().spriteName="def";
			atkNum.text="+"+(npart.def- part.def);
			nameLabel.text=Localization.instance.Get ("def");
		}
		else if(index==3)
		{
			atkObj.GetComponent<UISprite>().spriteName="hp";
			atkNum.text="+"+(npart.hp- part.hp);
			nameLabel.text=Localization.instance.Get ("hp");
		}
		else 
		{
			atkObj.GetComponent<UISprite>().spriteName="cril";
			// Crit is stored in tenths of a percent: a gain of 25 shows "+2.5%".
			atkNum.text="+"+(npart.crit- part.crit)/(10.0f)+"%";
			nameLabel.text=Localization.instance.Get ("crit");
		}
	}

	Parts myPart;
	
	void initIconSprite(Parts parts)
	{
		// Remembered for initIconDh, which builds the animation icons from this part.
		myPart=parts;

		PartsSkinCreator ob=iconSprite.GetComponent<PartsSkinCreator>();

		IconTrans t=Player.Instance.iconTrans;
		
		ob.CreateSkin(parts,"NGUI",t);

		name.text=parts.getPartsName();
	}


	void initIconDH(Parts parts)
	{
		UISprite uiSprite=iconDH.GetComponent<UISprite>();

		// Same-part materials have no skin and use a numbered sprite instead, e.g. id 0 gives
		// "samePart1".
		if(parts.type!=Constant.PartsTYPE.SAMEPART)
		{
			PartsSkinCreator ob=iconDH.GetComponent<PartsSkinCreator>();
			IconTrans t=Player.Instance.iconTrans;
			ob.CreateSkin(parts,"NGUI",t);
			if(uiSprite!=null)
			{
				uiSprite.enabled=false;
			}
		}
		else
		{
			if(uiSprite!=null)
			{
				uiSprite.enabled=true;
				uiSprite.spriteName="samePart"+(parts.id+1);
			}
		}
	}


	public void dragLogic(string str)
	{
	
		// In union mode the action is dropped unless isAddWar(true) allows it.
		if(Logic.isUnion==1 && !Player.Instance.myunion.isAddWar(true))
		{
			return;
		}

		Parts parts=robot.getParts(logic.selectType);

		// Only starts the material flow on the icon while the part still needs experience.
		if(parts.evolveExp<parts.getEvolveExp())
		{
			logic.getIcon().SendMessage("tevolveLogic");
		}


	}

	void dragTevolve(int select)
	{
		Parts parts=robot.getParts(logic.selectType);

		List<Parts> plist;

		if(Logic.isUnion==0)
		{  
			plist=Player.Instance.partsPlayer.getRevolvePartsList(logic.selectType,parts.getPersonName());
		}
		else
		{
			 plist=Player.Instance.myunion.myUnion.unionParts.getRevolvePartsList(logic.selectType,parts.getPersonName());
		}

		// The reference is taken before removePartsNum and is what the server message and icon
		// animation use afterwards.
		Parts dragP=plist[select];
		
		// Only the base material value is multiplied by dragNum; the material's own evolveExp is
		// added once.
		parts.addEvolveExp(plist[select].getUseEvolveExp()*dragNum);

		parts.addEvolveExp(plist[select].evolveExp);
		
		if(Logic.isUnion==0)
		{  
			Player.Instance.partsPlayer.removePartsNum(plist[select].type,plist[select],dragNum);
		}
		else
		{
			Player.Instance.myunion.myUnion.unionParts.removePartsNum(plist[select].type,plist[select],dragNum);
		}

		dhFill=parts.evolveExp/(float)parts.getEvolveExp();

		if(dhFill>1)
		{
			dhFill=1;
			isDh=true;
		}
		
		// Per-frame step for Update, e.g. from 0.2 to 0.8 gives 0.04 per frame for 15 frames.
		temp=(dhFill-expFillAmount)/15.0f;
		// Clears the hover preview bar now that the experience is applied.
		expShowFillAmount=0;
		
		isDh=true;
		
		level.text=Localization.instance.Get("process") +" "+parts.evolveExp+"/"+parts.getEvolveExp();

		logic.showMaxCount();


		if(dhFill<1)
		{

			dragTishi.text=Localization.instance.Get("evh1");
			UITool.OpenUI(helpLabel.gameObject);
			UITool.OpenUI(wzLabel.gameObject);

			UITool.CloseUI(okObject);
			
		}
		else
		{
			dragTishi.text=Localization.instance.Get("full");

			UITool.CloseUI(helpLabel.gameObject);
			UITool.CloseUI(wzLabel.gameObject);

			UITool.OpenUI(okObject);
			moneyLabel.text=""+parts.getEvolveMoney();
			needMoneyLabel.text=""+parts.getEvolveMoney();
		}


		
		if(Logic.isUnion==0)
		{
			// The server is told after the local state has already changed.
			PartsMessage.INSTANCE.SendDragEolve(parts,dragP.gameId,dragP,dragNum);
		}
		else
		{
			UnionMessage.INSTANCE.SendDragEolve(parts,dragP.gameId,dragP,dragNum);
		}

		initIconDH (dragP);
	
		TweenScale sc=iconDH.GetComponent<TweenScale>();
		TweenScale.MyStart(sc,-1);


		// Assumes only that the drag flow ends here; logic.openDhzd runs after the icon tween
		// starts.
		logic.openDhzd();
	}
	
	/// <summary>
	/// Preview ratio from showTevolve; may exceed 1 until Update clamps it.
	/// </summary>
	float expShowFillAmount=0;

	public void showTevolve(int select)
	{
		Parts parts=robot.getParts(logic.selectType);
		
		List<Parts> plist;
		
		if(Logic.isUnion==0)
		{  
			plist=Player.Instance.partsPlayer.getRevolvePartsList(logic.selectType,parts.getPersonName());
		}
		else
		{
			plist=Player.Instance.myunion.myUnion.unionParts.getRevolvePartsList(logic.selectType,parts.getPersonName());
		}

		int showExp=parts.evolveExp;
		int maxExp=parts.getEvolveExp();

		// Unlike dragTevolve, the preview ignores dragNum and counts one material; the label shows
		// the raw sum even past the maximum.
		showExp+=plist[select].getUseEvolveExp();
		showExp+=plist[select].evolveExp;;

		expShowFillAmount=showExp/(float)maxExp;

		level.text=Localization.instance.Get("process") +" "+showExp+"/"+maxExp;
	}

	/// <summary>
	/// Restores the bar and label to the stored experience and drops any preview.
	/// </summary>
	public void clearEvolve()
	{
		Parts parts=robot.getParts(logic.selectType);

		expFillAmount=parts.evolveExp/(float)parts.getEvolveExp();
		
		if(expFillAmount>1)
		{
			expFillAmount=1;
		}

		if(expFillAmount<0)
		{
			expFillAmount=0;
		}

		if (float.IsNaN(expFillAmount))
		{
			expFillAmount=0;
		}


		expShowFillAmount=0;
		level.text=Localization.instance.Get("process") +" "+parts.evolveExp+"/"+parts.getEvolveExp();
	}


	public void evolveLogic()
	{
		if(!isCanDown)
		{
			return;
		}
		
		isCanDown=false;
		// Cancelling first keeps a single pending reset, so the lock always lasts 0.5 s from the
		// latest accepted call. It is set before the union check, so a rejected tap also locks.
		CancelInvoke("SetIsCanDown");
		Invoke("SetIsCanDown",0.5f);

		if(Logic.isUnion==1 && !Player.Instance.myunion.isAddWar(true))
		{
			return;
		}

		Parts parts=robot.getParts(logic.selectType);

		
		if(parts.getQualityType()==Constant.QualityTYPE.TITANIUM)
		{
			return;
		}
		

		if(parts.isEvolveOk())
		{
			
			// Because && binds tighter than ||, isEvolveRmb alone satisfies the condition in
			// either mode.
			if((Logic.isUnion==0 && Player.Instance.money>=parts.getEvolveMoney()) || (Logic.isUnion==1 && Player.Instance.myunion.myUnion.money>=parts.getEvolveMoney()||isEvolveRmb ))
			{

				parts.evolveSuccess();
			
				int k=(int)parts.getQualityType();
			
			
				// Silver or gold below +2 upgrades in place. The cost is taken before
				// addQuality++, so it is the pre-upgrade price.
				if(parts.addQuality < 2 && k>=2 && k <=3)
				{
				
					if(Logic.isUnion==0)
					{
						
						Player.Instance.addMoney(-parts.getEvolveMoney());
						
						if(isEvolveRmb)
						{
							Player.Instance.addRmb(-useEvolveRmb,"ROBOT_PART_EVOLUTION_COST");
							
							isEvolveRmb=false;
						}
						
					}
					else
					{
						
						Player.Instance.myunion.myUnion.addMoney(-parts.getEvolveMoney());
						
						if(isEvolveRmb)
						{
							isEvolveRmb=false;
						}
					}
				

					// Pre-evolve values are stored on logic before the part changes.
					logic.oldAddQuality=parts.addQuality;
					logic.oldId=parts.id;
					logic.oldLevel=parts.level;
					Logic.oldFraction=robot.Fraction;

					parts.addQuality++;
				
					Player.Instance.partsDadaManage.updateLevel(parts);
				
					parts.initMaxLevel();
				
				
					robot.initData();

				}
				else
				{
					logic.oldId=parts.id;
					logic.oldAddQuality=parts.addQuality;

					// Otherwise a new part from evolveId replaces the old one, carrying over
					// experience, color, rarity bonus, evolve experience and gameId. parts still
					// refers to the old object, so the cost charged below is the old part's.
					Parts nParts=Player.Instance.partsDadaManage.addPartsGame1((int)parts.type,parts.evolveId,parts.level,0,parts.weaponBufferNum);
			
					nParts.exp=parts.exp;
					nParts.colorType=parts.colorType;
					nParts.rarityAddNum=parts.rarityAddNum;
					nParts.evolveExp=parts.evolveExp;
					nParts.gameId=parts.gameId;

					nParts.initMaxLevel();

					logic.oldLevel=parts.level;
					Logic.oldFraction=robot.Fraction;
					
					robot.addParts(parts.type,nParts);
					
					robot.initData();

					if(Logic.isUnion==0)
					{
						Player.Instance.addMoney(-parts.getEvolveMoney());
						
						if(isEvolveRmb)
						{
							Player.Instance.addRmb(-useEvolveRmb,"ROBOT_PART_EVOLUTION_COST");
							
							isEvolveRmb=false;

						}

						Player.Instance.achieveGame.achieveNum.addPartsNumTev(nParts.getActorQualityToInt());

					}
					else
					{
						
						// Union evolves never charge premium currency; the flag is just cleared.
						Player.Instance.myunion.myUnion.addMoney(-parts.getEvolveMoney());
						
						if(isEvolveRmb)
						{
							isEvolveRmb=false;
						}

					}

					IllustrationsManager.instance.AddPart(nParts.id,(int)nParts.type);

				}
			
				if(Logic.isUnion==0)
				{
					PartsMessage.INSTANCE.SendEolve((int)parts.type);
				}
				else
				{
					UnionMessage.INSTANCE.SendEolve((int)parts.type);
				}

				openDh();

				// k was read after evolveSuccess and before any addQuality change, and is passed
				// one-based.
				Player.Instance.taskManage.currentAddLogic(7,k+1);
				
			}
			else
			{ 
				if(Logic.isUnion==1)
				{
					UITool.noMoneyTishi();
				}
				else
				{	
					UITool.OpenUI(rmbUI);
					
					isEvolveRmb=true;
					

					// Shortfall converted to premium currency with integer division and a minimum
					// of 1: need 250 at a rate of 100 costs 2, need 50 still costs 1.
					int need= (int)(parts.getEvolveMoney()-Player.Instance.money);
					
					rmbTishiMoneyLabel.text=need+"";

					useEvolveRmb= need/Player.Instance.pointManage.getMoneyToRmb();

					if(useEvolveRmb<1)
					{
						useEvolveRmb=1;
					}

					rmbTishirmbLabel.text=useEvolveRmb+"";

					// Black when the player can afford it, red otherwise; the confirm button
					// rechecks in evolveRmbOk.
					if(Player.Instance.rmb>=useEvolveRmb)
					{
						rmbTishirmbLabel.color=Color.black;
					}
					else
					{
						rmbTishirmbLabel.color=Color.red;
					}


					TweenScale t=rmbUI.GetComponent<TweenScale>();

					TweenScale.MyStart(t,-1);

					// The back key goes through cancelClickBackKey, so closing that way also
					// clears isEvolveRmb.
					CloseManager.BackEvent backKey=new CloseManager.BackEvent(cancelClickBackKey);

					CloseManager.PushEvent(backKey);
					
				}
				
			}
		}
		
	}

	void SetIsCanDown()
	{
		isCanDown=true;
	}

	public void evolveRmbOk()
	{
		// Reruns evolveLogic with isEvolveRmb still true so the money check passes. That call is
		// subject to the same 0.5 s lock, and the flag is cleared afterwards either way.
		if(Player.Instance.rmb>=useEvolveRmb)
		{
			UITool.CloseUI(rmbUI);
			
			CloseManager.DoTuchClose();

			evolveLogic();

			isEvolveRmb=false;
		}
		else
		{
			logic.millClick();
		}
	}

	public void rmbTishiCancel()
	{
		cancelClickBackKey ();
		// The cancel button also calls DoTuchClose, which the back-key path does not.
		CloseManager.DoTuchClose();

		isEvolveRmb=false;
	}
	
	public void cancelClickBackKey()
	{
		UITool.CloseUI(rmbUI);
		isEvolveRmb=false;
	}

	public void ShowMyPart()
	{
		Parts parts=robot.getParts(logic.selectType);
		
		// Looks the Logic object up again instead of using the cached component, and sends the
		// currently selected part.
		if(GameObject.Find("Logic")!=null)
		{
			GameObject temp=GameObject.Find("Logic");
			temp.SendMessage("ShowMyPart", parts);
		}
	}

	public void dhEnd()
	{
		logic.closeDhzd(0);
	}


	public void openAddNumObject(int max,int showXi)
	{
		UITool.OpenUI(addNumObject);

		Parts parts=Player.Instance.robotPlayer.selectRobot.getParts(logic.selectType);
		
		addNumObject.GetComponent<AddNumLogic>().init(max,showXi,parts);
	}

	public void AddNumObjectOk(int num)
	{
		// Stored for the next dragTevolve before the icon continues its flow.
		dragNum=num;

		logic.getIcon().SendMessage("tevolveNumOkLogic",num);
	}

	public void OpenDragTip()
	{
		UITool.OpenUI(dragTip);
	}

	public void CloseDragTip()
	{
		UITool.CloseUI(dragTip);

		
	}
	
	public void DragTipYesClick()
	{
		CloseDragTip ();
		logic.getIcon().SendMessage("tevolveLogicYes");
	}

	public void initIconDh()
	{
		PartsSkinCreator p1=iconSpriteDh1.GetComponent<PartsSkinCreator>();
		IconTrans t=Player.Instance.iconTrans;
		p1.CreateSkin(myPart,"NGUI",t);

		// Mirrors initNextCont's rule for what the next stage looks like: same part for silver or
		// gold below +2, otherwise a preview built from evolveId.
		int a=(int)myPart.getQualityType();
		
		if(myPart.addQuality<2 && a>=2 && a <=3)
		{
			PartsSkinCreator p2=iconSpriteDh2.GetComponent<PartsSkinCreator>();
			p2.CreateSkin(myPart,"NGUI",t);
		}
		else
		{
			Parts data=Player.Instance.partsDadaManage.addPartsGame1((int)myPart.type,myPart.evolveId,myPart.level,0,null);

			PartsSkinCreator p2=iconSpriteDh2.GetComponent<PartsSkinCreator>();
			p2.CreateSkin(data,"NGUI",t);
		}

		// Both icons start parked off screen; openDh reveals only the first.
		iconSpriteDh1.transform.localPosition=v;
		iconSpriteDh2.transform.localPosition=v;
	}


	public void openDh()
	{

		// Uses myPart from initIconSprite, so initUI must have run on this panel first.
		initIconDh ();

		UITool.OpenUI (dhBj);

		iconSpriteDh1.transform.localPosition=cur;

		dhBj.SendMessage ("init");
	}


	public void tevDhEnd()
	{
		// Called when the evolve animation finishes, to hand over to the level-update view.
		logic.openUpdateLevel ();
	}

}
