/*
 * Shows a month card's purchase price and bonus text; init only forwards to SetPrice.
 */
using UnityEngine;
using System;
public class InitMonthCard : MonoBehaviour
{
    public UILabel goodPrice;

    public UILabel getrmbLabel;
	
	// Use this for initialization
	public void init(MonthCardData goods)
    {		
		SetPrice(goods);
	}
	
		// set Good Price
	public void SetPrice(MonthCardData goods)
	{
		// price is stored in hundredths, so 499 shows as the currency symbol followed by 4.99.
		goodPrice.text = GameSetting.currentSymbolSign + (goods.price/100f).ToString();
        string[] str = goods.goodsData.Split('_');
        // Without a '_' in goodsData the bonus label keeps whatever text it had.
        if (str.Length > 1)
        {
            getrmbLabel.text = Localization.instance.Get("monthcardgive")+" " + str[1];
        }
		
	}

    private void initBj()
    {

    }
}
