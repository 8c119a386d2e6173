using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Draws the wear indicator or the repair-time indicator for one war-position slot. myInit picks
/// the slot by id. Only ids 0 to 2 have a slot; higher ids hide both indicators. A slot that is not
/// repairing shows the wear fill, and a repairing slot shows the time fill, which Update refreshes
/// every frame. time1 and time2 set a 6-second cycle: the label shows timeStr for 3 seconds, then
/// the wear as "n/100" for 3 seconds.
/// </summary>
public class TaiLogic : MonoBehaviour {
    
    public int rId;
    
    public GameObject p1;
    
    public UISprite wearsprite;
    
    public UILabel wearLabel;
    
    public UISprite timesprite;
    
    public UILabel timeLabel;
    
    private RobotPlayer robotPlayer;
    
    private List<WarPostion> warList;
    
    private WarPostion robot;
    
    private float time1;
    
    private float time2;
	// Use this for initialization
	void Start () {
        
        robotPlayer = Player.Instance.robotPlayer;
        warList = Player.Instance.warPostionPlayer.list;
        initDhTime();
	}
    
    private void initDhTime()
    {
        // Starts a new label cycle from now. Example: at t=10, timeStr shows until 13 and the wear
        // text shows until 16.
        time1 = Time.time + 3;
        time2 = Time.time + 6;
    }
    
    public void openP1()
    {
        UITool.OpenUI(p1);
    }
    
    public void closP1()
    {
        UITool.CloseUI(p1);
    }
    
    public void upEnd()
    {
        UITool.CloseUI(p1);
    }
    
    public void otherInit()
    {
        
        UITool.CloseUI(wearsprite.gameObject);
        UITool.CloseUI(timesprite.gameObject);
    }
    
    public void myInit(int id, int type)
    {
        robotPlayer = Player.Instance.robotPlayer;
        warList = Player.Instance.warPostionPlayer.list;
        // Any type other than 1 hides both sprites first; the branch below then reopens whichever
        // one fits.
        if (type != 1)
        {
            UITool.CloseUI(wearsprite.gameObject);
            UITool.CloseUI(timesprite.gameObject);
        }
        
        rId = id;
        // Only ids 0 to 2 index warList here. Any higher id hides both indicators.
        if (rId <= 2)
        {
            robot = warList[rId];
            if(!robot.isRepair)
            {
                 openWear();
                 initWear();
                 UITool.CloseUI(wearLabel.gameObject);
            }
            else
            {
                 openTime();   
                 initTime();
            }
        }
        else
        {
            UITool.CloseUI(wearsprite.gameObject);
            UITool.CloseUI(timesprite.gameObject);
        }
    }
    


    public void openWear()
    {
        UITool.OpenUI(wearsprite.gameObject);
        UITool.CloseUI(timesprite.gameObject);
        UITool.CloseUI(wearLabel.gameObject);
        initWear();
    }
    
    
    public void openTime()
    {
        UITool.CloseUI(wearsprite.gameObject);
        UITool.OpenUI(timesprite.gameObject);
        initTime();
    }
    
    public void closeWearLabel()
    {
        UITool.CloseUI(wearLabel.gameObject);
    }
    
    public void openWearLabel()
    {
    }
    
    public void initWear()
    {
        robot = warList[rId];
        if (robot != null)
        {
            wearsprite.color = Color.white;
            // Fill is wear over maxWear. Example: wear 40 of 100 gives a 0.4 fill.
            wearsprite.fillAmount = (float)robot.wear / (float)(robot.maxWear);
        }
        else
        {
            wearsprite.color = Color.white;
            wearsprite.fillAmount = 1;
            wearLabel.text = "";
        }
    }

     private void initTime()
    {
        robot = warList[rId];
        if (robot != null && robot.isRepair)
        { 
            
            timesprite.color = Color.white;
            timesprite.fillAmount = (float)robot.wear / (float)(robot.maxWear);
            if (robot.timeStr != null)
            {
                // The first 3 seconds of the cycle show timeStr, and the next 3 show the wear. On
                // the first frame after time2, the label keeps its last text and the cycle
                // restarts; for example, after 16 it runs to 19 and 22.
                if (Time.time <= time1)
                {
                    timeLabel.text = robot.timeStr;
                }
                else if (Time.time <= time2)
                {
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    sb.Append(robot.wear);
                    sb.Append("/100");
                    timeLabel.text = sb.ToString();
                }
                else
                {
                    initDhTime();
                }
            }
            else
            {
                timeLabel.text = "";
            }
        }
        else
        {
            
            timesprite.color = Color.white;
            timesprite.fillAmount = 1;
            timeLabel.text = "";
        }
    }
    
	
	// Update is called once per frame
	void Update () {
        // Refreshes the time view only while the slot is repairing. Once repair ends, the last
        // drawn state stays on screen.
        if (robot != null && robot.isRepair)
        { 
            initTime();
        }
	}
}
