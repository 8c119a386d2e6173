/*
 * Offers two rewarded videos from the shop, one granting power and one granting diamonds, each
 * behind a countdown button. A click records the requested reward in adType and shows an ad
 * through ADManager, with this object as callback. OnADFinished grants the reward only for a
 * completed view, resets that button's wait from the fight database, and reports the reward to the
 * server. The counters are static, so waits carry over when the shop is reopened, and both buttons
 * measure their countdown from the same countStartTime.
 */
using UnityEngine;

/// <summary>
/// Rewarded video view
/// </summary>
public class MillAD : MonoBehaviour,ADInterface
{
    public MillADButton powerButton;
    public MillADButton diamondButton;

    /// <summary>
    /// Reward amounts and waits in seconds. The wait values are replaced from
    /// GameResources.fightDataBase after each completed view.
    /// </summary>
    public static int getPowerNum = 30;
    public static int getPowerLeftTime = 20;
    public static int getDiamondNum = 10;
    public static int getDiamondLeftTime = 20;

    /// <summary>
    /// Realtime of the last completed view; MillADButton subtracts the time elapsed since then from
    /// its wait.
    /// </summary>
    public static float countStartTime;

    private byte adType;

	void Start () 
    {
        // With ads disabled, both buttons are hidden and never initialised.
        if (ADManager.Enabled)
        {
            powerButton.Init(getPowerLeftTime, string.Format(Localization.Localize("adfreepower"), getPowerNum));
            diamondButton.Init(getDiamondLeftTime, string.Format(Localization.Localize("adfreediamond"), getDiamondNum));
        }
        else
        {
            powerButton.gameObject.SetActive(false);
            diamondButton.gameObject.SetActive(false);
        }
	}
	
	/// <summary>
	/// Update is called every frame, if the MonoBehaviour is enabled.
	/// </summary>
	void Update () 
    {
		
	}

    public void ADPowerClick()
    {
        if (powerButton.ClickAble)
        {
            // 0 means power and 1 means diamonds; OnADFinished reads this to pick the reward.
            adType = 0;
            ADManager.Show(gameObject, null, this);
        }
        else
        {
            TipsLogic.getTipsLogic().addTips(Localization.Localize("adnotime"));
        }
    }

    public void ADDiamondClick()
    {
        if (diamondButton.ClickAble)
        {
            adType = 1;
            ADManager.Show(gameObject, null, this);
        }
        else
        {
            TipsLogic.getTipsLogic().addTips(Localization.Localize("adnotime"));
        }
    }

    public void OnADFinished(bool isCompletedView)
    {
        if (isCompletedView)
        {
            if (adType == 0)
            {
                getPowerLeftTime = GameResources.fightDataBase.adPowerTotalTime;
                Player.Instance.warPostionPlayer.addAllRobotWear(getPowerNum);
                powerButton.Init(getPowerLeftTime, string.Format(Localization.Localize("adfreepower"), getPowerNum));
            }else if (adType == 1)
            {
                getDiamondLeftTime = GameResources.fightDataBase.adDiamondTotalTime;
                Player.Instance.addRmb(getDiamondNum,"AD_FREE");
                diamondButton.Init(getDiamondLeftTime, string.Format(Localization.Localize("adfreediamond"), getDiamondNum));
            }
            // Resetting the shared clock starts the new wait for the rewarded button and also
            // restarts the other button's countdown from now.
            countStartTime = Time.realtimeSinceStartup;
            SendGetRewardAD(adType);
        }
    }

    public void SendGetRewardAD(byte type)
    {
        ADGetRewardRequest request = new ADGetRewardRequest();
        request.type = type;
        BeelzebubRpcClient.INSTANCE.SendAsync(request);
    }
}
