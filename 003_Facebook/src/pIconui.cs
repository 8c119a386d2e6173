/*
 * Fills a part icon with its portrait, quality frame and level number, and hides the level on the
 * assemble screen in guild mode.
 */
using UnityEngine;

public class pIconUI : MonoBehaviour {
	public UISprite cont;
	public UISprite ban;
	public UILabel label;

	private Vector3 v = new Vector3(-1, 14, 0);

	// Use this for initialization
	void Start () {
	
	}
	public void init(Parts parts)
	{
		cont.spriteName = parts.getPersonName();
		ban.spriteName = parts.getActorQuality ();
		ban.SpritWH ();
		label.text = parts.level.ToString();
		label.gameObject.transform.localPosition = v;
		if (TeacherData.screen.Equals ("assemble") && Logic.isUnion == 1) {
			UITool.CloseUI(this.label.gameObject);
		} else {
			UITool.OpenUI(this.label.gameObject);
		}
	}
}
