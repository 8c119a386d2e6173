/*
 * Fills a reward popup with the money, experience, berg and chip amounts from a war result, and
 * closes it through UITool.
 */
using UnityEngine;

public class WarGetReceived : MonoBehaviour
{
    public UISprite moneySprite;

    public UILabel moneyNum;

    public UISprite expSprite;

    public UILabel expNum;

    public UISprite bergSprite;

    public UILabel bergNum;

    public UISprite chipSprite;

    public UILabel chipNum;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void Init(GameUnionWarManager.Result result)
    {
        moneyNum.text = " x " + UITool.getLongToString(result.rewardsMoney);
        expNum.text = " x " + UITool.getLongToString(result.rewardsExpNum);
        // The berg's picture is looked up by result.rewardsBergId in bergGame.dataMap.
        BergData berg = Player.Instance.bergGame.dataMap[result.rewardsBergId];
        bergSprite.spriteName = berg.picture;
        bergNum.text = " x " + result.rewardsBergNum.ToString();
        // The chip sprite name is the chip id with "1" appended.
        chipSprite.spriteName = result.rewardsChipId + "1";
        chipNum.text = " x " + result.rewardsChipNum.ToString();
    }

    public void Close()
    {
        UITool.CloseUI (gameObject);
    }
}
