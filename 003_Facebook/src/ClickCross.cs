/*
 * Tracks an actor on screen: OpenClick stores it and restarts the animation, then each LateUpdate
 * repositions and scales the marker, hiding it if the camera or actor is gone.
 */
using UnityEngine;

public class ClickCross : MonoBehaviour {
	private ActorController actorController;

	void Start (){
	}
	
	public void OpenClick(ActorController a){
		actorController = a;
		gameObject.SetActive(true);
		animation.Stop();
		animation.Play();
	}

	public void CloseClick(){
		gameObject.SetActive(false);
	}

	void LateUpdate() {
		if (Camera.main ==null || actorController == null) {
			CloseClick();
			return ;
		}
		Vector3 pos = Camera.main.WorldToScreenPoint(actorController.playerCenter.position);
		// Maps the offset from screen centre onto a 960x640 layout, so the right edge gives 480.
		float posX = ((pos.x)- (Screen.width/2))*960.0f/Screen.width;
		float posY = ((pos.y)- (Screen.height/2))*640.0f/Screen.height;
		transform.localPosition = new Vector3(posX,posY,0);
		// Scale follows the actor's but is capped at 2.
		transform.localScale = actorController.actor.scale>2? Vector3.one*2 : actorController.actor.scale*Vector3.one;
	}
}
