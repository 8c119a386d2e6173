/*
 * Shows the hit-combo counter as up to three digit sprites that pop in with scale tweens, then
 * fade out 2 seconds after the latest hit. init restarts that delay on every hit. Update starts
 * the alpha tweens once the delay is over. end hides the sprites at once and flags the object to
 * close on the next Update.
 */
using UnityEngine;

public class WarHitDh : MonoBehaviour {
    public GameObject num1, num2, num3;
    public UISprite[] spriteList;

    public TweenAlpha[] tweenList;
    bool isSHowNum, isDh;
    float time;
    TweenScale tweenNum1, tweenNum2, tweenNum3;
    bool isClose;

	// Use this for initialization
	void Start () {
        // spriteList must have at least four entries.
        UITool.setSpriteLanguage(spriteList[3].GetComponentInChildren<UISprite>(), null, true);
	}
    
    public void init(int hitNum)
    {
        isDh = true;
        showNumDh(hitNum);
    }

    /// <summary>
    /// Resets every fade tween and sets sprite alpha back to 1, so a new hit cancels any fade in
    /// progress. spriteList must be at least as long as tweenList.
    /// </summary>
    void showNumDh(int hitNum)
    {
        time = Time.time+2;
        isSHowNum = true;
        for (int i = 0; i < tweenList.Length;i++ )
        {
            tweenList[i].enabled = false;
            spriteList[i].alpha = 1;
        }
        UITool.CloseUI(num1);
        UITool.CloseUI(num2);
        UITool.CloseUI(num3);
        if (hitNum < 10)
        {
            UITool.OpenUI(num1);
            num1.GetComponent<UISprite>().spriteName = "num" + hitNum.ToString();
            if (tweenNum1==null)
            {
                tweenNum1 = num1.GetComponent<TweenScale>();
            }
            // The scale pop starts only if it isn't already running, so rapid hits don't restart
            // it.
            if (!tweenNum1.enabled)
            {
                TweenScale.MyStart(tweenNum1,-1);
            }
        }
        else if (hitNum < 100)
        {
            UITool.OpenUI(num1);
            UITool.OpenUI(num2);

            // num1 shows the ones digit and num2 the tens. For 47, num1 uses "num7" and num2 uses
            // "num4".
            num1.GetComponent<UISprite>().spriteName = "num" + (hitNum % 10).ToString();
            num2.GetComponent<UISprite>().spriteName = "num" + (hitNum / 10).ToString();
            if (tweenNum1 == null)
            {
                tweenNum1 = num1.GetComponent<TweenScale>();
            }
            if (!tweenNum1.enabled)
            {
                TweenScale.MyStart(tweenNum1, -1);
            }
            if (tweenNum2 == null)
            {
                tweenNum2 = num2.GetComponent<TweenScale>();
            }
            if (!tweenNum2.enabled)
            {
                TweenScale.MyStart(tweenNum2, -1);
            }
        }
        else
        {
            UITool.OpenUI(num1);
            UITool.OpenUI(num2);
            UITool.OpenUI(num3);

            // For 247, the sprites are "num7", "num4" and "num2". From 1000 up, num3 gets the
            // whole quotient, so 1234 gives "num12".
            num1.GetComponent<UISprite>().spriteName = "num" + (hitNum % 10).ToString();
            num2.GetComponent<UISprite>().spriteName = "num" + ((hitNum % 100) / 10).ToString();
            num3.GetComponent<UISprite>().spriteName = "num" + (hitNum / 100).ToString();
            if (tweenNum1 == null)
            {
                tweenNum1 = num1.GetComponent<TweenScale>();
            }
            if (!tweenNum1.enabled)
            {
                TweenScale.MyStart(tweenNum1, -1);
            }
            if (tweenNum2 == null)
            {
                tweenNum2 = num2.GetComponent<TweenScale>();
            }
            if (!tweenNum2.enabled)
            {
                TweenScale.MyStart(tweenNum2, -1);
            }
            if (tweenNum3 == null)
            {
                tweenNum3 = num3.GetComponent<TweenScale>();
            }
            if (!tweenNum3.enabled)
            {
                TweenScale.MyStart(tweenNum3, -1);
            }
        }
    }
    
	// Update is called once per frame
	void Update () {
        // Starts the fades only once per hit, since isDh is cleared here.
        if (isDh&&Time.time>=time)
        {
            for (int i = 0; i < tweenList.Length; i++)
            {
                TweenAlpha.MyStart(tweenList[i], -1);
            }
            isDh = false;
        }
        // Closing here rather than in end defers it to the next frame's Update.
        if (isClose)
        {
            UITool.CloseUI(gameObject);
            isClose = false;
        }
	}
    public void end()
    {
        for (int i = 0; i < tweenList.Length; i++)
        {
            tweenList[i].gameObject.GetComponent<UISprite>().alpha = 0;
        }
        isClose = true;
        isDh = false;
    }
}
