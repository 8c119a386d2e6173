/*
 * Fills one guild-war result row with the player's stars, score and rewards.
 */
using UnityEngine;

public class WarResultItem : MonoBehaviour {
	
	public UILabel number;
	public UILabel name;
	public UILabel stars;
	public UILabel rank;
	
	public UISprite moneySprite;
	public UILabel moneyNum;
	public UISprite expSprite;
	public UILabel expNum;
	public UISprite bergSprite;
	public UILabel bergNum;	
	public UISprite chipSprite;
	public UILabel chipNum;
	public UISprite backgroundSprite;
	
	public void Init(GameUnionWarManager.Result result)
	{
		number.text=result.id.ToString();
		name.text=result.name;
		stars.text=" x "+result.stars;
		rank.text=UITool.getLongToString(result.score);
		
		moneyNum.text=" x "+UITool.getLongToString(result.rewardsMoney);
		expNum.text=" x "+UITool.getLongToString(result.rewardsExpNum);
		// The berg reward's icon comes from bergGame.dataMap, so rewardsBergId must be a key in
		// it.
		BergData berg = Player.Instance.bergGame.dataMap[result.rewardsBergId];
		bergSprite.spriteName=berg.picture;
		bergNum.text=" x "+result.rewardsBergNum.ToString();
		// The chip sprite name is the chip id with 1 appended.
		chipSprite.spriteName=result.rewardsChipId+"1";
		chipNum.text=" x "+result.rewardsChipNum.ToString();
		
		// The local player's row gets a green background and all other rows get blue.
		if(result.playerId==Player.Instance.uid)
		{
			backgroundSprite.color=new Color32(37,145,47,255);
		}
		else
		{
			backgroundSprite.color=new Color32(37,95,145,255);
		}
	}
}
