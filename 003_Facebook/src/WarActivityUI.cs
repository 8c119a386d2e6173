using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Popup that offers to repair the robots in the first war slots (up to three) for one total price.
/// startDH plays the tween, and init sets the texts, works out the price and registers a back
/// handler. Update recomputes the price every frame while WarTishi.isMax is false. rmbClick repairs
/// when the player has enough rmb, and otherwise asks GameActivityRoot to open the shop.
/// </summary>
public class WarActivityUI : MonoBehaviour
{
    public GameObject tweenObj;
    
    public GameObject rmbButton;
    
    public UILabel titleLabel;
    
    public UILabel contLabel;
    
    public UILabel rmbLabel;
    
    private List<Robot> robotList;
    
    private int rmbNum;
    
    private int count = 3;

	// Use this for initialization
	void Start () 
    {
	    
	}
    
    private void init()
    {
       
        robotList = Player.Instance.robotPlayer.robotlist;
        
        titleLabel.text = Localization.instance.Get("noThreeWarRobot");
        rmbButton.transform.localPosition = new Vector3(120, -100, 0);
        contLabel.text = Localization.instance.Get("warTishiCont");
        initRmbLabel();
         
        // Registers cliceEndCont with CloseManager, so the back action plays the close tween.
        CloseManager.BackEvent backEvent = new CloseManager.BackEvent(cliceEndCont);
        CloseManager.PushEvent(backEvent);
    }
    
    void Update()
    {
        if (!WarTishi.isMax)
        {
            initRmbLabel();
        }
    }
    
     /// <summary>
     /// Checks at most three slots: count is the smaller of the robot count and 3. Example: two
     /// robots give count 2, so only slots 0 and 1 add to the price.
     /// </summary>
     private void initRmbLabel()
    {
        rmbNum = 0;
        
         if (robotList.Count < 3)
         {
             count = robotList.Count;
         }
         else
         {
             count = 3;
         }
         
         List<WarPostion> warList = Player.Instance.warPostionPlayer.list;
         
        for (int i = 0; i < count; i++)
        {
            // A slot already repairing adds its stored price; a slot not at full wear has its price
            // worked out first.
            if (warList[i].isRepair)
            {
                rmbNum += warList[i].repairRmbNum;
            }
            else if(warList[i].getRobotState()!=Constant.RobotState.NORMAL)
            {
                warList[i].requairRmb();
                rmbNum += warList[robotList[i].id].repairRmbNum;
            }
        }
            
        
        // Slots that are neither repairing nor off the NORMAL state add nothing, so a fully
        // healthy lineup shows 0.
        rmbLabel.text = rmbNum.ToString();
    }
    
    /// <summary>
    /// Plays the close tween, then lets CloseManager finish the touch-close.
    /// </summary>
    public void clickEnd()
    {
        cliceEndCont();
        CloseManager.DoTuchClose();
    }
    
    public void cliceEndCont()
    {
        tweenObj.SendMessage("close");  
    }
    
    public void startDH()
    {
        tweenObj.SendMessage("start");
        init();
    }
    
    public void end()
    {
        UITool.CloseUI(this.gameObject); 
    }

    
    public void rmbClick()
    {
        // Pays with the total computed on the latest frame and repairs the same number of slots
        // that were priced.
        if (Player.Instance.rmb >= rmbNum)
        {
            Player.Instance.RepairAllRobots(rmbNum, count);
            GameObject myhome = GameObject.Find("myHome");
            
            UITool.CloseUI(this.gameObject);
        }
        else
        {
            GameObject game = GameObject.Find("GameActivityRoot");
            if (game != null)
            {
                game.SendMessage("OpenShopClick");
            }
        }
    }
	
}
