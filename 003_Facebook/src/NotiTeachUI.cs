/*
 * A notification prompt: its notify button starts a coroutine whose TotalLogic.OpenNotification
 * call runs before the first yield, and then closes the UI; the other buttons only close it.
 */
using UnityEngine;
using System.Collections;

public class NotiTeachUI : MonoBehaviour {


	public NotiTeachUI() {
	}

	public void init() {
	}

	public void NotificationClick() {
		StartCoroutine(Notification());
		
		UITool.CloseUI(gameObject);
	}
	
	IEnumerator Notification() {
		TotalLogic.OpenNotification();
		
		yield return null;
	}

	public void CloseClick() {
		UITool.CloseUI(gameObject);
	}

	public void CancleNotificationClick() {
		
		UITool.CloseUI(gameObject);
	}

}
