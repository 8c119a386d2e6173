/*
 * Shows a red-envelope row: init fills in the sender's name, job, and time left or an expired
 * note, and binds the row's own click to getRed on the envelope. Update then watches the
 * envelope's state and shows the taken marker once the state becomes 1 or 2, and it never hides
 * the marker again.
 */
using UnityEngine;

public class RedBoxItem : MonoBehaviour
{
    private RedRmb redRmb;
    public UILabel name;
    public UILabel job;
    public UILabel time;
    public GameObject getedRedBox;


    public void init(RedRmb red)
    {
        UIEventListener.Get(this.gameObject).onClick = RedBoxItemClick;
        redRmb = red;
        name.text = red.name;
        job.text = ChangeJobToStr(red.job);
        // State 3 means expired; otherwise the time left is endtime minus Time.time, the clock
        // endtime is set on.
        if (red.state != 3)//红包没有过期
        {
            // Time left is worked out once here, not per frame; for example endtime 130 with
            // Time.time 100 passes 30 to TimeToString.
            time.text = Localization.instance.Get("unionleft")+UITool.TimeToString((int)(red.endtime - Time.time));
            time.color = Color.white;
        }
        else
        {
            time.text = Localization.instance.Get("redboxtimeout");
            time.color = Color.red;
        }
        if (red.state == 1)//红包已经被领取
        {
            UITool.OpenUI(getedRedBox);
        }

        else
        {
            UITool.CloseUI(getedRedBox);
        }
    }


    public void RedBoxItemClick(GameObject item)
    {
        redRmb.getRed();
        
    }

    void Update()
    {
        // Polled every frame, so a state change made after init, such as the one a successful
        // getRed can cause, still shows the marker.
        if (redRmb.state == 1 || redRmb.state == 2)
        {
            UITool.OpenUI(getedRedBox);
        }
    }

   

    /// <summary>
    /// Jobs 0 to 4 map to guild ranks and 100 also reads as president; any other value gives an
    /// empty string.
    /// </summary>
    private string ChangeJobToStr(int job)
    {
        string j = string.Empty;
        switch (job)
        {
            case 0:
                {
                    j = Localization.instance.Get("guildnovice");
                    break; 
                }
            case 1:
                {
                    j = Localization.instance.Get("guildmember");
                    break;
                }
            case 2:
                {
                    j = Localization.instance.Get("guildelite");
                    break;
                }
            case 3:
                {
                    j = Localization.instance.Get("guildactingpresident");
                    break;
                }
            case 4:
                {
                    j = Localization.instance.Get("guildpresident");
                    break;
                }
            case 100:
                {
                    j = Localization.instance.Get("guildpresident");
                    break;
                }

        }
        return j;
    }
}
