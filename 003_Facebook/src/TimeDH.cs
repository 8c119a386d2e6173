/*
 * Animates the countdown label on the same GameObject: it pulses the TweenScale at 60 and 30
 * seconds and on each value of 10 or below, and it shows the "ready" and "go" texts once each.
 * TimeIsUpNum stores the last value that pulsed, so repeated calls with the same value don't
 * restart the animation.
 */
using UnityEngine;

public class TimeDH : MonoBehaviour
{
    TweenScale tween;
    UILabel label;
    private int TimeIsUpNum;
    bool isReady,isGo;

    public void TimeIsUpDh(int time)
    {
        if (time == 60&&(TimeIsUpNum!=time))
        {
            startDh();
            TimeIsUpNum = time;
        }
        if (time == 30&&(TimeIsUpNum != time))
        {
            startDh();
            TimeIsUpNum = time;
        }
        // From 10 down, the label turns red with a white outline. Nothing shown here resets the
        // color.
        if (time <= 10 && (TimeIsUpNum != time))
        {
            if (label == null)
            {
                label = gameObject.GetComponent<UILabel>();
            }
            label.color = Color.red;
            label.effectColor = Color.white;
            startDh();
            TimeIsUpNum = time;
        }
    }
    /// <summary>
    /// Looks up the TweenScale on first use and keeps it for later calls.
    /// </summary>
    void startDh()
    {
        if (tween==null)
        {
            tween = gameObject.GetComponent<TweenScale>();
        }
        UITweener.MyBegin(tween,-1);
    }

    public void ReadyStart()
    {
        // isReady makes repeated calls do nothing; goStart uses isGo the same way.
        if (!isReady)
        {
            isReady = true;
            if (label == null)
            {
                label = gameObject.GetComponent<UILabel>();
            }
            label.text =  Localization.instance.Get("ready");
            startDh();
        }
    }
    public void goStart()
    {
        if (!isGo)
        {
            isGo = true;
            if (label == null)
            {
                label = gameObject.GetComponent<UILabel>();
            }
            label.text = Localization.instance.Get("go");
            startDh();
        }
    }
}
