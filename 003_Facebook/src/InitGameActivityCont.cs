/*
 * Fills one cloned activity entry. It chooses the icon, title and description keys by activity ID
 * and shows a tip marker while attempts remain. If the home level is below the requirement, it
 * grays the entry and replaces the description with a level message.
 */
using UnityEngine;
using System;

public class InitGameActivityCont : MonoBehaviour {
    public UILabel nameLabel, needLevel;
    public UISprite ActivitySprite;
    public UISprite background;
    public UILabel messageLabel;
    public GameActivityData data;
    public GameObject tip;
    
    public void initActivity(GameActivityData gameActivityData) {
        // Kept so GameActivityUI.GameActivityClick can read ID and needLevel when this entry is
        // tapped.
        data = gameActivityData;
        switch(gameActivityData.ID) {
            case GameActivityManage.Activity.MoneyIslandCoin:
                ActivitySprite.spriteName = "activityislandcoin";
                nameLabel.text = Localization.instance.Get("activityislandcoin");
                messageLabel.text = Localization.instance.Get("activityislandcoincont");
                tip.SetActive(TreasureLandManager.passTimesMoney < TreasureLandManager.totalTimesMoney);
                break;
            case GameActivityManage.Activity.MoneyIslandExp:
                ActivitySprite.spriteName = "activityislandexp";
                nameLabel.text = Localization.instance.Get("activityislandexp");
                messageLabel.text = Localization.instance.Get("activityislandexpcont");
                tip.SetActive(TreasureLandManager.passTimesExp < TreasureLandManager.totalTimesExp);
                break;
            case GameActivityManage.Activity.DeathWheel:
                ActivitySprite.spriteName = "activitydeath";
                nameLabel.text = Localization.instance.Get("activitydeath");
                messageLabel.text = Localization.instance.Get("activitydeathcont");
                // Reads element 0 of chipsMissionList, so that list must not be empty when a
                // DeathWheel entry is built.
                tip.SetActive(Player.Instance.chipsMissionList[0].passTimes < Player.Instance.chipsMissionList[0].totalTimes);
                break;
            // TurnWar leaves the tip untouched, so the tip keeps the active state it had in the
            // template.
            case GameActivityManage.Activity.TurnWar:
                ActivitySprite.spriteName = "activitycrycle";
                nameLabel.text = Localization.instance.Get("activitycrycle");
                messageLabel.text = Localization.instance.Get("activitycryclecont");
                break;
            default:
                break;
        }
        // Example: with needLevel 10 and levelHome 8, the entry shows the formatted level text and
        // a gray tint. At levelHome 10 or more, it shows the description with a white tint.
        if(gameActivityData.needLevel > Player.Instance.levelHome) {
            UITool.OpenUI(needLevel.gameObject);
            UITool.CloseUI(messageLabel.gameObject);

            String t = Localization.instance.Get("activityneedlevel");
            // The required level fills placeholder {0} of the localized format string.
            needLevel.text = String.Format(t, gameActivityData.needLevel);
            background.color = Color.gray;
            ActivitySprite.color = Color.gray;
        }
        else {
            UITool.CloseUI(needLevel.gameObject);
            UITool.OpenUI(messageLabel.gameObject);
            background.color = Color.white;
            ActivitySprite.color = Color.white;
        }
            
    }
    
    
}
