/*
 * Fills the end-of-battle panel for the money and exp activity modes. Init sets up the panel and
 * the ad offer. When a completed ad is reported back through the ADInterface callback, the player
 * is credited with the bonus, the server is told, and the game returns home.
 */
using UnityEngine;

public class TreasureLandUI : MonoBehaviour, ADInterface
{
    public GameObject treasureMoney, treasureExp;
    public UILabel treasureNum;
    public GameObject adButton;
    public UILabel adButtonText;
    public UISprite adButtonIcon;
    public GameObject adParent;
    private int adNum;

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void Init(int num)
    {
        // The ad bonus is the battle reward times a multiplier, truncated to an int. For example,
        // 1000 with a multiplier of 0.5 gives 500.
        adNum = (int)(num * GameResources.fightDataBase.adExtraTreasureLand);
        adButton.SetActive(ADManager.Enabled);
        FightSceneManager.instance.ui.endUI.SetStars(3);
        FightSceneManager.instance.ui.endUI.SetFrameTitle(true);
        FightSceneManager.instance.ui.endUI.SetTitleLabel(1, "challenged");

        // The panel and ad button change only in the two activity modes. In any other mode both
        // reward objects keep their previous state.
        if (GameState.fightMode == GameState.FightMode.ACTIVITY_MONEY)
        {
            treasureMoney.SetActive(true);
            treasureExp.SetActive(false);
            adButtonText.text = Localization.Localize("adextramoneytext") + "\n" + adNum;
            adButtonIcon.spriteName = "money";
        }
        else if (GameState.fightMode == GameState.FightMode.ACTIVITY_EXP)
        {
            treasureMoney.SetActive(false);
            treasureExp.SetActive(true);
            adButtonText.text = Localization.Localize("adextraexptext") + "\n" + adNum;
            adButtonIcon.spriteName = "exp";
        }
        treasureNum.text = UITool.getLongToString((num));
    }

    public void returnClick()
    {
        Load.init("home", false);
        Load.isHomeLoad = true;
        // If a "bjScreenPanel" object exists, it gets an "endDH" message. Otherwise a new load
        // screen is opened.
        GameObject obj = GameObject.Find("bjScreenPanel");
        if (obj == null)
        {
            UITool.loadScreen("load");
        }
        else
        {
            obj.SendMessage("endDH");
        }
    }

    public void AdClick()
    {
        // This object is passed as the callback, so ADManager reports the result to OnADFinished.
        ADManager.Show(adParent, null, this);
    }

    public void OnADFinished(bool isCompletedView)
    {
        // An ad that was not fully watched grants nothing and leaves the panel open.
        if (isCompletedView)
        {
            if (GameState.fightMode == GameState.FightMode.ACTIVITY_MONEY)
            {
                Player.Instance.addMoney(adNum);
                // The type byte sent to the server is 2 for money and 3 for exp.
                SendGetRewardAD(2);
            }
            else if (GameState.fightMode == GameState.FightMode.ACTIVITY_EXP)
            {
                Player.Instance.addExp(adNum);
                SendGetRewardAD(3);
            }
            returnClick();
        }
    }

    public void SendGetRewardAD(byte type)
    {
        ADGetRewardRequest request = new ADGetRewardRequest();
        request.type = type;
        BeelzebubRpcClient.INSTANCE.SendAsync(request);
    }
}
