/*
 * Timed popup: start plays the first TweenScale and arms a three-second deadline. Update then
 * plays the second tween once. close plays it early if the deadline is still armed, and end hides
 * the object.
 */
using UnityEngine;

public class TishiExp : MonoBehaviour {

    public UILabel expNum;
    public UILabel fillTimeLabel;
    TweenScale[] tween;

    float endTime;
    float currentTime;
    bool isUpdate = false;


    void Start() {

    }

    void Update() {

        if (isUpdate) {
            // When the deadline passes, the closing tween plays and isUpdate is cleared, so close
            // does nothing afterward.
            currentTime = Time.time;
            if (currentTime >= endTime) {
                UITweener.MyBegin<TweenScale>(tween[1], -1);
                isUpdate = false;
            }
        }

    }

    public void close() {
        if (isUpdate) {
            UITweener.MyBegin<TweenScale>(tween[1], -1);
        }
    }

    public void end() {
        UITool.CloseUI(this.gameObject);
    }

    public void start(Mission mission) {
        if (tween == null) {
            // Two TweenScale components are expected: index 0 opens, index 1 closes.
            tween = this.gameObject.GetComponents<TweenScale>();
        }
        UITweener.MyBegin<TweenScale>(tween[0], -1);
        endTime = Time.time +3.0f;
        isUpdate = true;
    }

}
