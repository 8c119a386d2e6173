/*
 * Shows this object's localized sprite, spawns the fire effect at its position and plays the "aa"
 * animator state. The sprite is looked up and localized only on the first GoStart.
 */
using UnityEngine;

public class FightDH : MonoBehaviour {
	private UIPlayTween tween = null;
	private UISprite label = null;

	public GameObject fire;
	
	void startDh() {
		if(tween == null){
			tween = gameObject.GetComponent<UIPlayTween>();
		}
		tween.Play(true);
	}
	public void GoStart()
	{

		if(label==null)
		{
			label = gameObject.GetComponent<UISprite>();
			UITool.setSpriteLanguage(label, null, true);
		}
		label.enabled = true;
		Instantiate(fire,transform.position,Quaternion.identity);
		Animator anim = GetComponent<Animator>();
			anim.Play("aa");
	}
}
