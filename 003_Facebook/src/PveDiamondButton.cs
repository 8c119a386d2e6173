/*
 * One milestone reward button: it shows its star requirement and diamond count, derives a state
 * from the mission's stars and whether the reward was taken, and swaps sprites to match. A click
 * while claimable marks the button claimed, asks PveDiamondManager to grant the reward by index,
 * and tells the PveMission object to open its map rect.
 */
using UnityEngine;

public class PveDiamondButton : MonoBehaviour
{

    public UILabel starNumLabel;
    public UILabel diamondNumLabel;
    public UISprite lightSprite;
    public UISprite getSprite;
    public int ID;
    /// <summary>
    /// 0 means not reached, 1 means claimable, and 2 means claimed.
    /// </summary>
    public byte state;
    public GameObject diamondObj;
    public UISprite backSprite;
    Color disableColor = new Color(118 / 255f, 119 / 255f, 227 / 255f, 1);
    void Start()
    {

    }
    void Update()
    {
        // Spins the light sprite at 90 degrees per second.
        lightSprite.transform.Rotate(Vector3.forward, 90 * Time.deltaTime);
    }
    public void Init(bool geted, int missionStars, int starNum, int diamondNum, int ID)
    {
        starNumLabel.text = starNum.ToString();
        diamondNumLabel.text = "x" + diamondNum.ToString();
        this.ID = ID;
        // Too few stars gives state 0 even when geted is true.
        if (missionStars < starNum)
        {
            state = 0;
        }
        else
        {
            if (geted)
            {
                state = 2;
            }
            else
            {
                state = 1;
            }
        }
        ChangeState(state);
    }
    public void ChangeState(byte state)
    {

        // Both overlays are closed first so that every state starts from the same baseline.
        UITool.CloseUI(lightSprite.gameObject);
        UITool.CloseUI(getSprite.gameObject);
        switch (state)
        {
            //未达成--紫色
            case 0:
                backSprite.spriteName = "7_1";
                break;
            //可领取-白色
            case 1:
                UITool.OpenUI(lightSprite.gameObject);
                backSprite.spriteName = "7";
                break;
            //已领取-隐藏
            case 2:
                UITool.CloseUI(diamondObj);
                break;
        }
        this.state = state;
    }
    public void ButtonClick()
    {
        if (state == 1)
        {
            ChangeState(2);
            // ID is this milestone's index in the current mission's point list.
            PveDiamondManager.instance.GetDiamond(ID);
            if(GameObject.Find("PveMission") != null)
            {
                GameObject.Find("PveMission").SendMessage("OpenMapRect");
            }
        }
        else
        {
            if (TipsLogic.getTipsLogic() != null)
            {
                TipsLogic.getTipsLogic().addTips(Localization.instance.Get("pvenotgetstars"));
            }
        }
    }
}
