/*
 * Drives the in-battle tutorial overlays: each Start/End pair opens or closes one hint object, and
 * the End methods for the xuli, fangun and bs hints also tell Player.Instance.teachManage that
 * step is over. Every hint shares one centerLabel through SetCenterLabel, where a null key hides
 * the label and an int picks a preset position and outline color. Two fields carry state between
 * calls: xlType, the last xuli hint shown (or -1 once that hint has ended), and bsShowed, which
 * lets openBsWordUI show its text only once until the label is next cleared.
 */
using System.Collections.Generic;
using UnityEngine;

public class TeachUI : MonoBehaviour
{
	public GameObject xuliUI;
	public GameObject xuliUI1;
	public GameObject xuliUI2;
	public GameObject fangunUI;
	public GameObject breakUI;
	public GameObject bsAddUI;
	public GameObject clickUI;
	public List<GameObject> bsTeacher;
	public UILabel centerLabel;
    
    private int xlType;
    private bool bsShowed;
	
	/// <summary>
	/// Ends the xuli hint first, which also sets xlType to -1 and notifies teachManage, then opens
	/// the bs hint at index i.
	/// </summary>
	public void bsTeacherStart(int i)
	{
		xuliTeacherEnd();
		UITool.OpenUI(bsTeacher[i]);
        SetCenterLabel("slidebypicture",0);
    }
	
	public void bsTeacherEnd()
	{
		// Nothing is closed or reported unless TeacherData.isTeachBs is set.
		if (TeacherData.isTeachBs)
		{
			for (int i = 0;i < bsTeacher.Count; i++)
			{
				UITool.CloseUI(bsTeacher[i]);
			}
            SetCenterLabel(null,0);
			Player.Instance.teachManage.bsTeachEnd();
		}
	}

	public void xuliTeacherStart()
	{

        UITool.OpenUI(xuliUI);
		UITool.OpenUI(xuliUI1);
        UITool.CloseUI(xuliUI2);

        SetCenterLabel("pressTishi", 0);
	}

	/// <summary>
	/// Switches the xuli hint between states: 0 shows xuliUI2 with the label at the top preset, 1
	/// shows xuliUI1 with the bottom preset, and 2 hides the whole hint and the label.
	/// </summary>
	public void xuliTeacherUIchange(int type)
	{
        // After xuliTeacherEnd sets xlType to -1, no later call changes the hint.
        if (xlType == -1)
        {
            return;
        }
        // Repeated calls with the current type are ignored. xlType starts at 0, so a first call
        // with type 0 also returns here.
        if (xlType == type)
        {
            return;
        }
        xuliUI.gameObject.SetActive(true);
        xlType = type;
        if (type == 0)
		{
			SetCenterLabel("upTishi", 1);
			UITool.CloseUI(xuliUI1);
			UITool.OpenUI(xuliUI2);
		}
		else if(type == 1)
		{
            SetCenterLabel("pressTishi", 0);
			UITool.OpenUI(xuliUI1);
			UITool.CloseUI(xuliUI2);
		}
		else if(type == 2)
		{
			UITool.CloseUI(xuliUI);
            SetCenterLabel(null, 0);
        }
	}

	public void xuliTeacherEnd()
	{
        // The -1 value locks xuliTeacherUIchange until xlType is set again.
        xlType = -1;
		UITool.CloseUI(xuliUI);
        SetCenterLabel(null, 0);
		Player.Instance.teachManage.warDuckTeachEnd();
	}

	public void fangunTeacherStart()
	{
		UITool.OpenUI(fangunUI);
        SetCenterLabel("slideTIshi",0);
	}

	public void fangunTeacherEnd()
	{
		UITool.CloseUI(fangunUI);
        SetCenterLabel(null, 0);
		Player.Instance.teachManage.warStorageTeachEnd();
	}

	public void breakTeacherStart()
	{
		UITool.OpenUI(breakUI);
        SetCenterLabel("breakTishi",1);
    }

	public void breakTeacherEnd()
	{
		UITool.CloseUI(breakUI);
        SetCenterLabel(null, 0);
	}

    public void openBsAddUI()
    {
        UITool.OpenUI(bsAddUI);
        SetCenterLabel("slidescreenquickly",3);
    }

    public void changeBsAddPostion(Vector3 v)
    {
        bsAddUI.transform.localPosition = v;
    }

