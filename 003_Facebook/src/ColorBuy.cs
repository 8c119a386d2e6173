/*
 * Confirmation popup for spending rmb currency. The static type field picks which scene object
 * gets the result and which messages are sent. initWz or setLabel fills in the text, stores the
 * price and registers the back-key handler; buyClick then checks the player's balance.
 */
using UnityEngine;

public class ColorBuy : MonoBehaviour {

    /// <summary>
    /// Must be set before the popup is created, since Awake reads it: 0–1 target "Logic", 2–3
    /// target "hire2D".
    /// </summary>
    public static int type = 0;
    private GameObject logic;
    public GameObject tweenObj;

    public UILabel wz1;
    public UILabel wz2;
    public UILabel label;
    public GameObject ok;
    public GameObject ok1;

    /// <summary>
    /// Price stored by initWz or setLabel and compared with the player's balance.
    /// </summary>
    private int rmb;

	void Awake () {
        if (type <= 1)
        {
            this.logic = GameObject.Find("Logic");
        }
        else if(type == 2 || type == 3)
        {
            this.logic = GameObject.Find("hire2D");
        }
	}

    public void StartDH()
    {
        tweenObj.GetComponent<AnimUILogic>().start();
    }

    public void clickEnd()
    {
        cancelClickBackKey();
        CloseManager.DoTuchClose();
    }

    public void cancelClickBackKey()
    {
        tweenObj.GetComponent<AnimUILogic>().close();
    }

    public	void	buyClick()
    {
        // With too little balance, millClick is sent to the target instead of a purchase.
        if (Player.Instance.rmb >= rmb)
        {
            buyLogic();
            CloseManager.DoTuchClose();
        }
        else
        {
            noRmb();
        }
    }

    public	void	noRmb()
	{	
        logic.SendMessage("millClick");
	}
		
	/// <summary>
	/// Hides the popup, then sends the message for the current type. Types 0 and 1 both pass the
	/// price.
	/// </summary>
	public	void	buyLogic()
	{
		UITool.CloseUI(this.gameObject);
        if (type == 0)
        {
            logic.SendMessage("buyLogic", rmb);
        }
        else if(type == 1)
        {
            logic.SendMessage("buyLogic", rmb);
        }
        else if (type == 2)
        {
            logic.SendMessage("buychangeLogic");
        }
        else if (type == 3)
        {
            logic.SendMessage("releaseLogic");
        }
	}
	
	public	void	end()
	{
		UITool.CloseUI(this.gameObject);
        tweenObj.GetComponent<AnimUILogic>().ResetScale();
        // Only type 2 tells the target that the purchase was declined.
        if (type == 2)
        {
            logic.SendMessage("noBuychange");
        }
	}

    /// <summary>
    /// 初始化文字
    /// </summary>
    public void initWz(string mywz1, string mywz2, int rmbNum)
    {
        rmb = rmbNum;
        // A null key hides that text line instead of localizing it.
        if (mywz1 != null)
        {
            wz1.GetComponent<UILocalize>().key = mywz1;
        }
        else
        {
            UITool.CloseUI(wz1.gameObject);
        }

        if (mywz2 != null)
        {
            wz2.GetComponent<UILocalize>().key = mywz2;
        }
        else
        {
            UITool.CloseUI(wz2.gameObject);
        }
        


        label.text = rmbNum.ToString();

        // Registers cancelClickBackKey so the back key closes the popup's animation.
        CloseManager.BackEvent backEvent = new CloseManager.BackEvent(cancelClickBackKey);
        CloseManager.PushEvent(backEvent);
    }

    public void setLabel(int num)
    {
        rmb = num;
        // Type 0 shows the priced confirm button, and every other type shows the alternative one.
        // For type 1 the text puts the number where "<a>" was.
        if (type == 0)
        {
            UITool.OpenUI(ok);
            UITool.CloseUI(ok1);
            label.text = num.ToString();
        }
        else
        {
            UITool.OpenUI(ok1);
            UITool.CloseUI(ok);
        }
        
        if (type == 0)
        {
            wz2.text = Localization.instance.Get("nocolor2");
        }
        else if (type == 1)
        {
            wz2.text = Localization.instance.Get("nocolor3").Replace("<a>", num.ToString());
        }
        CloseManager.BackEvent backEvent = new CloseManager.BackEvent(cancelClickBackKey);
        CloseManager.PushEvent(backEvent);
    }
}
