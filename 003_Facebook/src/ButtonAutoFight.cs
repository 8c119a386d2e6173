/*
 * Switches the auto-fight button between its on and off look based on
 * FightSceneManager.instance.autoFight. It swaps which frame sprite shows, sets the localized
 * label text and colour, and starts or stops every child TweenScale.
 */
using UnityEngine;

public class ButtonAutoFight : MonoBehaviour
{
    public UILabel label;
	public UISprite frame;		//close frame
	public UISprite frameOpen;		//open frame

    public void SetAutoFighting()
    {
		if (FightSceneManager.instance.autoFight) {
			frame.enabled = false;
			frameOpen.enabled = true;
            label.text = Localization.Localize("autofight1");
            label.color = Color.white;
            TweenScale[] ts = GetComponentsInChildren<TweenScale>();
            for (int i = 0; i < ts.Length; ++i)
            {
                ts[i].enabled = true;
                ts[i].PlayForward();
            }
		} else {
			frame.enabled = true;
			frameOpen.enabled = false;
            label.text = Localization.Localize("autofight2");
            label.color = new Color32(220, 220, 220, 255);

            TweenScale[] ts = GetComponentsInChildren<TweenScale>();
            for (int i = 0; i < ts.Length; ++i)
            {
                // The tweens are only disabled, not rewound, so each one stays at the scale it had
                // reached.
                ts[i].enabled = false;
            }
        }
    }
}
