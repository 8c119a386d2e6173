using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Every frame, shows the repair price of the war slot that belongs to the selected robot, but only
/// while that slot is repairing and has a time string. start plays the child TweenScale, and
/// rmbClick passes the click on to myHome as changeClickFix.
/// </summary>
public class TimeCue : MonoBehaviour {
    
    public UILabel rmbLabel;

    private WarPostion robot;
    
    private RobotPlayer robotPlayer;
    
    private List<WarPostion> warList;
    
    private TweenScale tween;
    
	// Use this for initialization
	void Start () {
        robotPlayer = Player.Instance.robotPlayer;
        warList = Player.Instance.warPostionPlayer.list;
        
        tween= this.gameObject.GetComponentInChildren<TweenScale>();
        init();
        
	}
    
    void Update()
    {
        init();
    }
    
    private void init()
    {     
        if (warList != null && robotPlayer.selectRobot!=null)
        {           
            // The slot is looked up by the selected robot's id. When the conditions below fail,
            // the label keeps its previous text.
            robot = warList[robotPlayer.selectRobot.id]; 
            if (robot != null && robot.isRepair && robot.timeStr!=null)
            {    
                rmbLabel.text = robot.repairRmbNum.ToString();              
            }
        }
    }
    
    public void start ()
    {  
            
        // The tween is fetched here as well, in case start is called before Unity's Start has run.
        if(tween == null)
        {
            tween= this.gameObject.GetComponentInChildren<TweenScale>();
        }
            
        TweenScale.MyStart(tween,-1);  

    }
    
    public void rmbClick()
    {  
        GameObject myhome = GameObject.Find("myHome");
        if(myhome!=null)
        myhome.SendMessage("changeClickFix");
    }
    
    
	
}
