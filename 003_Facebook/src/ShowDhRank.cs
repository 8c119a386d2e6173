/*
 * Shows the league badge and rank number, and animates a change from the last shown rank (tempNum)
 * to the current myNum. When the rank differs, init shows an arrow: red and upright when the
 * number dropped, green and turned 180 degrees when it rose. Update swaps in the new number after
 * 2 seconds and hides the arrow after 3. The static isInit, set when RankUI closes, makes the next
 * Update refresh the badge or hide this object.
 */
using UnityEngine;

public class ShowDhRank : MonoBehaviour {
    public UISprite leagueS;
    public UILabel leagueNum;
    public static int tempNum=0;
    public UISprite jian;
    public static bool isInit;

    private Vector3 v = new Vector3(0,0,180);
    private bool isDH;
    private float endTime;
    private float startTime;
   

    public void init()
    {
        
        // leagueLevel counts from 0, so level 0 uses the sprite 'league1'.
        leagueS.spriteName = "league" + (Player.Instance.gameLeague.leagueLevel+1);
        if (leagueS != null)
        {
            leagueS.SpritWH();
        }
        
        leagueNum.text = tempNum.ToString();

        if (tempNum != Player.Instance.gameLeague.myNum)
        {
            UITool.OpenUI(jian.gameObject);
            isDH = true;
            endTime = Time.time + 3;
            startTime = Time.time + 2;
            if (Player.Instance.gameLeague.myNum < tempNum)
            {
                jian.color = Color.red;
                jian.transform.localEulerAngles = Vector3.zero;
            }
            else
            {
                jian.color = Color.green;
                jian.transform.localEulerAngles =v;
            }
        }
        else
        {
            UITool.CloseUI(jian.gameObject);
        }
          
    }
    void Update()
    {

        if (isInit)
        {
            isInit = false;
            // The badge stays visible only while the league is open and in state 1. In that case
            // it shows myNum directly, without the arrow.
            if (Player.Instance.gameLeague.isOpenLeague() && Player.Instance.gameLeague.state == 1)
            {
                UITool.CloseUI(jian.gameObject);
                leagueS.spriteName = "league" + (Player.Instance.gameLeague.leagueLevel+1);
                if (leagueS != null)
                {
                    leagueS.SpritWH();
                }
                leagueNum.text =Player.Instance.gameLeague.myNum.ToString();
            }
            else
            {
                UITool.CloseUI(this.gameObject);
            }
        }

        if (isDH)
        {
            
            if (Time.time >= startTime)
            {
                tempNum = Player.Instance.gameLeague.myNum;
                leagueNum.text = tempNum.ToString();
                // Pushing startTime far ahead stops the number swap and scale tween from repeating
                // while isDH is still set.
                startTime = Time.time + 20000;
                TweenScale ts = leagueNum.GetComponent<TweenScale>();
                TweenScale.MyStart(ts, -1f);
                
            }
            if (Time.time >= endTime)
            {
                isDH = false;
                UITool.CloseUI(jian.gameObject);
            }
        }
    }
}
