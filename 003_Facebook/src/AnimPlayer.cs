/*
 * Plays legacy animation clips by name, remembers the last one so it can be replayed or checked
 * for completion, and switches inspector-assigned effect objects on and off by their object name.
 */
using System.Collections.Generic;
using UnityEngine;

public class AnimPlayer : MonoBehaviour {

	[SerializeField]//UNITY内部特效，用到要绑定到这里
	private GameObject[] effectBase;
	private Dictionary<string, GameObject> effects;

	private AnimationState currentAnimation;

	// Use this for initialization
	void Start () {
		effects = new Dictionary<string, GameObject>();
		// Effect object names must be unique, since Dictionary.Add throws on a duplicate key.
		foreach (GameObject go in effectBase)
		{
			effects.Add(go.name, go);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void PlayAnim(string anim)//播放动画
	{
		animation.Stop();
		animation.Play(anim);
		currentAnimation = animation[anim];
	}

	public void PlayerCurrentAnim()
	{
		if (currentAnimation != null)
		{
			animation.Stop();
			animation.Play(currentAnimation.name);
		}
	}
	public string getName()
	{
		// PlayAnim must run first, because currentAnimation stays null until then.
		return currentAnimation.name;
	}
	public bool isName(string name)
	{
		if (name.Equals(currentAnimation.name))
		{
			return true;
		}

		return false;
	}
	public bool isNameAndOver(string name)
	{
		// normalizedTime reaches 1 once the clip has played one full length.
		if (name.Equals(currentAnimation.name) && currentAnimation.normalizedTime>=1) 
		{
			return true;
		}

		return false;
	}

	public void PlayEffect(string name)
	{
		effects[name].SetActive(true);
	}

	public void StopEffect(string name)
	{
		effects[name].SetActive(false);
	}
}
