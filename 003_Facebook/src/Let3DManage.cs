/*
 * Runs the 3D carousel of the hire screen: five pedestal slots on a rotating object, a robot
 * spawned on each slot that has one in the list, and the collider and animations that mark the
 * selection. Robots spawn one per frame once Let sets the static robotList. A drag changes
 * mySelect, echoes the change to let2D so Let's copy matches, and rotates the carousel. dragEnd
 * then reopens the robot panel, and selelctClick and selectEnd finish a hire.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Let3DManage : MonoBehaviour {
	/// <summary>
	/// Let.Start sets this; Update does nothing while it is null.
	/// </summary>
	public static List<Robot> robotList ;
	private List<GameObject > robotObjectList = new List<GameObject>();
	public List<DragDropItem3D> dragList;
	public GameObject drag;
	
	public GameObject tweenObject;
	public GameObject mainCamero;
	Vector3 v = new Vector3(0.003125f,0.003125f,0.003125f);
	List< GameObject > fractionCueList =  new List<GameObject >();
	
	public Transform [] robotPosion;
	public GameObject playerPrefab ;
	Vector3 p = new Vector3(0,0.4f,0);
	bool robotCreated ;
	
	GameObject let2D ;
	int mySelect;
	GameObject temp;
	List<AnimPlayer> robotAnim = new List<AnimPlayer>();
	string standName;
	TweenRotation myTween;
	void Start () {
		initUI();
		let2D = GameObject.Find("let2D");
		temp = Resources.Load("UIBJ/Guyong/Prefabs/Guyong", typeof(GameObject)) as GameObject;
		GameObject go = NGUITools.AddChild(gameObject,temp);
		go.transform.localScale = new Vector3(1.2f,1.2f,1.2f);
		temp = null;
		
		temp = Resources.Load("UIBJ/Guyong/Prefabs/Guyong_dizuo", typeof(GameObject)) as GameObject;
		for (int i = 0;i<5;i++){
			GameObject go1 = NGUITools.AddChild(robotPosion[i].gameObject,temp);
			go1.transform.localPosition= p;
		}
		
		temp = null;
	}
	
	
	void initUI(){
		for (int i = 0;i<robotPosion.Length ;i++){
	
			BoxCollider collider = robotPosion[i].gameObject.GetComponent<BoxCollider>();
			if (i != mySelect){
				collider.enabled = false;
			}	
		}
		
	}

	

	
	void Update () {
		if (robotCreated){
			return;
		}
		if (robotList==null){
			return;
		}
		// creatRobot1 sets robotCreated before its first yield, so the coroutine starts once even
		// though Update keeps running while the robots spawn.
		StartCoroutine(creatRobot1());
	}
	

	
	
	
	public IEnumerator creatRobot1()
	{	
		robotCreated = true;
		// Pedestals past the robot count are hidden, so 3 robots hide slots 3 and 4.
		for (int i = robotList.Count; i<robotPosion.Length;i++){
			UITool.CloseUI(robotPosion[i].gameObject);
		}
	
		for (int i = 0 ; i<robotList.Count;i++){
			GameObject go = Instantiate(playerPrefab) as GameObject;
			go.transform.parent = robotPosion[i].FindChild("gameObject"+i);
			go.name = "robot"+i;
			go.transform.position = robotPosion[i].position;
			go.transform.rotation =  robotPosion[i].rotation;
			go.transform.localScale= Vector3.one;
			go.SendMessage("CreateActor",robotList[i]);
			robotObjectList.Add(go);
			AnimPlayer anim = go.GetComponent<AnimPlayer>();
			robotAnim.Add(anim);
			// Slot 0 starts out selected, so its robot plays its own actor animation while the
			// rest play Stand.
			if (i!=0){
				 standName = "Stand";
			}
			else{
				 standName = UITool.getActoerName(robotList[i]);
			}
			anim.PlayAnim(standName);
			// Spawns one robot per frame; robotObjectList and robotAnim fill in robotList order,
			// so all three share indexes.
			yield return null;
		}
		
	}
	
	private void closeSelectTx()	{
		for (int i = 0;i<robotPosion.Length ;i++){
			BoxCollider collider = robotPosion[i].gameObject.GetComponent<BoxCollider>();
			
			collider.enabled = false;
			
		}
		
		let2D.SendMessage("closeRobotUI");
	}
	
	
	private void scaleLogic(){
		closeSelectTx();
		if (myTween == null){
			myTween = tweenObject.GetComponent<TweenRotation>();
		}

		
		// Each slot is 72 degrees and five slots make 360: mySelect 1 gives 288, 4 gives 72 and 0
		// gives 360.
		float z = ((5-mySelect)*72);
		myTween.from = tweenObject.transform.localEulerAngles;
		myTween.to = new Vector3(0,z,0);
		TweenRotation.MyStart(myTween,-1);
		
		for (int i = 0; i<robotAnim.Count ; i++){
			robotAnim[i].PlayAnim("Stand");
		}
		
			let2D.SendMessage("closeDragTishi");
	}
	
	
	
	
	public void leftDrag(){
		
		mySelect--;
		if (mySelect <0 ){
			mySelect = 4;
		}

		// Echoes the change to Let so that letClick and invClick use the same index.
		let2D.SendMessage("leftDrag");
		scaleLogic();
		AudioManager.PlaySoundOnce("Sound46_zhuanpanzhuandong");
	}
	public void rightDrag(){
		mySelect++;
		if (mySelect >4 ){
			mySelect = 0;
		}
		let2D.SendMessage("rightDrag");
		scaleLogic();
		AudioManager.PlaySoundOnce("Sound46_zhuanpanzhuandong");
	}
	
	
	public void dragEnd(){
		
		
		for (int i = 0;i<robotPosion.Length ;i++){
			
			BoxCollider collider = robotPosion[i].gameObject.GetComponent<BoxCollider>();
			// Indexes robotList and robotAnim by mySelect. An empty slot has no robot to
			// animate.
			if (i == mySelect){
				collider.enabled = true;
				if (i < robotAnim.Count){
					standName = UITool.getActoerName(robotList[i]);
					robotAnim[i].PlayAnim(standName);
				}
			}
			
		}
	
		// Slots without a robot get no panel.
		if (mySelect < robotList.Count){
			let2D.SendMessage("OpenRobotUI",mySelect);
		}
		
		let2D.SendMessage("openDragTishi");
	}
	
	
	/// <summary>
	/// Let.letClick calls this after a hire: it hides every other pedestal, turns off dragging on
	/// the chosen one through DragCheck and plays the camera tween.
	/// </summary>
	public void selelctClick(){
		for (int i =0 ;i<robotPosion.Length;i++){
			if (i  != mySelect){
				UITool.CloseUI(robotPosion[i].gameObject);
			}
			else{
	
				DragCheck tempTween = robotPosion[i].gameObject.GetComponent<DragCheck>();
				if (tempTween != null){
					tempTween.enabled = false;	
				}
			}
			
		}
		
		UITool.CloseUI(drag);
		
		TweenPosition tween = mainCamero.GetComponent<TweenPosition>();
		TweenPosition.MyStart(tween, -1);
		
	}
	
	public void selectEnd()	{
		
		// Needs a spawned robot at mySelect; letOk on let2D then shows the post-hire buttons.
		AnimPlayer anim= robotObjectList[mySelect].GetComponentInChildren<AnimPlayer>();
		anim.PlayAnim("success1");
		let2D.SendMessage("letOk");
		
			
	}
}
