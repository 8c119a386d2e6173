/*
 * Puts a robot's hire-player name into a label; startFinish does nothing.
 */
using UnityEngine;

public class HirePlayerCont : MonoBehaviour {
	public UILabel name;
	void Awake(){



	}
	public void init(Robot robot){
		this.name.text=robot.hirePlayerName;
	}

	public void startFinish(){
	}

}
