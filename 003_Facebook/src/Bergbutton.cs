/*
 * Represents one berg slot on the selected robot. It shows the equipped berg's sprite and level,
 * opens the package panel in equip mode for its slot, unequips the berg, and shows a lock overlay
 * with the required level. index selects both the robot slot and the entry in
 * Player.getBergLevel(). BergUI sends init and initBanObj to refresh it.
 */
using UnityEngine;

public class Bergbutton : MonoBehaviour {
	public int index;
	public UISprite bergSprite;
	public BergUI berUI;
	public GameObject cancelObject;
	public GameObject lvObject;
	public UILabel lvLabel;
    public GameObject c1;
    public GameObject c2;

    public GameObject banObj;
    public UILabel banLevelLabel;

	
	void Start () {
        init();
    }
    public void init()
    {
		// A null berg means the slot is empty, so the sprite, cancel button and level are hidden.
		Berg berg = Player.Instance.robotPlayer.selectRobot.getBerg(index);
		if (berg!=null)
		{
			UITool.OpenUI(bergSprite.gameObject);
            bergSprite.spriteName = berg.picture;
			UITool.OpenUI(cancelObject);
			UITool.OpenUI(lvObject);
			lvLabel.text = "LV"+berg.level;
			TweenScale ts = bergSprite.gameObject.GetComponent<TweenScale>();
			TweenScale.MyStart(ts,-1);

            TweenAlpha[] alphas = c1.GetComponents<TweenAlpha>();
            TweenAlpha[] alphas2 = c2.GetComponents<TweenAlpha>();
            // Plays the first TweenAlpha on each picture; BergUI.toRoborDh plays the second.
            TweenAlpha.MyStart(alphas[0],-1);
            TweenAlpha.MyStart(alphas2[0],-1);
		}
		else
		{
			UITool.CloseUI(bergSprite.gameObject);
			UITool.CloseUI(cancelObject);
			UITool.CloseUI(lvObject);
		}
    }
	public void bergToRobot(){
		// A slot that cannot take a berg shows a level tip only when its open level is non-zero,
		// and the method returns either way.
		if (!Player.Instance.robotPlayer.selectRobot.isBergToRobot(index))
		{
            int openLevel = GetOpenBergLevel(index);
            if (openLevel != 0)
            {
                if (TipsLogic.getTipsLogic() != null)
                {
                    string tipsDesc = string.Format(Localization.instance.Get("openbergbtntiplevel"), openLevel.ToString());
                    TipsLogic.getTipsLogic().addTips(tipsDesc);
                }
            }
			return;
		}
		// Setting type 0 before opening makes the items hide their upgrade menus and equip on
		// click.
		BergUI.type = 0;
		UITool.OpenUI(berUI.getPakage());
		
		berUI.getPakage().SendMessage("open",index);
	}
	public void cancelBerg(){
		if (Player.Instance.robotPlayer.selectRobot.getBerg(index)==null)
		{
            TipsLogic.getTipsLogic().addTips1(Localization.instance.Get("union2"));
			return;
		}
		// After removal, the stats are recomputed and the labels refreshed before the server is
		// sent -1 for this slot in place of a berg id.
		Player.Instance.robotPlayer.selectRobot.BergRemove(index);
		UITool.CloseUI(bergSprite.gameObject);
		UITool.CloseUI(cancelObject);
		UITool.CloseUI(lvObject);
		Player.Instance.robotPlayer.selectRobot.initData(0);
		berUI.initRobotLabel();
		BergMessage.INSTANCE.sendToRobot(index, -1);
	}

    public void initBanObj(bool isBan)
    {
        if (isBan)
        {
            UITool.OpenUI(banObj);
            int level = GetOpenBergLevel(index);
            // A level of 0 leaves the lock label text unchanged.
            if (level != 0)
            {
                banLevelLabel.text = string.Format(Localization.instance.Get("openbergbtnlevel"), level.ToString());
            }
        }
        else
        {
            UITool.CloseUI(banObj);
        }
    }

    ///<summary>
    ///获取开放的槽位的等级
    ///</summary>
    private int GetOpenBergLevel(int index)
    {
        int[] openLevels = Player.Instance.getBergLevel();
        // The array is indexed directly, so index must lie inside the array getBergLevel returns.
        return openLevels[index];
    }
}
