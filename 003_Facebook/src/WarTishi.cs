using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Warning popup shown before a battle when war robots need repair, or in a max state. Callers set
/// the static isMax and type before startDH to pick the layout. isMax hides both buttons; type 1
/// hides OK and shows only the repair button; any other type shows both. okClick goes on to a
/// revenge PVP, a radar PVP or a PVE mission. rmbClick pays for the repair and then continues to
/// the same kind of battle, or opens the mill when rmb is short.
/// </summary>
public class WarTishi : MonoBehaviour
{
    public GameObject tweenObj;
    
    public static bool isMax = false;
    
    public static int type = 0;
    
    public GameObject rmbButton;
    
    public GameObject okButton;
    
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
        
        // The isMax path never loads robotList. Update's isMax check keeps initRmbLabel, which
        // reads it, from running on this path.
        if (isMax)
        {
           UITool.CloseUI(okButton);
           UITool.CloseUI(rmbButton); 
           titleLabel.text = Localization.instance.Get("maxTitle");
           contLabel.text = Localization.instance.Get("maxCont"); 
        }
        else
        {
            robotList = Player.Instance.robotPlayer.robotlist;
            UITool.OpenUI(rmbButton);
            if (type == 1)
            {
                // The title key depends on the fight mode: "noWarRobot" outside PVE, "noWarRobot1"
                // in PVE.
                if (GameState.fightMode != GameState.FightMode.PVE)
                {
                    titleLabel.text = Localization.instance.Get("noWarRobot");
                }
                else
                {
                    titleLabel.text = Localization.instance.Get("noWarRobot1");
                }
                UITool.CloseUI(okButton);
                // With OK hidden, the repair button moves to x 0, in place of the x 120 it takes
                // beside OK.
                rmbButton.transform.localPosition = new Vector3(0, -100, 0);  
            }
            else
            {
                titleLabel.text = Localization.instance.Get("noThreeWarRobot");
                UITool.OpenUI(okButton);
                rmbButton.transform.localPosition = new Vector3(120, -100, 0);
            }
            contLabel.text = Localization.instance.Get("warTishiCont");
            initRmbLabel();
        }  
         
        // Registers the back handler in both layouts, so the back action always plays the close
        // tween.
        CloseManager.BackEvent backEvent = new CloseManager.BackEvent(cliceEndCont);
        CloseManager.PushEvent(backEvent);
    }
    
    void Update()
    {
        if (!isMax)
        {
            initRmbLabel();
        }
    }
    
     private void initRmbLabel()
    {
        rmbNum = 0;
        
         // Prices at most three slots: count is min(robot count, 3). A slot that is already
         // repairing adds its stored price, and one that is not NORMAL has its price worked out
         // before it is added.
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
            
        
        rmbLabel.text = rmbNum.ToString();
    }
    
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
    
    public void okClick()
    {
        // Revenge is checked first, so it wins over isPvp. It loads the other player directly
        // through the "load" screen and forces PVP mode.
        if (OtherPlayer.isRevenge)
        {
            Load.init("otherPlayer",false);
            
            UITool.loadScreen("load");
            
            OtherPlayer.isWar = true;
            GameState.fightMode = GameState.FightMode.PVP;
        }
        else if (GameState.isPvp)
        {   
             OtherPlayer.isWar = true;
             OtherPlayer.isRevenge = false;    
            // otherUID becomes 0 once the PVP tutorial is done, otherwise -1, before the radar
            // screen loads.
            if (TeacherData.isPvpTeachOk())
            {
                Player.Instance.otherUID = 0;
            }
            else
            {
                Player.Instance.otherUID = -1;
            }
            RadarManage.init("otherPlayer",false);
            UITool.loadScreen("radar");
        }
        else
        {
            // The PVE route asks homeMain2D to change screen after the mission load is set up.
            Load.init("pveMisson",false);
            GameObject home = GameObject.Find("homeMain2D");
            home.SendMessage("changeScreen");
        }
    }
    
    public void rmbClick()
    {
        // rmbNum is the total from the latest Update. If rmb is short, no repair happens and the
        // mill opens instead.
        if (Player.Instance.rmb >= rmbNum)
        {
            Player.Instance.RepairAllRobots(rmbNum, count);
            GameObject myhome = GameObject.Find("myHome");
            
            UITool.CloseUI(this.gameObject);
            // After paying, a revenge fight loads directly. Otherwise myHome, when present,
            // restarts the PVP or PVE flow.
            if (OtherPlayer.isRevenge)
            {
                Load.init("otherPlayer",false);
                    
                UITool.loadScreen("load");
                    
                OtherPlayer.isWar = true;
                    
                GameState.fightMode = GameState.FightMode.PVP;
            }
            else if (myhome != null)
            {
                if (GameState.isPvp)
                {
                    myhome.SendMessage("pvpClick");
                }
                else
                {
                    myhome.SendMessage("pveClick");
                } 
            }
        }
        else
        {         
            // Prefers myHome's mill entry and falls back to asking homeMain2D to open the mill.
            GameObject go = GameObject.Find("myHome");
            if (go != null)
            {
                go.SendMessage("millClick");
            }
            else
            {
                go = GameObject.Find("homeMain2D");
                go.SendMessage("openMill");
            }
        }
    }
	
}
