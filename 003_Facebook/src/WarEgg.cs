/*
 * An egg on the result screen. A click shakes it for one second, disables its collider so it
 * cannot be clicked twice, fades the glow through pveEndPanel.eggLightAlfa and plays a sound. When
 * the shake completes, dhStart plays "baoxiang04" on the child AnimPlayer. box is assigned in
 * Start, so clicks must come after Start.
 */
using UnityEngine;

public class WarEgg : MonoBehaviour {
	private BoxCollider box;
	private bool isDH;
	private AnimPlayer animPlayer;
	private Vector3 v = new Vector3(0.4f,0.4f,0.4f);
	// Use this for initialization
	void Start () {
		box = gameObject.GetComponent<BoxCollider>();

	}

	public void clickEgg(){

		clickEggLogic();
	}

	public void clickEggLogic(){
		iTween.ShakePosition(gameObject,iTween.Hash("amount",v,"time",1f,"islocal",false,"oncomplete","dhStart","oncompletetarget",gameObject));
		box.enabled = false;
		FightSceneManager.instance.ui.endUI.pveEndPanel.eggLightAlfa();
		AudioManager.PlaySoundOnce ("Sound108_diandan1");
	}

	public void dhStart(){
		animPlayer = gameObject.GetComponentInChildren<AnimPlayer>();
		animPlayer.PlayAnim("baoxiang04");

	}
}
