/*
 * Shows one berg's sprite and its level, prefixed "Lv", on two NGUI widgets.
 */
using UnityEngine;

public class StorageBergUI : MonoBehaviour {
	
	public UISprite bergsprite;
	public UILabel bergLevel;
	
	public void SetUI(Berg berg){
		bergsprite.spriteName = berg.picture;
		bergLevel.text = "Lv"+berg.level;
	}
}
