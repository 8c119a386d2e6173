using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The floating tips, a child of netTotalLogic (UI/prefab/Tips). Each tip is a copy of
/// UI/prefab/TipsCont; its Tips component scales it, fades it and removes itself from tips.
/// </summary>
public class TipsLogic : MonoBehaviour {

	private static TipsLogic instance;

	/// <summary>
	/// Tips still showing, oldest first.
	/// </summary>
	public List<GameObject> tips = new List<GameObject>();

	// Each new tip pushes the ones still showing up by this much, so they do not overlap.
	private float tipsHeight = 60f;
	private Color tips1Color = new Color(0.07f, 0.96f, 0.26f);

	// The first one, netTotalLogic's, stays the one found: a scene's own TipsLogic does not take over.
	void Awake() {
		if (instance == null) {
			instance = this;
		}
	}

	void OnDestroy() {
		if (instance == this) {
			instance = null;
		}
	}

	/// <summary>
	/// Null until netTotalLogic has made its Tips panel.
	/// </summary>
	public static TipsLogic getTipsLogic() {
		return instance;
	}

	//提示 (warnings: not enough money, not allowed ...)
	public void addTips(string str) {
		initTips(str, Color.white);
	}

	//奖励提示 (gains and successes), shown green
	public void addTips1(string str) {
		initTips(str, tips1Color);
	}

	private void initTips(string str, Color color) {
		for (int i = 0; i < tips.Count; i++) {
			tips[i].transform.localPosition += Vector3.up * tipsHeight;
		}
		GameObject obj = Resources.Load("UI/prefab/TipsCont", typeof(GameObject)) as GameObject;
		GameObject tip = NGUITools.AddChild(gameObject, obj);
		UILabel label = tip.GetComponentInChildren<UILabel>();
		label.text = str;
		label.color = color;
		tips.Add(tip);
		// The fade waits for Tips.ScaleEnd to start it; when it ends the tip takes itself away.
		TweenAlpha fade = tip.GetComponent<TweenAlpha>();
		fade.enabled = false;
		fade.eventReceiver = tip;
		fade.callWhenFinished = "end";
		tip.GetComponent<Tips>().startScale(gameObject);
	}
}
