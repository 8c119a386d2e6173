/*
 * Lays out one to five 3D eggs on a rotating ring and manages which one is selected. Start places
 * the eggs by count, attaches an overlay and a clickable object to each, and highlights the
 * selected egg. Dragging left or right, or closing an opened egg, moves selectNum with
 * wrap-around. scaleLogic then clears every highlight and tweens the ring's Y rotation toward the
 * new egg. openSelectTx re-highlights only if that egg's clickable object is still active. It
 * enables the collider, starts the scale tween and shows the price tip and ad button.
 */
using UnityEngine;
using System.Collections.Generic;

//得到那个蛋
public class EggConcel : MonoBehaviour {
	public List<GameObject> eggList;
	public GameObject moneyTishi;
	private int eggNum;
	/// <summary>
	/// Index into both eggList and eggUIList, kept in 0..eggNum-1 by the drag methods.
	/// </summary>
	private int selectNum=0;//当前选中的蛋
	private TweenRotation myTween;
	//蛋的摆放方式
	private List<Vector3[]> eggPositionList=new List<Vector3[]>();
	/// <summary>
	/// Degrees per ring step for 1 to 5 eggs, equal to 360 divided by the count. The single-egg
	/// entry is 0, so one egg never rotates.
	/// </summary>
	private int[] ScaleNumList=new int[]{0,180,120,90,72};
	//五角星
	private Vector3[] five=new Vector3[]{new Vector3(0,5.5f,-6),new Vector3(-5.7f,5.5f,-1.85f),new Vector3(-3.53f,5.5f,4.85f), new Vector3(3.53f,5.5f,4.85f),new Vector3(5.7f,5.5f,-1.85f)};
	//正方形
	private Vector3[] four=new Vector3[]{new Vector3(0,5.5f,-6),new Vector3(-6,5.5f,0),new Vector3(0,5.5f,6),new Vector3(6,5.5f,0)};
	//等边三角形
	private Vector3[] three=new Vector3[]{new Vector3(0,5.5f,-6),new Vector3(-5.2f,5.5f,3),new Vector3(5.2f,5.5f,3)};
	//两条直线
	private Vector3[] two=new Vector3[]{new Vector3(0,5.5f,-6),new Vector3(0,5.5f,6)};
	//一个
	private Vector3[] one=new Vector3[]{new Vector3(0,5.5f,-6)};
	//是否可以点击gameobject
	private List<GameObject> eggUIList=new List<GameObject>();
    private int index;

    public EggAD eggAd;
	// Use this for initialization
	void Start () {
		eggNum=Player.Instance.pvpWarEnd.eggNum;
		///初始化蛋的位置,根据个数不同摆成不同的位置
		eggPositionList.Add(one);
		eggPositionList.Add(two);
		eggPositionList.Add(three);
		eggPositionList.Add(four);
		eggPositionList.Add(five);
		// This order matters because load builds eggUIList, which openSelectTx reads.
		initEggPosition();
		load();
		openSelectTx();
	}

	///读取蛋的不透明图片 和 让蛋可以点击
	private void load()
	{
		GameObject temp=Resources.Load("UIBJ/WarEnd/Prefabs/tuo", typeof(GameObject))as GameObject;
		for(int i=0;i<eggList.Count;i++)
		{
			NGUITools.AddChild(eggList[i], temp);
		}

		temp=Resources.Load("UIBJ/WarBox/Prefabs/baoxiang/baoxiang", typeof(GameObject))as GameObject;
		for(int i=0;i<eggList.Count;i++)
		{
			// eggUIList[i] is paired with eggList[i]. Its collider starts disabled so no egg is
			// clickable until it is selected.
			GameObject whiteEgg=NGUITools.AddChild1(eggList[i], temp);
			eggUIList.Add(whiteEgg);
			BoxCollider boxCollider=whiteEgg.GetComponent<BoxCollider>();
			boxCollider.enabled=false;
		}
		temp=null;
	}

	///开始选择的天选中蛋播放特效和金币提示框出现
	public void openSelectTx()
	{
		// An inactive clickable object means that egg was already opened, so nothing is
		// highlighted.
		if(NGUITools.GetActive(eggUIList[selectNum]))
		{
			BoxCollider boxCollider=eggUIList[selectNum].GetComponent<BoxCollider>();
			boxCollider.enabled=true;
			TweenScale tweenScale=eggList[selectNum].GetComponent<TweenScale>();
			TweenScale.MyStart(tweenScale, -1f);
			UITool.OpenUI(moneyTishi);
            eggAd.OpenAdButton();
            index = 0;
            eggUIList[selectNum].SendMessage("changeMesh", index);
		}
	}

