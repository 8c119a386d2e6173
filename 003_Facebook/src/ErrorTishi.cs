/*
 * Shows an error text; its OK button returns to the logo screen.
 */
using UnityEngine;

public class ErrorTishi : MonoBehaviour {

	public UILabel label;
	void Start () {
	
	}
	
	public void initLabel(string str){
		label.text = str;
	}
	
	public void okClick(){
		UITool.loadScreen("logo");
	}
}
