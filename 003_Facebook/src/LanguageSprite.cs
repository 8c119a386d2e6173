/*
 * Applies UITool's language setting to this object's UISprite once, at Start.
 */
using UnityEngine;

public class LanguageSprite : MonoBehaviour 
{
	void Start () {
		UISprite us = gameObject.GetComponent<UISprite>();
		UITool.setSpriteLanguage(us, null, false);
	}
}
