/*
 * Shows a row offering power from another player, with who sent it and how much. A click passes
 * its Electric to the open union talk window, unless no robot position can take more wear.
 */
using UnityEngine;

public class PowerGetItem : MonoBehaviour
{

    public UILabel message;


    private Electric ele;
    

   public void init(Electric electric)
   {
       message.text = string.Format(Localization.instance.Get("poweritemmessage"), electric.playerName, electric.num.ToString());
       ele = electric;
       
   }

   public void GetClick()
   {
       if (MaxRobotsWear())
       {
           if (TipsLogic.getTipsLogic() != null)
           {
               TipsLogic.getTipsLogic().addTips(Localization.instance.Get("guildpowerrobotsmaxwear"));
           }
           return;
       }
       
       // The window is found by its instantiated clone name; if it is not open, the click does
       // nothing.
       if(GameObject.Find("UnionTalkUI(Clone)")!=null)
       GameObject.Find("UnionTalkUI(Clone)").SendMessage("GetPowerBtnClick", ele);
   }

    //所有机器人佩戴数量都已经达上限
    private bool MaxRobotsWear()
    {
        foreach (WarPostion w in Player.Instance.warPostionPlayer.list)
        {
            if (w.wear < w.maxWear)
            { 
                return false;
            }
        }
        
        return true;
    }

}