    public void openBsWordUI()
    {
        // The text shows once; SetCenterLabel(null) clears bsShowed, so it can show again after
        // the label is hidden.
        if (bsShowed)
        {
            return;
        }
        SetCenterLabel("slidepictureskill",0);
        bsShowed = true;
    }

    public void closeBsWordUI()
    {
        SetCenterLabel(null, 0);
    }

    public void closeBsAddUI()
    {
        UITool.CloseUI(bsAddUI);
        SetCenterLabel(null, 0);
    }

    /// <summary>
    /// clickUI is closed first, so each call starts from a hidden pointer. Types 0, 2, 3 and 4
    /// reopen it at their own position; type 1 leaves it hidden and only shows text at the top
    /// preset. Other values leave it closed and the label unchanged.
    /// </summary>
    public void openClickUI(int type)
    {

        UITool.CloseUI(clickUI);
        if (type == 0)
        {
            UITool.OpenUI(clickUI);
            SetCenterLabel("clickLast1",0);
            clickUI.transform.localPosition = new Vector3(270,0,0);
        }
        else if (type == 2)
        {
            UITool.OpenUI(clickUI);
            SetCenterLabel("clickPoint1", 0);
            clickUI.transform.localPosition = new Vector3(-150, -120, 0);
        }
        else if (type == 3)
        {
            UITool.OpenUI(clickUI);
            SetCenterLabel("clickPoint2", 0);
            clickUI.transform.localPosition = new Vector3(-50, 150, 0);
        }
        else if (type == 1)
        {
            SetCenterLabel("clickLast",1);
        }
        else if (type == 4)
        {
            UITool.OpenUI(clickUI);
            Vector3 v = Camera.main.WorldToScreenPoint(FightSceneManager.instance.fightCourse.enemy.currentFightRobot.playerCenter.position);
            // Maps the enemy robot's screen position to UI coordinates around the screen center,
            // scaling both axes by 960 / Screen.width. On a 1920x1080 screen, a point at (1440,
            // 540) becomes (240, 0).
            clickUI.transform.localPosition = new Vector3((v.x - Screen.width / 2) * 960 / Screen.width, (v.y - Screen.height / 2) * 960 / Screen.width, 0);
            SetCenterLabel("clickAgain", 0);
        }
    }

    public void CloseAllTeach()
    { 
        gameObject.SetActive(false);
    }

    /// <summary>
    /// A null type hides the label and resets bsShowed. Otherwise the label is shown with its
    /// animation restarted from the beginning and its text localized from the key. The position
    /// switch runs in both cases; values of p other than 0 to 3 keep the current position and
    /// color.
    /// </summary>
    public void SetCenterLabel(string type, int p = 0)
    {
        if (type == null)
        {
            bsShowed = false;
            UITool.CloseUI(centerLabel.gameObject);
        }
        else
        {
            UITool.OpenUI(centerLabel.gameObject);
            // Stopping before playing makes the animation restart even if it is already running.
            centerLabel.gameObject.animation.Stop();
            centerLabel.gameObject.animation.Play();
            centerLabel.text = Localization.Localize(type);
        }
        switch (p)
        {
            case 0:
                centerLabel.gameObject.transform.localPosition = new Vector3(0, -270, 0);
                centerLabel.effectColor = new Color32(178,136,0,255);
                break;
            case 1:
                centerLabel.gameObject.transform.localPosition = new Vector3(0, 180, 0);
                centerLabel.effectColor = new Color32(82,126,0,255);
                break;
            case 2:
                centerLabel.gameObject.transform.localPosition = new Vector3(0, -270, 0);
                centerLabel.effectColor = new Color32(114,0,0,255);
                break;
            case 3:
                centerLabel.gameObject.transform.localPosition = new Vector3(0, -200, 0);
                centerLabel.effectColor = new Color32(178,136,0,255);
                break;
        }

    }

    /// <summary>
    /// Returns a 100x100 screen rectangle centered on clickUI, using UICamera's current camera. If
    /// clickUI is at screen position (300, 200), the rectangle spans x 250..350 and y 150..250.
    /// </summary>
    public Rect ClickArea()
    {
        Rect rect = new Rect();
        Vector3 v = UICamera.currentCamera.WorldToScreenPoint(clickUI.transform.position);
        rect.xMin = v.x - 50;
        rect.xMax = v.x + 50;
        rect.yMin = v.y - 50;
        rect.yMax = v.y + 50;
        return rect;
    }
}
