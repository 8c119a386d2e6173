/*
 * Calls SpritWH on this object's UISprite once, at Start.
 */
using UnityEngine;

public class SpriteWh : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
		init();
	}
	
	public void init()
    {
		UISprite us = gameObject.GetComponent<UISprite>();
		us.SpritWH();
    }
}
