/*
 * Passes a purchase on to the object named myHome. The static type, shared by every instance,
 * picks the message: buyWorkerLogic, or buyProjectLogic carrying myselect. The panel then destroys
 * itself. Start must run first because it looks up myHome.
 */
using UnityEngine;
using TDK.COUNTER;
using System.Collections.Generic;
public class BuyWorker : MonoBehaviour {
	public  static int type=1;//1为购买预约，2为购买项目
	public UILabel title;
	public List<GameObject> buyItem;//购买的项目的物体，i1，i2
	public List<GameObject> buyItemWz;//购买的项目的物体，i1，i2
	public GameObject tweenObj;
	GamePrice price;
	int myselect;//当前购买的建筑
	private int num;//预约现在购买的人数
	private int rmb;//钻石数
	GameObject myHome;
	void Start () {
		myHome=GameObject.Find("myHome");//在购买完成后好调用
		price=Player.Instance.gamePrice;
		init();
	}
	public void clickEnd()
	{
		TweenScale[] tele=tweenObj.GetComponentsInChildren<TweenScale>();
		// Uses the second TweenScale under tweenObj, so tweenObj needs at least two in its
		// children.
		TweenScale.MyStart(tele[1],-1);
	}
	public void buyClick(){
		
	}

	private void noRmbLogic(){
		if(type==1){
			myHome.SendMessage("buyWorkerLogic");
		}
		else{
			myHome.SendMessage("buyProjectLogic",myselect);
		}
	}


	public void buyLogic(){
		if(type==1){
			myHome.SendMessage("buyWorkerLogic");
		}
		else{
			myHome.SendMessage("buyProjectLogic",myselect);
		}
		Object.Destroy(gameObject);
	}

	public void end()
	{
		Object.Destroy(gameObject);
	}

	public void init(){
	}
}
