/*
 * Renders one mystery-shop card from a SecretGoodsData. initGood sets either the price or the
 * bought marker, then SetGoodByType splits the first goodsData entry on underscores and shows only
 * the widgets for its type: cash, chip, unpart, berg, exp or part. The amount kept in goodsNum is
 * what SetBuyed later passes to GiftRewardManager when the purchase completes, so SetGoodByType
 * must run before SetBuyed.
 */
using UnityEngine;
using System.Collections.Generic;
public class InitSecretGood : MonoBehaviour {


	public UILabel pricelabel;

	public UISprite goodType;

	public UILabel goodNum;

	public GameObject partObj;

	public UILabel partName;

	public UISprite mainSprite;

	public GameObject haveBuyed;

	public UISprite chipSprite;

	public UILabel goodCountLabel;

	public UISprite bergSprite;

	public UISprite sameSprite;

	public UILabel expContLabel;

	public GameObject contents;

	private int goodsNum;

	static Dictionary<string,int> ic;//道具ID 与 头像序号

	/// <summary>
	/// When isBuyed is 1, the bought marker replaces the price. Any other value shows the price.
	/// </summary>
	public void initGood(SecretGoodsData secretGood)
	{
		pricelabel.text = secretGood.price.ToString ();
        if (secretGood.isBuyed == 1)
        {
            UITool.OpenUI(haveBuyed);
            UITool.CloseUI(pricelabel.gameObject);
        }
        else
        {
            UITool.OpenUI(pricelabel.gameObject);
		pricelabel.text = secretGood.price.ToString ();
        }
		this.SetGoodByType (secretGood);
	}

