/*
 * Holds one purchase entry: rmb amount, price and code string.
 */
using UnityEngine;

public class BuyRmb {

	public int rmb;
	public int price;
	public string code;
}
