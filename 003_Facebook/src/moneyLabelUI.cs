/*
 * startDH plays this object's position and alpha tweens together; close hides the object through
 * UITool.
 */
using UnityEngine;

public class moneyLabelUI : MonoBehaviour {

    public void startDH() {
        TweenPosition tw = this.gameObject.GetComponent<TweenPosition>();
        TweenPosition.MyStart(tw, -1F);

        TweenAlpha tal = this.gameObject.GetComponent<TweenAlpha>();
        TweenAlpha.MyStart(tal, -1F);
    }

    public void close() {
        UITool.CloseUI(this.gameObject);
    }

}
