/*
 * Builds a row of part or color buttons under an NGUI panel and turns taps, long holds and drags
 * on them into upgrade, evolve and donation actions that go to the Logic object. addIcon stores an
 * IconDate that addIconObject later reads: addBase creates and numbers the buttons, then the
 * setIconList coroutine skins one button per frame. aconList holds the buttons in index order, and
 * myselect indexes both aconList and the player's parts lists, so hiding, restoring and removing
 * buttons must keep the two aligned. aconPress, Update and aconRelease time each press to tell a
 * short tap from a hold that opens the lost-item panel.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class AssembleIcon : MonoBehaviour {
	
	/// <summary>
	/// Whatever is assigned in the inspector is replaced in Awake by the scene object named
	/// "Logic".
	/// </summary>
	public GameObject logic;
    public GameObject assembelButton;
    public GameObject panel;   
    public GameObject tweenObject;
    public GameObject bao;

    private Logic myLogic;
    /// <summary>
    /// Buttons in index order: aconList[k] shows partsList[k] (or color k) and its
    /// BottonExtend.mySelect equals k.
    /// </summary>
    private List<GameObject> aconList;
    /// <summary>
    /// Selected index into aconList and into the matching parts or color list. aconPress and
    /// aconContClick set it.
    /// </summary>
    private int myselect;
    private IconTrans iconTrans;
    public BoxCollider rect;
    public UILabel backpackLabel;
    public UISprite backpackSprite;
    /// <summary>
    /// IconDate kept by addIcon until addIconObject builds the buttons from it.
    /// </summary>
    private IconDate date;
    /// <summary>
    /// Buttons in creation order, which is the reverse of aconList; handed to setIconList and then
    /// cleared.
    /// </summary>
    private List<GameObject> tempList;
    private Color grayColor = new Color(0xB6 / 255.0f, 0xB6 / 255.0f, 0xB6 / 255.0f, 255 / 255.0f);
    private Color blueColor = new Color(54 / 255.0f, 135 / 255.0f, 142 / 255.0f, 255 / 255.0f);
    /// <summary>
    /// Press start time and button position, compared on release and in Update to tell a tap from a
    /// hold or a drag.
    /// </summary>
    private float pressTime;
    private Vector3 pressPosition;
    private bool isPress;
    private bool isShowLossOk; //是否播放了遗失物品的界面
    /// <summary>
    /// Donation value of the selected item, set by initClicknum.
    /// </summary>
    public int clicknum;
    /// <summary>
    /// Filter passed to getAllList by the donation and give methods, so myselect indexes that
    /// filtered list.
    /// </summary>
    public Constant.PartsTYPE selectType;


    void Awake()
    {
        
        logic = GameObject.Find("Logic");
        myLogic = logic.GetComponent<Logic>();
        iconTrans = Player.Instance.iconTrans;
        // In union mode the bao object is hidden.
        if (Logic.isUnion == 1)
        {
            UITool.CloseUI(bao);
        }
    }

    void Start()
    {
        // Runs only when both backpack widgets are assigned, so screens without a backpack gauge
        // skip it.
        if (backpackLabel != null && backpackSprite != null)
        {
            backpackLabel.text = Localization.instance.Get("assemblebackpack") + "  " + Player.Instance.partsPlayer.countToString();
            // At capacity the label flashes through its TweenAlpha and the bar turns red; below it
            // the flash stops and alpha is reset to 1.
            if (Player.Instance.partsPlayer.isMax())
            {
                backpackLabel.GetComponent<TweenAlpha>().enabled = true;
                backpackLabel.color = grayColor;
                backpackSprite.color = Color.red;
            }
            else
            {
                backpackLabel.GetComponent<TweenAlpha>().enabled = false;
                backpackLabel.alpha = 1;
                backpackLabel.color = grayColor;
                backpackSprite.color = blueColor;
            }
            // Float casts keep the ratio from being truncated by integer division: 30 parts with a
            // maximum of 60 gives 0.5, not 0.
            backpackSprite.fillAmount = (float)Player.Instance.partsPlayer.getCount() / (float)Constant.maxPartsCount;
        }
    }

    /// <summary>
    /// 刷新零件仓库数量
    /// </summary>
    public void LossPart()
    {
        // Repeats the Start refresh so the gauge can be updated after the part count changes;
        // RefreshBackPack calls it.
        if (backpackLabel != null && backpackSprite != null)
        {
            backpackLabel.text = Localization.instance.Get("assemblebackpack") + "  " + Player.Instance.partsPlayer.countToString();
            if (Player.Instance.partsPlayer.isMax())
            {
                backpackLabel.GetComponent<TweenAlpha>().enabled = true;
                backpackLabel.color = grayColor;
                backpackSprite.color = Color.red;
            }
            else
            {
                backpackLabel.GetComponent<TweenAlpha>().enabled = false;
                backpackLabel.color = grayColor;
                backpackSprite.color = blueColor;
                backpackLabel.alpha = 1;
            }
            backpackSprite.fillAmount = (float)Player.Instance.partsPlayer.getCount() / (float)Constant.maxPartsCount;
        }
    }
    public	void	closeBox()
	{
        // Turns off the collider held in rect so it stops taking touches; openBox turns it back
        // on.
        rect.enabled = false;
	}
	
	public	void	openBox()
	{
        rect.enabled = true;
        // Reverses the drag lock that isUpOk puts on the first button. Needs at least one button
        // in aconList.
        aconList[0].GetComponent<UIDragPanelContents>().enabled = true;
        BottonExtend dragPanelBase = aconList[0].GetComponent<BottonExtend>();
        if (dragPanelBase != null)
        {
            dragPanelBase.openDrag();
        }
	}

	public	void	openContBox()
	{
        BottonExtend dragPanelBase = aconList[0].GetComponent<BottonExtend>();
        if (dragPanelBase != null)
        {
            dragPanelBase.openCont();
        }
        
	}

    public	void	dragEnd()
	{
		aconList[0].GetComponent<BottonExtend>().dragDown();
	}

    public List<GameObject> getAconList()
    {
        return aconList;
    }
    
    public int getMySelect()
    {
        return myselect;
    }
	
	
	/// <summary>
	/// Locks dragging on the first button, then reports whether its child TweenPosition has reached
	/// local y of at least -50: y = -30 returns true, y = -80 returns false. The lock stays on even
	/// when the result is false.
	/// </summary>
	public	bool	isUpOk()
	{
		if(aconList != null  && aconList[0] != null)
		{
			aconList[0].GetComponent<UIDragPanelContents>().enabled = false;
            BottonExtend dragPanelBase = aconList[0].GetComponent<BottonExtend>();
            if (dragPanelBase != null)
            {
                dragPanelBase.closeDrag();
            }
			if(aconList[0].GetComponentInChildren<TweenPosition>().transform.localPosition.y >= -50)
			{
				return true;
			}
		}
		return false;
	}
	
	public GameObject Acon
	{
		get{return aconList[myselect];}
	}
	
	public int MySelect
	{
		get{return myselect;}
	}

    private void addIcon(IconDate mydate)
    {
        this.date = null;
        this.date = mydate;
    }

    public void addIconObject()
    {
        // addBase must run first because it fills tempList, which the coroutine then skins.
        addBase(date.PartsList, date.levelList, date.numList, date.isIconCont);
        this.StartCoroutine(setIconList(tempList, date.PartsList));
        // Clearing the field does not stop the coroutine, which keeps the list it was passed as an
        // argument.
        tempList = null;
    }
	
	/// <summary>
	/// Each call starts aconList and tempList over, so button indices always begin at 0.
	/// </summary>
	private void	addBase(List<Parts> partsList, List<string> levelList, List<string> numList, bool isCont)
	{
        int tempInt = partsList.Count;
		aconList = null;
		aconList = new List<GameObject>();
        tempList = null;
        tempList = new List<GameObject>();

		// Created in reverse, so tempList[k] is named tempInt-1-k.
		for(int i = tempInt -1; i >= 0; i--){
			
			GameObject newobj = NGUITools.AddChild(panel, assembelButton);
            UITool.OpenUI(newobj);
            newobj.name = i.ToString();
            tempList.Add(newobj);
		}

        // Walks tempList from its end so aconList comes out in parts order. With 3 parts, the pass
        // at i = 2 gives tempList[2], named "0", partsList[0], and it becomes aconList[0].
        for (int i = tempInt - 1; i >= 0; i--)
        {
            BottonExtend bottonEx = tempList[i].GetComponent<BottonExtend>();
            if(isCont)
            {
                setMyIcon(tempList[i], partsList[tempInt - 1 - i], levelList[tempInt - 1 - i], tempInt - 1 - i, numList[tempInt - 1 - i], isCont);
            }
            else
            {
                // Without isCont the level is always passed as "0", whatever levelList holds.
                setMyIcon(tempList[i], partsList[tempInt - 1 - i], "0", tempInt - 1 - i, numList[tempInt - 1 - i], isCont);
            }
		    
		    bottonEx.logic = logic;
		    // Read before Add, so mySelect equals the button's own index in aconList.
		    bottonEx.mySelect = aconList.Count;
		    aconList.Add(tempList[i]);
            // 教程中如果是拖动零件升级要提前树立按钮
            if (i == tempInt - 1 && TeacherData.isTeachClick)
            {
                aconList[0].GetComponent<BottonExtend>().closeCont();
            }
        }

        //------自身 遮住
        UIPanel p = panel.GetComponent<UIPanel>();
        // scale turns screen pixels into UI units. With a UI height of 640 on a 1280x720 screen,
        // scale is about 0.889 and the width about 1138, so the clip area covers the whole screen
        // width, centred and offset by the panel's x.
        float scale = (float)UIRoot.getMyHeight() / (float)Screen.height;
        float ScreenWidth = scale * Screen.width;
        Vector4 v = new Vector4(ScreenWidth / 2 - p.transform.localPosition.x, 0, ScreenWidth, 2000);
        p.clipRange = v;

        UIGrid grid = panel.GetComponent<UIGrid>();
        if (null != grid)
        {
            // The grid lays out its children again on its next update, not at once.
            grid.repositionNow = true;
        }
    }

    /// <summary>
    /// Skins one button per frame (yield return null) so a long list does not stall a single frame.
    /// </summary>
    private IEnumerator setIconList(List<GameObject> tempList, List<Parts> partsList)
    {
        int tempInt = partsList.Count;
        for (int i = tempInt - 1; i >= 0; i--)
        {
            // Same-part items get a fixed sprite, not a generated skin. Part id 0 uses sprite
            // "samePart1".
            if (partsList[tempInt - 1 - i].type == Constant.PartsTYPE.SAMEPART)
            {
                BoxCollider box = tempList[i].GetComponent<BoxCollider>();
                if (box != null)
                {
                    box.enabled = true;
                }
                UISprite mySprite = tempList[i].GetComponentInChildren<UISprite>();
                if(mySprite != null)
                {
                    mySprite.enabled = true;
                    mySprite.spriteName = "samePart" + (partsList[tempInt - 1 - i].id + 1);
                }
            }
            else
            {
                BottonExtend bottonExtent = tempList[i].GetComponent<BottonExtend>();
                // Only buttons skinned here are marked isShowLoss, which aconPress needs before a
                // long hold can open the lost-item panel.
                bottonExtent.isShowLoss = true;
                PartsSkinCreator blackGround = tempList[i].GetComponentInChildren<PartsSkinCreator>();
                blackGround.CreateSkin(partsList[tempInt - 1 - i], "NGUI", iconTrans);
            }
            yield return null;
        }
        
    }
	
	public	void	setMyIcon(GameObject newobj, Parts parts, string level, int i, string num, bool isCont)
	{
		newobj.GetComponent<BottonExtend>().initUI(parts, isCont, level);

		TweenPosition[] tw = newobj.GetComponentsInChildren<TweenPosition>();
        // Staggers the slide-in: button i starts 0.3 + 0.08·i seconds in, so i = 5 waits 0.7 s.
        // The prefab needs at least two TweenPosition children.
        tw[1].delay = 0.3f + 0.08f * i;
	}
	
	public	void	setIcon(GameObject newobj, Parts parts, string level, int i, string num, bool isCont)
	{
        // A part id of -1 removes the button at index i through removeIcon instead of refreshing
        // it.
        if (parts.id == -1)
        {
            List<int> temp = new List<int>();
            temp.Add(i);
            removeIcon(temp);
            return;
        }
        PartsSkinCreator blackGround = newobj.GetComponentInChildren<PartsSkinCreator>();
        blackGround.CreateSkin(parts, "NGUI", iconTrans);
		newobj.GetComponent<BottonExtend>().initUI(parts,isCont,level);

		TweenPosition[] tw = newobj.GetComponentsInChildren<TweenPosition>();
        tw[1].delay = 0.3f + 0.08f * i;
    }

    private void	addIconColor(IconDate date)
	{
		addBaseColor(date.iconAtlasList, date.iconNameList, date.levelList, date.numList, date.isIconCont);
	}
	
	/// <summary>
	/// Color version of addBase, built from the count of numList. Unlike addBase it does not
	/// reposition the grid.
	/// </summary>
	private void	addBaseColor(List<UIAtlas> atlasList, List<string> nameList, List<string> levelList, List<string> numList,bool isCont)
	{
        int tempInt = numList.Count;
		aconList = null;
		aconList = new List<GameObject>();
        List<GameObject> tempList = new List<GameObject>();
        // The index passed here is the color index. tempList[0] is set up for the last color, and
        // the second loop reverses the order so aconList[k] shows color k.
        for (int i = tempInt - 1; i >= 0; i--)
        {
			GameObject newobj = NGUITools.AddChild(panel, assembelButton);
            UITool.OpenUI(newobj);

            if (isCont)
            {
                setIconColor(newobj, nameList[i], levelList[i], i, numList[i],isCont);
            }
            else
            {
                setIconColor(newobj, nameList[i], "0", i, numList[i], isCont);
            }
            tempList.Add(newobj);
        }
		
		for(int i = tempInt -1; i >= 0; i--)
		{
			BottonExtend bottonEx = tempList[i].GetComponent<BottonExtend>();
			bottonEx.logic = logic;
			bottonEx.mySelect = aconList.Count;
			aconList.Add(tempList[i]);
		}
		tempList = null;
		
		//------自身 遮住
		UIPanel p = panel.GetComponent<UIPanel>();
		float scale = (float)UIRoot.getMyHeight() / (float)Screen.height;
		float ScreenWidth = scale * Screen.width;
        Vector4 v = new Vector4(ScreenWidth / 2 - p.transform.localPosition.x, 0, ScreenWidth, 2000);
		p.clipRange = v;
	}
    
	public	void	setIconColor(GameObject newobj, string name, string level ,int i, string num, bool isCont)
	{
		UISprite[] sp;
		sp = newobj.GetComponentsInChildren<UISprite>();
		// Relies on the prefab's child order: the third sprite takes the color tint, the first
		// label shows only on index 0, and the second label holds the count. A count of "-1" hides
		// that count label.
		sp[2].color = Player.Instance.colorList[i].color;
		
		UILabel[] lab;
		lab = newobj.GetComponentsInChildren<UILabel>();
		if(i != 0)
		{
			UITool.CloseUI(lab[0].gameObject);
		}
		if(num.Equals("-1")){
			UITool.CloseUI(lab[1].gameObject);
		}else{
			lab[1].text = (num);
		}
		newobj.name = i.ToString();
		
		TweenPosition[] tw = newobj.GetComponentsInChildren<TweenPosition>();
        tw[1].delay = 0.3f + 0.08f * i;
	}
	
    public void aconPress()
    {
        int pressed = UITool.selectButtomNum(aconList);
        // A negative result means no button was found, so the selection and timing are left
        // unchanged.
        if (pressed < 0)
        {
            return;
        }
        myselect = pressed;
        pressTime = Time.realtimeSinceStartup;
        pressPosition = aconList[myselect].transform.position;
		
		BottonExtend bottonEx = aconList[myselect].GetComponent<BottonExtend>();
		// A hold can open the lost-item panel only at home level 8 or above, and only on buttons
		// marked isShowLoss.
		if(Player.Instance.levelHome >= 8 && bottonEx != null && bottonEx.isShowLoss)//当前小于8级的时候不显示遗失的物品
		{
			isPress = true;	
		}
    }

    public void aconPressBlack()
    {

    }

    public void aconRelease()
    {
        isPress = false;
        // A tap must end within 0.15 s and move less than 5 world units: 0.1 s and 2 units counts
        // as a click. Update uses the same 0.15 s to treat a longer press as a hold.
        if (Time.realtimeSinceStartup - pressTime < 0.15f && Vector3.Distance(pressPosition, aconList[myselect].transform.position) < 5)
        {
            aconContClick();
        }

        //取消遗失物品的界面
        if(isShowLossOk)
        {
            isShowLossOk = false;
            myLogic.closeLossUI();
        }
    }
	
	public	void	aconContClick()
	{
        // During the drag tutorial, at home level 3 or below, clicks are ignored.
        if (TeacherData.isTeachDrag && Player.Instance.levelHome <= 3 )
        {
            return;
        }
        // The selection is looked up again, so a click reaches Logic only when a button is found.
        myselect = UITool.selectButtomNum(aconList);
        if (myselect >= 0)
        {
            logic.SendMessage("aconContLogic", this);
        }
	}
	public void myDragLogic()
    {
        logic.SendMessage("dragLogic", this);
    }
	
	/// <summary>
	/// Puts the selected experience part into the pending selection. tempPartsNum is the count
	/// shown while choosing: 3 becomes 2 and the button stays, 1 becomes 0 and the button is
	/// hidden. Buttons are hidden, not destroyed, so indices still match expList and useBackLogic
	/// can bring them back.
	/// </summary>
	public	void	useSelecLogic()
	{
		List<Parts> expList; 
		if(Logic.isUnion == 0)
		{
			expList = Player.Instance.partsPlayer.getPartsList(Constant.PartsTYPE.EXP);	
		}else{
			expList = Player.Instance.myunion.myUnion.unionParts.getPartsList(Constant.PartsTYPE.EXP);
		}
        DeleteIconData deleteObj = new DeleteIconData();
        deleteObj.index = myselect;

        //删除位置，从数据处删除负一
        if (myselect < expList.Count)
        {
            if (expList[myselect].tempPartsNum > 1)
            {
                expList[myselect].tempPartsNum--;
                aconList[myselect].GetComponent<BottonExtend>().initPartsNum(expList[myselect]);
            }
            else
            {
                expList[myselect].tempPartsNum = 0;
                UITool.CloseUI(aconList[myselect]);
            }
        }
        else
        {
            UITool.CloseUI(aconList[myselect]);
        }


        //重新排列
        UIGrid myGrdi = panel.GetComponent<UIGrid>();
        if (null != myGrdi)
        {
            myGrdi.repositionNow = true;
        }
        // DeleteIconData carries the index to the use-select icon's showSprite handler.
        myLogic.getUseSelectIcon().SendMessage("showSprite", deleteObj);
	}

    /// <summary>
    /// 升级界面吞噬零件时移除零件
    /// </summary>
    public void removeIcon(List<int> list)
    {
        // Every target is hidden and collected before any is removed. Removing inside this loop
        // would shift the indices that are still waiting in list.
        List<GameObject> tempList = new List<GameObject>();
        for(int i=0;i< list.Count;i++)
        {
            UITool.CloseUI(aconList[list[i]]);
            tempList.Add(aconList[list[i]]);
        }

        for(int i=0;i< tempList.Count;i++)
        {
            GameObject.Destroy(tempList[i]);
            aconList.Remove(tempList[i]);
        }
        // Numbers the survivors again so mySelect matches list position: removing [1,3] from 5
        // buttons leaves 3 buttons numbered 0..2.
        for (int i = 0; i < aconList.Count; i++)
        {
            aconList[i].GetComponent<BottonExtend>().mySelect = i;
        }

        UIGrid myGrdi = panel.GetComponent<UIGrid>();
        if (null != myGrdi)
        {
            myGrdi.repositionNow = true;
        }
    }

	/// <summary>
	/// Undoes useSelecLogic for index temp: it raises the pending count by one and shows the button
	/// again.
	/// </summary>
	public	void	useBackLogic(int temp)
	{
		List<Parts> expList; 
		if(Logic.isUnion == 0)
		{
			expList = Player.Instance.partsPlayer.getPartsList(Constant.PartsTYPE.EXP);	
		}else{
			expList = Player.Instance.myunion.myUnion.unionParts.getPartsList(Constant.PartsTYPE.EXP);
		}
        
        if (temp < expList.Count)
        {
            expList[temp].tempPartsNum++;
            aconList[temp].GetComponent<BottonExtend>().initPartsNum(expList[temp]);
        }
        UITool.OpenUI(aconList[temp]);

        //重新排列
        UIGrid myGrdi = panel.GetComponent<UIGrid>();
        if (null != myGrdi)
        {
            myGrdi.repositionNow = true;
        }
	}

    /// <summary>
    /// 弹出框最后一个动画的开始时间
    /// </summary>
    public void startFinish()
    {
        // Starts the second TweenPosition on tweenObject, so that object needs at least two of
        // them.
        TweenPosition[] tw = tweenObject.GetComponents<TweenPosition>();
        TweenPosition.MyStart(tw[1], -1);
    }
	
	public	void	startFinish2()
	{
	}

    /// <summary>
    /// 弹出框最后一个动画结束后的响应
    /// </summary>
    public void tweenEndLogic()
    {
    }

    public void RefreshBackPack()
    {
        LossPart();
    }

    public void tevolveLogic()
    {
        Parts part = aconList[myselect].GetComponent<BottonExtend>().getDragPart();

        if (part != null)
        {
            int type = part.getActorQualityToInt();
            // Parts of quality 2–4, or above level 15, get a confirmation tip before they are
            // used; a level-16 part opens the tip.
            if ((type >= 2 && type <= 4) || part.level > 15)
            {
                myLogic.myEvolve.GetComponent<TevolveUI>().OpenDragTip();
            }
            else
            {
                tevolveLogicYes();
            }
        }

    }

    public	void	tevolveLogicYes()
	{
        // The default is one part per drag; openAddNumObject lets the player pick more.
        myLogic.myEvolve.GetComponent<TevolveUI>().dragNum = 1;

        List<Parts> sameList;
        if (Logic.isUnion == 0)
        {
            sameList = Player.Instance.partsPlayer.getPartsList(Constant.PartsTYPE.SAMEPART);
        }else{
            sameList = Player.Instance.myunion.myUnion.unionParts.getPartsList(Constant.PartsTYPE.SAMEPART);
        }

        if (myselect < sameList.Count && sameList[myselect].partsNum > 1)
        {
            Parts parts = Player.Instance.robotPlayer.selectRobot.getParts(logic.GetComponent<Logic>().selectType);
            // Rounds up the number of same-parts needed to fill the evolve bar. With a target of
            // 100, current 30 and useExp 20: 70/20 = 3, and 3·20 + 30 = 90 < 100 gives 4. The
            // result is then capped at the stock.
            int partsNum = (parts.getEvolveExp() - parts.evolveExp) / sameList[myselect].useExp;
            if (partsNum * sameList[myselect].useExp + parts.evolveExp < parts.getEvolveExp()) partsNum++;

            if (partsNum > sameList[myselect].partsNum)
            {
                partsNum = sameList[myselect].partsNum;
            }

            if (partsNum > 1)
            {
                myLogic.myEvolve.GetComponent<TevolveUI>().openAddNumObject(partsNum,sameList[myselect].useExp);
            }
            else
            {   
                myLogic.myEvolve.SendMessage("dragTevolve", myselect);
                aconList[myselect].GetComponent<BottonExtend>().initPartsNum(sameList[myselect]);
                
            }
        }
        else
        {
            // With one or no part left, the button is hidden, destroyed and dropped from aconList
            // before dragTevolve gets the old index.
            UITool.CloseUI(aconList[myselect]);

            //重新排列
            UIGrid myGrdi = panel.GetComponent<UIGrid>();
            if (null != myGrdi)
            {
                myGrdi.repositionNow = true;
            }
            GameObject.Destroy(aconList[myselect]);
            aconList.Remove(aconList[myselect]);

            myLogic.myEvolve.SendMessage("dragTevolve", myselect);
        }   

	}
	
	public	void	tevolveLogicNo()
	{
		
		
	}

    /// <summary>
    /// Runs after the player picks a count: picking fewer than the stock keeps the button, and
    /// picking all of it (5 of 5) removes it.
    /// </summary>
    public void tevolveNumOkLogic(int num)
    {
        List<Parts> sameList;
        if (Logic.isUnion == 0)
        {
            sameList = Player.Instance.partsPlayer.getPartsList(Constant.PartsTYPE.SAMEPART);
        }
        else
        {
            sameList = Player.Instance.myunion.myUnion.unionParts.getPartsList(Constant.PartsTYPE.SAMEPART);
        }

        if (myselect < sameList.Count && num < sameList[myselect].partsNum)
        {
            myLogic.myEvolve.SendMessage("dragTevolve", myselect);
            aconList[myselect].GetComponent<BottonExtend>().initPartsNum(sameList[myselect]);

        }
        else
        {
            UITool.CloseUI(aconList[myselect]);

            //重新排列
            UIGrid myGrdi = panel.GetComponent<UIGrid>();
            if (null != myGrdi)
            {
                myGrdi.repositionNow = true;
            }
            GameObject.Destroy(aconList[myselect]);
            aconList.Remove(aconList[myselect]);

            myLogic.myEvolve.SendMessage("dragTevolve", myselect);
        }   
    }

    public bool isExp()
    {
        List<Parts> expList = Player.Instance.partsPlayer.getAllList(selectType); ;
        // Experience parts and same-parts are donated by count. Other parts are donated whole.
        if (expList[myselect].type == Constant.PartsTYPE.EXP || expList[myselect].type == Constant.PartsTYPE.SAMEPART)
        {
            return true;
        }
        return false;
    }

    public Parts getParts()
    {
        List<Parts> expList = Player.Instance.partsPlayer.getAllList(selectType); ;
        return expList[myselect];
    }

    public void initClicknum()
    {
        List<Parts> expList = Player.Instance.partsPlayer.getAllList(selectType); ;
        if (expList[myselect].type == Constant.PartsTYPE.SAMEPART)
        {
            clicknum = expList[myselect].fraction;
        }
        else if (expList[myselect].type == Constant.PartsTYPE.EXP)
        {
            clicknum = expList[myselect].id + 1;
        }
        else
        {
            int num = Player.Instance.partsDadaManage.getQualityData(expList[myselect].getQualityType()).degreeNum;
            Debug.Log(num);
            // Integer division: fraction 12, level 3, degreeNum 4 gives 12/5 = 2, then 2·4 + 3·4 =
            // 20.
            clicknum = expList[myselect].fraction / 5 * num + (expList[myselect].level) * num;
        }
    }

    /// <summary>
    /// Donation version of useSelecLogic that steps by Donate.usenum; a count at or below usenum
    /// drops to 0 and hides the button.
    /// </summary>
    public void donateLogic()
    {   
        List<Parts> expList = Player.Instance.partsPlayer.getAllList(selectType); ;
        if (expList[myselect].type == Constant.PartsTYPE.EXP || expList[myselect].type == Constant.PartsTYPE.SAMEPART)
        {
            if (expList[myselect].tempPartsNum > Donate.usenum)
            {
                expList[myselect].tempPartsNum -= Donate.usenum;
                aconList[myselect].GetComponent<BottonExtend>().initPartsNum(expList[myselect]);
            }
            else
            {
                expList[myselect].tempPartsNum = 0;
                UITool.CloseUI(aconList[myselect]);
            }
        }
        else
        {
            UITool.CloseUI(aconList[myselect]);
        }
        
        


        //重新排列
        UIGrid myGrdi = panel.GetComponent<UIGrid>();
        if (null != myGrdi)
        {
            myGrdi.repositionNow = true;
        }

    }

    /// <summary>
    /// Undoes donateLogic by adding usenum back and showing the button again.
    /// </summary>
    public void useBackDonate()
    {
        List<Parts> expList = Player.Instance.partsPlayer.getAllList(selectType); ;
        if (expList[myselect].type == Constant.PartsTYPE.EXP || expList[myselect].type == Constant.PartsTYPE.SAMEPART)
        {
            expList[myselect].tempPartsNum += Donate.usenum;
            aconList[myselect].GetComponent<BottonExtend>().initPartsNum(expList[myselect]);
        }
        UITool.OpenUI(aconList[myselect]);

        //重新排列
        UIGrid myGrdi = panel.GetComponent<UIGrid>();
        if (null != myGrdi)
        {
            myGrdi.repositionNow = true;
        }
        
    }

    /// <summary>
    /// Confirms a donation. The union record gets the experience value before the part data is
    /// removed, because expList[myselect] is still read until then.
    /// </summary>
    public void donateOk()
    {
        List<Parts> expList = Player.Instance.partsPlayer.getAllList(selectType);
        int exp;
        if (expList[myselect].type == Constant.PartsTYPE.EXP || expList[myselect].type == Constant.PartsTYPE.SAMEPART)
        {
            if (expList[myselect].tempPartsNum < 1)
            {
                GameObject.Destroy(aconList[myselect]);
                aconList.Remove(aconList[myselect]);
            }
            
            if (expList[myselect].type == Constant.PartsTYPE.EXP)
            {
                // An experience part with id 2 and usenum 3 gives (2+1)·3 = 9.
                exp = (expList[myselect].id + 1) * Donate.usenum;
            }
            else
            {
                exp = expList[myselect].fraction * Donate.usenum;
            }

            Player.Instance.myunion.addMyRecord(exp);
            Player.Instance.partsPlayer.removePartsNum(expList[myselect].type, expList[myselect], Donate.usenum);
        }
        else
        {
            GameObject.Destroy(aconList[myselect]);
            aconList.Remove(aconList[myselect]);
            // Whole parts use the same value as initClicknum and are removed from the inventory.
            int num = Player.Instance.partsDadaManage.getQualityData(expList[myselect].getQualityType()).degreeNum;
            exp = expList[myselect].fraction / 5 * num + (expList[myselect].level) * num;
            Player.Instance.myunion.addMyRecord(exp);
            Player.Instance.partsPlayer.removeParts(expList[myselect].type, expList[myselect]);
        }
        TipsLogic tips = TipsLogic.getTipsLogic();
        if (tips != null) tips.addTips1(Localization.instance.Get("union31") + exp);
    }

    public void donateOkColor()
    {
        List<ColorRobot> colorList = Player.Instance.colorList;
        // Color donations take one unit at a time and always add 10 to the union record; the last
        // label shows the new count.
        colorList[myselect].num--;
        UILabel[] lab;
        lab = aconList[myselect].GetComponentsInChildren<UILabel>();
        lab[lab.Length - 1].text = colorList[myselect].num.ToString();

        //战队记录要放在这个用添加
        Player.Instance.myunion.addMyRecord(10);
        TipsLogic tips = TipsLogic.getTipsLogic();
        if (tips != null) tips.addTips1(Localization.instance.Get("union31") + 10);
    }

    public bool isColor()
    {
        if (Player.Instance.colorList[myselect].num > 0)
        {
            return true;
        }
        return false;
    }

	/// <summary>
	/// Type 1 copies the selected part's identity and type 2 copies the color type; any other type
	/// leaves date as it was.
	/// </summary>
	public void initGiveDate(int type, GiveDate date){
		if (type == 1) {
			List<Parts> expList = Player.Instance.partsPlayer.getAllList(selectType);
			date.gameId = expList[myselect].gameId;
			date.id = expList[myselect].id;
			date.type = (short)expList[myselect].type;
		}else if(type == 2){
			List<ColorRobot> colorList = Player.Instance.colorList;
			date.color = colorList[myselect].type;		
		}
	}
    void Update()
    {
        // A press held for at least 0.15 s opens the lost-item panel once. Clearing isPress stops
        // it from opening again on later frames, and aconRelease closes it.
        if(isPress && Time.realtimeSinceStartup - pressTime >= 0.15f)
        {
            isPress = false;
            isShowLossOk = true;
            myLogic.showLossUI();
        }
    }

	
}
