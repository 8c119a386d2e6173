/*
 * Fades for bjPanel. startDH opens the panel and plays the first TweenAlpha found under tweenBj,
 * and endDH plays the second. The array is filled lazily in case either runs before Start.
 * startEnd closes this object.
 */
using UnityEngine;

public class NextBj : MonoBehaviour {
	public GameObject tweenBj;
	public GameObject bjPanel;
	
	private TweenAlpha[] tweenAlpha;
	
	// Use this for initialization
	void Start () {
		if(tweenAlpha==null){
			tweenAlpha=tweenBj.GetComponentsInChildren<TweenAlpha>();
		}
	}
	
	/// <summary>
	/// tweenBj needs at least two TweenAlpha components, indexed in the order
	/// GetComponentsInChildren returns them.
	/// </summary>
	public void startDH(){
		UITool.OpenUI(bjPanel);
		if(tweenAlpha==null){
			tweenAlpha=tweenBj.GetComponentsInChildren<TweenAlpha>();
		}
		UITweener.MyBegin<TweenAlpha>(tweenAlpha[0],-1f);
	}
	
	public void startEnd(){
		UITool.CloseUI(gameObject);

	}

	public void endDH(){
		UITool.OpenUI(bjPanel);
		if(tweenAlpha==null){
			tweenAlpha=tweenBj.GetComponentsInChildren<TweenAlpha>();
		}
		UITweener.MyBegin<TweenAlpha>(tweenAlpha[1],0.6f);
	}
}