	//根据物品的类型初始化物品UI显示
	public void SetGoodByType(SecretGoodsData secretGood)
	{
		// This defaults to the listed count. Cash and exp replace it with the amount encoded in
		// the string.
		goodsNum = secretGood.goodCount;
		// Only goodsData[0] is read, e.g. "cash_500" gives ["cash","500"] and "part_head_3" gives
		// ["part","head","3"].
		string[] goodsData = (secretGood.goodsData [0] as string).Split ('_');
		// Every optional widget is hidden first, so each branch opens only what its type needs and
		// nothing from an earlier type stays visible.
		UITool.CloseUI (goodType.gameObject);
		UITool.CloseUI (goodNum.gameObject);
		UITool.CloseUI (partName.gameObject);
		UITool.CloseUI (mainSprite.gameObject);
		UITool.CloseUI (chipSprite.gameObject);
		UITool.CloseUI (goodCountLabel.gameObject);
		UITool.CloseUI (bergSprite.gameObject);
		UITool.CloseUI (expContLabel.gameObject);
		UITool.CloseUI (sameSprite.gameObject);
        if (goodsData[0].Equals("cash"))//金币
        {
            UITool.OpenUI(goodType.gameObject);
            UITool.OpenUI(goodNum.gameObject);
            UITool.OpenUI(mainSprite.gameObject);
            goodType.spriteName = "money";
            goodType.width = 37;
            goodType.height = 39;
            // The second field is both shown and kept as goodsNum, so a non-numeric value throws
            // FormatException here.
            goodNum.text = "x " + UITool.getLongToString(int.Parse(goodsData[1] as string));
            goodsNum = int.Parse(goodsData[1] as string);
            mainSprite.spriteName = "coinbox";
            mainSprite.SpritWH();
            
            
        }
        else if (goodsData[0].Equals("chip"))//碎片
        {
            UITool.CloseUI(goodType.gameObject);
            UITool.CloseUI(goodNum.gameObject);
            UITool.OpenUI(chipSprite.gameObject);
            UITool.OpenUI(partName.gameObject);
            UITool.OpenUI(goodCountLabel.gameObject);
            goodCountLabel.text = "x " + UITool.getLongToString(secretGood.goodCount);
            partName.text = Localization.instance.Get(goodsData[1] as string) + " " + Localization.instance.Get("chips");
            // Chip icons use the localization key plus 1 as their sprite name.
            chipSprite.spriteName = (goodsData[1] as string) + "1";
        }
        else if (goodsData[0].Equals("unpart"))//零件
        {
            // This builds a Parts object only to read its name and useExp for the labels.
            Parts fp = Player.Instance.partsDadaManage.addPartsGame1(7, int.Parse(goodsData[1] as string), 1, 0, null);
            UITool.OpenUI(sameSprite.gameObject);
            UITool.OpenUI(partName.gameObject);
            UITool.OpenUI(goodCountLabel.gameObject);
            UITool.OpenUI(expContLabel.gameObject);
            goodCountLabel.text = "x "+UITool.getLongToString(secretGood.goodCount);
            partName.text = fp.getPartsName();
            // The sprite index is one-based, e.g. id 2 gives samePart3.
            sameSprite.spriteName = "samePart" + (int.Parse(goodsData[1] as string)+1);
            string vv = Localization.instance.Get("eachsamehaved");
            // useExp is inserted into the localized template with string.Format.
            string dd = string.Format(vv,fp.useExp.ToString());
            expContLabel.text = dd;
        }
        else if (goodsData[0].Equals("berg"))//盟友
        {
            UITool.CloseUI(goodType.gameObject);
            UITool.CloseUI(goodNum.gameObject);
            Berg bergGame = Player.Instance.bergGame.getBerg(int.Parse(goodsData[1] as string));
            UITool.OpenUI(bergSprite.gameObject);
            UITool.OpenUI(partName.gameObject);
            UITool.OpenUI(goodCountLabel.gameObject);
            goodCountLabel.text = "x " +UITool.getLongToString(secretGood.goodCount);
            partName.text = Player.Instance.bergGame.GetSecretBergName(bergGame);
            bergSprite.spriteName = bergGame.picture;
            bergSprite.SpritWH();
        }
        else if (goodsData[0].Equals("exp"))//经验
        {
            UITool.OpenUI(goodType.gameObject);
            UITool.OpenUI(goodNum.gameObject);
            UITool.OpenUI(mainSprite.gameObject);
            UITool.OpenUI(goodCountLabel.gameObject);
            UITool.OpenUI(expContLabel.gameObject);
            goodType.spriteName = "expcube";
            goodType.width = 45;
            goodType.height = 46;
            goodNum.text = "x "+UITool.getLongToString(int.Parse(goodsData[1] as string));
            goodsNum = int.Parse(goodsData[1] as string);
            // The count and exp labels opened above are closed again, so exp cards show only the
            // icon, the amount and the box.
            UITool.CloseUI(goodCountLabel.gameObject);
            UITool.CloseUI(expContLabel.gameObject);
            mainSprite.spriteName = "expbox";
            mainSprite.SpritWH();
        }
        else if (goodsData[0].Equals("part"))
        {
			UITool.OpenUI(partName.gameObject);
			UITool.OpenUI(goodCountLabel.gameObject);
			goodCountLabel.text = "x " +UITool.getLongToString(secretGood.goodCount);
            PartsSkinCreator pp = partObj.GetComponent<PartsSkinCreator>();
			IconTrans it = Player.Instance.iconTrans;
			int i = 0;
			// This maps the slot word to an index. Any other word leaves i at 0, the same index as
			// head.
			switch (goodsData[1] as string) { 
			case "head":
				i=0;
				break;
			case "body":
				i=1;
				break;
			case "arm":
				i=2;
				break;
			case "leg":
				i=3;
				break;
			case "weapon":
				i=4;
				break;
			default :
				break;
    }
			// The third field is the part id. The created part is rendered on partObj through its
			// PartsSkinCreator.
			Parts fp1 = Player.Instance.partsDadaManage.addPartsGame1(i,int.Parse(goodsData[2]as string),1, 0, null);
			pp.CreateSkin(fp1,"Actor",it);
			partName.text = fp1.getPartsName();
		}
       }
	//当玩家购买完这件物品之后将界面进入已被购买界面
	public void SetBuyed()
	{
		UITool.OpenUI (haveBuyed);
		UITool.CloseUI (pricelabel.gameObject);
		// goodsNum, set in SetGoodByType, decides the reward amount shown on contents.
		GiftRewardManager.GetInstance (GameObject.Find("UI")).initGameObjectReward (contents, goodsNum);
	}
}
