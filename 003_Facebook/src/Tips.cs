/*
 * Pops a tip in. startScale records the parent and grows the tip to 1.3 over 0.25 s, ScaleBig
 * shrinks it back to 1 over 0.5 s, and ScaleEnd then starts its TweenAlpha. end destroys the tip
 * and removes it from the parent's TipsLogic list.
 */
using UnityEngine;

public class Tips : MonoBehaviour {
	
	TweenAlpha tween;
	GameObject myparent;
	
	void Start () 
	{
		tween  = gameObject.GetComponent<TweenAlpha>();
	}
	public void end()
	{
		Destroy(this.gameObject);
		 
		myparent.GetComponent<TipsLogic>().tips.Remove(this.gameObject);
	}
	public void startScale(GameObject parent)
	{
		myparent = parent;
		
		iTween.ScaleTo(this.gameObject,
			           iTween.Hash("scale",new Vector3(1.3f,1.3f,1.3f),
			                       "time",0.25f,"oncomplete",
			                       "ScaleBig"));
		
		
		
	}
	
	void ScaleBig()
	{
		iTween.ScaleTo(this.gameObject,
			           iTween.Hash("scale", new Vector3(1.0f,1.0f,1.0f),
				"time", 0.5f,"oncomplete", "ScaleEnd"));
	}
	
	void ScaleEnd()
	{
		   TweenAlpha.MyStart(tween, 3);
	}
}
