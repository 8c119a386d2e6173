/*
 * Plain record for a month card offer: ID, name, price, text, image, contents and daily gold.
 */
using UnityEngine;

public class MonthCardData{
	public string ID;
	public string name;
	public int price;
	public string text;

	public string img;//picpath
	public string goodsData;

	public int goldEveryDay;//领取金币

	public int dayNum;

}
