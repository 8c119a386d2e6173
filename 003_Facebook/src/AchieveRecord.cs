/*
 * Fills one achievement row from an Achieve record and handles its reward and cup buttons. initUI
 * stores the record and the shared achievement game, then calls init, which sets the texts, the
 * level markers, the progress bar and which buttons show. getRewardClick, GetIsComplete and
 * GetCupName all read that stored record, so initUI must run before any of them. After a reward is
 * claimed, init runs again so the row matches the record's new state.
 */
using UnityEngine;
using System.Collections.Generic;

public class AchieveRecord : MonoBehaviour {
    
    private Achieve achieve;
    
    public GameObject rewardObject;
    
    public UILabel achieveName;
    
    public UILabel achieveCont;
    
    public UILabel rewardNum;
    
    public List<GameObject> levelList;
    
    public GameObject getMoneyButton;
    
    public GameObject exp;
    public UISprite exp0;
    public UISprite exp1;
    public UILabel expNum;
    private AchieveGame achieveGame;

    public GameObject getCupBtn;
	
	
    public void initUI(Achieve myachieve)
    {
        achieve = myachieve;
        achieveGame = Player.Instance.achieveGame;
        
        init();
    }
    
	
	    
    public void init()
    {
        achieveCont.text = achieve.contStr ;
        rewardNum.text = achieve.rewardNum.ToString();        
        
        // Number of level markers to light: level - 1 normally, or the whole level once isGetMoney
        // is positive. Example: level 3 with isGetMoney 0 lights markers 0 and 1; with isGetMoney
        // 1 it lights markers 0 to 2.
        int temp = achieve.level - 1;
        if (achieve.isGetMoney > 0)
        {
            temp = achieve.level;
        }
        
        achieveName.text = Player.Instance.achieveGame.GetAchieveCupStr(achieve);
        for (int i = 0; i < levelList.Count; i++)
        {
            if (i < temp)
            {
                UISprite s = levelList[i].GetComponent<UISprite>();
                // Marker index 1 uses its own sprite pair ("3" lit, "4" unlit), while every other
                // index uses "5" and "6".
                if (i == 1)
                {
                    s.spriteName = "3";
                }
                else
                {
                    s.spriteName = "5";
                }                    
            }
            else
            {                
                UISprite s = levelList[i].GetComponent<UISprite>();
                if (i == 1)
                {
                    s.spriteName = "4";
                }
                else
                {
                    s.spriteName = "6";
                }
            }
        }
      
        // A level past maxNum hides the reward and the claim button, fills the bar to exp1's full
        // width, shows "--/--" and offers only the cup button.
        if (achieve.level > achieve.maxNum)
        {
            UITool.CloseUI(rewardObject);
            UITool.CloseUI(getMoneyButton);
            exp0.width = exp1.width;
            expNum.text = "--/--";
            
            UITool.OpenUI(getCupBtn);
            
        }
        else
        {
            if(achieve.isGetMoney == 1)
            {
                UITool.OpenUI(getMoneyButton);
                UITool.CloseUI(exp);
                UITool.CloseUI(getCupBtn);
            }
            else
            {
                UITool.CloseUI(getMoneyButton);
                UITool.CloseUI(getCupBtn);
                UITool.OpenUI(exp);
            }
            
            // Progress is the stored count for this id over ifNum, capped at 1. Example: 5 of 20
            // gives 0.25, so exp0 is a quarter of exp1's width; 30 of 20 gives 1.5, which is
            // clamped to the full width.
            long temp2 = achieveGame.achieveNum.getNum(achieve.id);
            float d = (float)temp2 / (float)achieve.ifNum;
            if (d > 1)
            {
                d = 1;
            }
            // A zero ratio hides the bar object. Any other ratio opens it, and this choice
            // replaces the visibility set in the branch above.
            if(d==0)
            {
                UITool.CloseUI(exp.gameObject);
            }
            else
            {
                UITool.OpenUI(exp.gameObject);
                exp0.width = (int)(d*exp1.width);
            }
            expNum.text = temp2.ToString() + "/" + achieve.ifNum;
            
            // The cup button also shows for any level above 1, even while the current level is
            // unfinished.
            if (achieve.level > 1)
            {
                UITool.OpenUI(getCupBtn);
                
            }
            
        }
    }
    
    public void getRewardClick()
    {
        // The level is read before getAchieveRmb and init run, so the server message carries the
        // level the record had when the button was clicked.
        int level = achieve.level;
        
        GameObject homemain2d = GameObject.Find("homeMain2D");
        if (homemain2d != null)
        {
           homemain2d.SendMessage("openGetRmbUI1",achieve.rewardNum);
        }
        
        achieve.getAchieveRmb();  
        init();
        
        HomeMessage.INSTANCE.sendAchieveRmb(achieve.id, level);       
    }

    /// <summary>
    /// This is true only when isGetMoney is exactly 1, while init treats any positive value as
    /// claimed when it lights the markers.
    /// </summary>
    public bool GetIsComplete() {
        if(achieve.isGetMoney == 1) {
            return true;
        }
        return false;
    }
    

    /// <summary>
    /// 往数据中找成就是否有奖章图片名   如果没有  则显示
    /// </summary>
    public void GetCupName() {
        // The key is "id-level". For example, id 7 at level 2 gives "7-2". The same text is stored
        // in AchieveUI.titleAchieve.
        string targetAchieve = achieve.id + "-" +achieve.level;
        
        HomeMessage.INSTANCE.GetCupName(targetAchieve);
        AchieveUI.titleAchieve = achieve.id + "-" + achieve.level;
        // "Achieve(Clone)" is the name Unity gives an instantiated copy of the Achieve prefab.
        GameObject newNoticeObj = GameObject.Find("Achieve(Clone)");
        if(newNoticeObj!=null) {
            newNoticeObj.SendMessage("ShowGetCupName", achieve);
        }
    }
}
