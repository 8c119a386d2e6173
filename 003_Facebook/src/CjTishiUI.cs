/*
 * Shows a notice whose body comes from a CjTishi and whose title depends on its type, then plays
 * the first of two TweenPosition components on tweenObject. startEnd plays the second tween.
 * endEnd closes the panel and reports the end to the TotalLogic on the object named
 * "netTotalLogic".
 */
using UnityEngine;

public class CjTishiUI : MonoBehaviour {

    public GameObject tweenObject;

    public UILabel contlabel;
    public UILabel tilteLabel;
    public UISprite titleSprite;

    TweenPosition[] tween;

    private TotalLogic totalLogic;

    public void init(CjTishi cjtishi) {
        contlabel.text = cjtishi.cont;
        // Type 0 uses the "cjAlready" key; any other type uses "rwAlready".
        if (cjtishi.type == 0) {
            tilteLabel.text = Localization.instance.Get("cjAlready");
        } else {
            tilteLabel.text = Localization.instance.Get("rwAlready");
        }
        // The components are fetched once and cached, so tweenObject must carry at least two
        // TweenPosition components.
        if (tween == null) {
            tween = tweenObject.GetComponents<TweenPosition>();
        }
        TweenPosition.MyStart(tween[0], -1);
    }

    public void startEnd() {
        if (tween == null) {
            tween = tweenObject.GetComponents<TweenPosition>();
        }
        TweenPosition.MyStart(tween[1], -1);
    }

    public void endEnd() {
        UITool.CloseUI(this.gameObject);
        if (totalLogic == null) {
            // The lookup by name runs only on the first call; later calls reuse the cached
            // component.
            totalLogic = GameObject.Find("netTotalLogic").GetComponent<TotalLogic>();
        }
        totalLogic.cjTIshiEnd();
    }
}
