/*
 * Confirmation dialog that either quits the application (type 0) or returns to the logo screen
 * (any other type). openInit sets the localized question and remembers the type. It also pauses
 * the fight when the current screen is "war" or "warReady". YesClick and NoClick both clear the
 * TotalLogic quit flags and unpause the fight when a FightSceneManager exists.
 */
using UnityEngine;

public class QuitApplication : MonoBehaviour {
    
    public UILabel label;
    
    private int type;
    
    public void openInit(int myType)
    {
        
        if(myType==0)
        {
            label.text = Localization.instance.Get("closeapplicationlabel");
            
        }
        else
        {
            label.text = Localization.instance.Get("isbackhomelabel");
        }
        
        type = myType;
        
        if (
                TeacherData.screen.Equals("war") ||
                TeacherData.screen.Equals("warReady"))
        {
            if (FightSceneManager.instance != null)
            {
            	FightSceneManager.instance.PauseGame(true);
            }
        }
    }
    
    public void YesClick()
    {
        TotalLogic.isQuit = false;
        TotalLogic.isQuitOpen = false;
        if (type == 0)
        {
            Application.Quit();
        }
        else
        {
            UITool.CloseUI(this.gameObject);
            // Unpauses the fight before the logo screen loads, so the fight's paused state is not
            // left set.
            if (FightSceneManager.instance != null)
            {
                FightSceneManager.instance.PauseGame(false);
            }
            UITool.loadScreen("logo");
        }
        
    }
    
    public void NoClick()
    {
        UITool.CloseUI(this.gameObject);
        TotalLogic.isQuit = false;
        TotalLogic.isQuitOpen = false;
        
        if (FightSceneManager.instance != null)
        {
            FightSceneManager.instance.PauseGame(false);
        }
    }
}
