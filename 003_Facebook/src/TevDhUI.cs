/*
 * Runs a timed reveal animation as a state machine polled from Update. init hides the effects and
 * label, disables the collider and starts state 0. Each state waits for endtime: 0 shows tx1 and
 * tx2 after 0.3 seconds; 1 after 0.4 seconds calls tevUI.initUI, parks head1 and starts head2's
 * scale tween; 2 after 1.2 seconds scales wz from 3 down to 1 over 0.5 seconds, and iTween's
 * completion calls startZd. startZd enables the collider and gives state 3 three seconds before
 * dhok reports to tevUI and closes the panel.
 */
using UnityEngine;

public class TevDhUI : MonoBehaviour {

    public GameObject head1;

    public GameObject head2;

    public GameObject tx1;

    public GameObject tx2;

    public GameObject wz;


    public BoxCollider box;

    private float endtime;

    /// <summary>
    /// 100, set in dhok, matches no branch, so dhLogic does nothing after the animation ends.
    /// </summary>
    private int state;

    private Vector3 v = new Vector3(3f, 3f, 3f);

    /// <summary>
    /// v2 parks a head 10000 units up, out of view; cur is head2's shown position.
    /// </summary>
    private Vector3 v2 = new Vector3(0f,10000f,-1000f);

    private Vector3 cur = new Vector3(0f, 0f, -1000f);

    public TevolveUI tevUI;
    void Start()
    {

    }

    public void init()
    {

        UITool.CloseUI(tx1);
        UITool.CloseUI(tx2);
        UITool.CloseUI(wz);
        endtime = Time.time + 0.3f;
        state = 0;
        box.enabled = false;
        
    }

    public void dhLogic()
    {
        if (state == 0)
        {
            if (Time.time >= endtime)
            {
                UITool.OpenUI(tx1);
                UITool.OpenUI(tx2);
                state = 1;
                endtime = Time.time + 0.4f;
                AudioManager.PlaySoundOnce("Sound43_danbaozha");
            }
        }
        else if (state == 1)
        {
            if (Time.time >= endtime)
            {

                endtime = Time.time + 1.2f;
                state = 2;

                tevUI.initUI();
                head1.transform.localPosition = v2;
                head2.transform.localPosition = cur;
                // Resetting to the tween's from value first restarts the grow from its start size
                // each time.
                head2.transform.localScale = head2.GetComponent<TweenScale>().from;
				TweenScale.MyStart(head2.GetComponent<TweenScale>(),-1f);
            }

        }
        else if (state == 2)
        {
            if (Time.time >= endtime)
            {
                UITool.OpenUI(wz);
                wz.transform.localScale = v;
                iTween.ScaleTo(wz, iTween.Hash("x", 1f, "y", 1f, "z", 1f,
                    "easetype", iTween.EaseType.easeInQuart, "time", 0.5f, "islocal", true, "oncomplete", "startZd", "oncompletetarget", gameObject));


            }
        }
        else if (state == 3)
        {
            if (Time.time >= endtime)
            {
                dhok();
            }

        }
    }


    void Update()
    {
        dhLogic();
    }

    public void startZd()
    {
        state = 3;
        // The collider only becomes active once the label has finished scaling.
        box.enabled = true;
        endtime = Time.time + 3f;

    }

    public void dhok()
    {
        tevUI.tevDhEnd();
        head1.transform.localPosition = v2;
        head2.transform.localPosition = v2;
        UITool.CloseUI(gameObject);
        state = 100;
    }

    public void music()
    {
        AudioManager.PlaySoundOnce("Sound44_shouhuolingjian");
    }
}