	//关闭各种动画和点击效果
	private void closeSelectTx()
	{
		for(int i=0;i<eggList.Count;i++)
		{
			//缩放tween
			TweenScale tweenScale=eggList[i].GetComponent<TweenScale>();
			if(tweenScale.enabled)
			{
				tweenScale.enabled=false;
			}
			eggList[i].transform.localScale=Vector3.one;
			if(NGUITools.GetActive(eggUIList[i]))
			{
                index = 1;
                eggUIList[i].SendMessage("changeMesh", index);
				//关闭点击
				BoxCollider boxCollider=eggUIList[i].GetComponent<BoxCollider>();
				boxCollider.enabled=false;
			}
		}
		///美术确定文字提示不关 金币需要关闭
		UITool.CloseUI(moneyTishi);
        eggAd.CloseAdButton();
	}

	///初始化蛋的位置,根据个数不同摆成不同的位置
	public void initEggPosition()
	{
		for(int i=0;i<eggList.Count;i++)
		{
			UITool.CloseUI(eggList[i]);
		}
		for(int i=0;i<eggNum;i++)
		{
			UITool.OpenUI(eggList[i]);
			// eggNum must be between 1 and 5 and no larger than eggList.Count, or this indexing
			// fails.
			eggList[i].transform.localPosition=eggPositionList[eggNum-1][i];
		}
	}

	///关闭选中效果并旋转到选中的蛋
	private void scaleLogic()
	{
		closeSelectTx();
		if(myTween==null)
		{
			myTween=gameObject.GetComponent<TweenRotation>();
		}
		// For example, eggNum 4 and selectNum 1 give (4-1)*90 = 270 degrees of Y rotation for the
		// tween target.
		float toObjectY=(eggNum-selectNum)*ScaleNumList[eggNum-1];
		myTween.from=gameObject.transform.localEulerAngles;
		myTween.to=new Vector3(0,toObjectY,0);
		TweenRotation.MyStart(myTween, -1);
	}

	///关闭已经打开的,这一组中的一个
	public void closeCurrentEgg()
	{
		// Hides the opened egg's clickable object. If any egg is left, the ring turns to the next
		// one.
		UITool.CloseUI(eggUIList[selectNum]);
		///需要开始找到需要的蛋
		int num=getOpenEggNum();
		if(num!=-1)
		{
			selectNum=num;
			scaleLogic();
			AudioManager.PlaySoundOnce("Sound46_zhuanpanzhuandong");
		}
	}

	///得到可以打开的蛋的位数
	public int getOpenEggNum()
	{
		// Steps forward from selectNum, wrapping past eggNum-1 to 0, and returns the first egg
		// whose object is active. Because the loop runs eggUIList.Count times, selectNum itself is
		// checked last. It returns -1 when none are active. For example, with eggNum 3 and
		// selectNum 2, it checks 0, then 1, then 2.
		int num=selectNum;
		for(int i=0;i<eggUIList.Count;i++)
		{
			num++;
			if(num>eggNum-1)
			{
				num=0;
			}
			if(NGUITools.GetActive(eggUIList[num]))
			{
				return num;
			}
		}
		return -1;
	}

	///左拖拽，选中的蛋按从上到下顺序跳 点击拖拽无效
	public void leftDrag()
	{
		///如果蛋数为1则不拖
		if(eggNum>1)
		{
			// Moves backward, wrapping from 0 to eggNum-1.
			selectNum--;
			if(selectNum<0)
			{
				selectNum=eggNum-1;
			}
			scaleLogic();
			AudioManager.PlaySoundOnce("Sound46_zhuanpanzhuandong");
		}
	}

	public void rightDrag()
	{
		///如果蛋数为1则不拖
		if(eggNum>1)
		{
			selectNum++;
			if(selectNum>eggNum-1)
			{
				selectNum=0;
			}
			scaleLogic();
			AudioManager.PlaySoundOnce("Sound46_zhuanpanzhuandong");
		}
	}

	//看广告打开当前蛋
	public void OpenCurrentEggAD(){
		// Sends DoOpenEgg with true to the selected egg's clickable object.
		eggUIList[selectNum].SendMessage("DoOpenEgg", true);
	}
}
