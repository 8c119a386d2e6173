/*
 * Displays one item in the berg package list. BergPakage sends initStart, which caches the berg
 * and fills its level, count, fuse cost, picture, stat icon and bonus value. toRobot and update
 * hand the cached berg back to BergPakage for equipping or upgrading.
 */
using UnityEngine;

public class pakageCont : MonoBehaviour {
    public BergPakage bergPakage;

    public UILabel levelNum;
    public UILabel bergNum;
    public UILabel flushMoney;
    public UISprite contSprite;
    public GameObject updateMenu;
	public UISprite valueSprite;
	public UILabel valueLabel;
    private Berg berg;
    void Start()
    {
    }
	public void initStart(Berg myberg)
	{
        berg = myberg;
        levelNum.text = "LV " + berg.level;
        bergNum.text = berg.num.ToString();
        // Green means there are enough copies to fuse; a fuseNum of 0 never turns green.
        if (berg.num >= berg.fuseNum  && berg.fuseNum != 0)
        {
            bergNum.color = Color.green;
        }
        else
        {
            bergNum.color = Color.white;
        }
        contSprite.spriteName = berg.picture;
        flushMoney.text = berg.fuseMoney.ToString();
        // The upgrade menu shows only in upgrade mode (type not 0) and with enough copies to fuse.
        if (BergUI.type == 0)
        {
            UITool.CloseUI(updateMenu);
        }
        else if (berg.num >= berg.fuseNum && berg.fuseNum > 0)
        {
            UITool.OpenUI(updateMenu);
        }
        else
        {
            UITool.CloseUI(updateMenu);
        }
        // Any type other than ATK, DEF or CRIT is shown as hp.
        if (berg.type == (int)Constant.BergType.ATK)
        {
            valueSprite.spriteName = "attack";
        }
        else if (berg.type == (int)Constant.BergType.DEF)
        {
            valueSprite.spriteName = "def";
        }
        else if (berg.type == (int)Constant.BergType.CRIT)
        {
            valueSprite.spriteName = "cril";
        }
        else
        {
            valueSprite.spriteName = "hp";
        }
        if (berg.type != (int)Constant.BergType.CRIT)
        {
            valueLabel.text = "+" + berg.value;
        }
        else
        {
            // Crit is in tenths, so a value of 25 displays as "+2.5".
            float value = berg.value / 10f;
            valueLabel.text = "+" + value;
        }
        // The menu object is renamed per berg, for example "update12" for id 12.
        updateMenu.name = "update" + myberg.id;
	}
    public void toRobot()
    {
        // Equipping works only in slot mode; in upgrade mode the click does nothing.
        if (BergUI.type == 0)
        {
            bergPakage.ClickToRobot(berg);
        }
    }
    public void update()
    {
		bergPakage.bergUpdate(berg);
    }
}
