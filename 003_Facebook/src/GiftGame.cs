/*
 * Tracks gift-package progress and daily login rewards. GiftGame holds a recharge total, shown
 * differently by currency, and can tell whether any package is still unclaimed. LoginGift stores
 * one login reward and builds its part. LoginGiftGame collects login gifts by id and builds an
 * ordered display list from them; it also reports the current gift and whether all are finished.
 * Every gift must go through addMap before initList, because initList reads the map only once and
 * only appends to the list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class GiftGame
{
	public int loginDays;//签到天数
		public float rmbNum;//充值数量
		public List<GiftData> giftList;//礼包列表
		public int addRmbValue;
        public GiftGame()
        {
            init();
        }
        public void init() 
        {
        }

	/// <summary>
	/// For any symbol but USD, a fractional amount is rounded up to a whole number and multiplied
	/// by 6: 2.3 gives 3 * 6 = 18, and 2.0 gives 12. USD returns rmbNum unchanged.
	/// </summary>
	public float getRmbNum(){
        if (!GameSetting.currentSymbol.Equals("USD"))//如果金额不等于美金，是人民币
        {
            float temp = rmbNum - (int)rmbNum;
            if (temp > 0)
            {
                return (((int)rmbNum)+1) * 6;
            }
            return ((int)rmbNum)*6;
            
        }
        return rmbNum;
	}

	public void addRmbNum(){
        if (!GameSetting.currentSymbol.Equals("USD"))//如果金额不等于美金，是人民币
        {
            // Integer division drops fractions here: addRmbValue 1250 gives 1250/100 = 12 and 12/6
            // = 2. The USD branch keeps cents, so 1250 gives 12.5.
            rmbNum += addRmbValue / 100 / 6;
        }
        else
        { 
            rmbNum += addRmbValue / 100f;//充值钱转换
        }
    }

    //判断是否都领取
    public bool isOpen() { 
        // Returns true at the first package with isGive 0. An empty list returns false.
        foreach(GiftData gd in giftList){
            if (gd.isGive == 0) {
                return true;
            }
        }
        return false;
    }
}

public class LoginGift
{
	public int id;
	public int partId;
	public int partType;
	public int money;
	public int rmb;
	public int openTime;
	public Parts part;
	public int state;
	
	public void initPart()
	{
		if (openTime > 0) 
		{
			// A positive openTime is read as an offset in seconds and becomes an absolute time on
			// the Time.time clock.
			openTime = (int)Time.time + openTime;
		}
		if (partId >= 0)
		{
			// partId is -1 when initPartData got no text, and then no part is created.
			part = Player.Instance.partsDadaManage.addPartsGame1(partType, partId, 1, 0, null);
		}
	}
	public void initPartData(string str)
	{
		if (str == null || str.Length == 0) 
		{
			partId = -1;
			partType = -1;
		} else {
			// The text is "type_id": the first number goes to partType and the second to partId.
			int[] temp = GameTool.SplitString(str, '_');
			if (temp != null) {
				partId = temp[1];
				partType = temp[0];
			}
		}
	}
}

public class LoginGiftGame
{
	private Dictionary<int,LoginGift> LGiftMap = new Dictionary<int, LoginGift>();
	private List<LoginGift> LGiftList = new List<LoginGift>();//用于显示的列表
	public bool isAllgive = true;
	
	public void addMap(LoginGift lg)
	{
		if (!LGiftMap.ContainsKey(lg.id))
		{
			LGiftMap.Add(lg.id, lg);
		}
	}

	public void initList()
	{
		// Walks ids 1..Count, so a gift whose id is above Count is never listed. Any listed gift
		// with state 1 clears isAllgive.
		for (int i = 1;i <= LGiftMap.Count;i ++)
		{
			if (LGiftMap.ContainsKey(i))
			{
				LGiftList.Add(LGiftMap[i]);
				if (LGiftMap[i].state == 1)isAllgive = false;
			}
		}
	}
	
	public List<LoginGift> getLGiftList()
	{ 
		return LGiftList;
	}
	
	/// <summary>
	/// Returns the index of the first gift in state 1, or 0 when no gift is in state 1.
	/// </summary>
	public int getComputeIndex()
	{
		for (int i = 0;i < LGiftList.Count;i ++)
		{
			if (LGiftList[i].state == 1) 
			{
				return i;
			}
		}
		return 0;
	}
	
	public bool end()
	{
		// Returns true only when every gift with an id from 1 to Count has state 2.
		for (int i = 1;i <= LGiftMap.Count;i ++)
		{
			if (LGiftMap.ContainsKey(i))
			{
				if(LGiftMap[i].state != 2)
				{
					return false;
				}
			}
		}
		return true;
	}
	
	public void openReward(int id)
	{
		// Here id is an index into the display list, not a gift id. Only a gift in state 3 moves
		// to state 0.
		if (id < LGiftList.Count) 
		{
			if (LGiftList[id].state == 3)
			{
				LGiftList[id].state = 0;
			}
		}
	}
}
