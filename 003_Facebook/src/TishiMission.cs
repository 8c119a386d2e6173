/*
 * Timed mission popup. start fills three labels from a Mission: star progress, money per hour with
 * an experience rate derived from it, and hours to fill. It then plays the opening TweenScale and
 * arms a three-second deadline. Update plays the closing tween once the deadline passes; close
 * triggers it early while armed, and end hides the object.
 */
using System.Text;
using UnityEngine;

public class TishiMission : MonoBehaviour {

    public UILabel levelNum;
    public UILabel getMoneyLabel;
    public UILabel getExpLabel;
    public UILabel fillTimeLabel;

    TweenScale[] tween;

    float endTime;
    float currentTime;
    bool isUpdate = false;

    private int moneyNum;
    private int expNum;
    void Update() {

        if (isUpdate) {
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
        // Shows the mission's stars out of its total, for example "2 / 3".
        levelNum.text = mission.getStartNum() + " / " + mission.getAllStarNum();

        StringBuilder stb = new StringBuilder();
        stb.Append(Localization.instance.Get("get")+" ");
        // NGUI color markup tints the amount that follows.
        stb.Append("[12f442]");
        moneyNum = mission.getMoneyTishi();
        stb.Append(moneyNum);
        stb.Append(Localization.instance.Get("money"));
        stb.Append("/");
        stb.Append(Localization.instance.Get("hour"));
        getMoneyLabel.text = stb.ToString();

        StringBuilder stb2 = new StringBuilder();
        stb2.Append(Localization.instance.Get("get")+" ");
        stb2.Append("[12f442]");
        // Integer division: if expXi were 10, 255 money per hour would show 25 experience.
        expNum = moneyNum / Constant.expXi;
        stb2.Append(expNum);
        stb2.Append(Localization.instance.Get("expMission1"));
        stb2.Append("/");
        stb2.Append(Localization.instance.Get("hour"));
        getExpLabel.text = stb2.ToString();

        StringBuilder stb3 = new StringBuilder();
        stb3.Append(Localization.instance.Get("fillTime") + " ");
        // maxProduceTime is divided by 60 to give hours, so 90 shows 1.5.
        float fullTime = mission.maxProduceTime / 60F;
        stb3.Append(fullTime);
        stb3.Append(Localization.instance.Get("hour"));
        fillTimeLabel.text = stb3.ToString();
        
        if (tween == null) {
            tween = this.gameObject.GetComponents<TweenScale>();
        }
        UITweener.MyBegin<TweenScale>(tween[0], -1);
        // The closing tween fires from Update three seconds after opening unless close runs first.
        endTime = Time.time +3.0f;
        isUpdate = true;
    }

}
