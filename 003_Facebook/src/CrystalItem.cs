/*
 * Fills one crystal slot's icon, level and count labels from the player's berg data for the given
 * id.
 */
using UnityEngine;

public class CrystalItem : MonoBehaviour
{

	public UISprite crystalIcon;
	public UILabel crystalNum;
	public UILabel crystalLevel;


	/// <summary>
	/// Index i is read from both CrystalManager arrays, so it must be valid for each.
	/// </summary>
	public void InitItemFromCrystalManager(int i)
	{
		InitItem (CrystalManager.getCrystalIds[i], CrystalManager.getCrystalNums[i]);
	}

	public void InitItem(int id, int num)
	{
		Berg b = Player.Instance.bergGame.getBerg(id);
		crystalIcon.spriteName = b.picture;
		crystalLevel.text = "LV"+b.level;
		crystalNum.text = "X " + num;
	}
}
