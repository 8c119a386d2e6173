/*
 * Shows or hides an optional loading object, doing nothing when it is unassigned.
 */
using UnityEngine;

public class CloseLoadingPart : MonoBehaviour {
	public GameObject loading;

	public void closeLoading(){
		if(loading != null)
		{
			UITool.CloseUI(loading);
		}
	}
	public void openLoading(){
		if(loading != null)
		{
			
			UITool.OpenUI(loading);
		}
	}
}
