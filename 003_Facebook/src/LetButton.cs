/*
 * Shows a robot's hireGetMoney on its label when sent init with that robot.
 */
using UnityEngine;

public class LetButton : MonoBehaviour {
	public UILabel moneyNum ;
	void Awake () {
	
	}
	public void init(Robot robot)
	{
		moneyNum.text = robot.hireGetMoney.ToString();
		
		
	}
	
	
	public void startFinish()
	{
		
	}
}
