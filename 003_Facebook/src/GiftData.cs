/*
 * Holds one gift package. init turns the comma-separated reward text into integer pairs, and
 * getGift uses those pairs to add parts to the player's collection.
 */
using UnityEngine;
public class GiftData  {
	public int id;
	public int iftype;
	public int ifnum;
    public byte isGive= 0;
	public string reward;
	public string titleCh;
	public string titleEn;
	public string ifCh;
	public string ifEn;
	public string contCh;
	public string contEn;
	
    public int[][] giftList;//奖励列表
	public void init(){
		// init must run before getGift, or giftList is still null. Each comma-separated entry is
		// split on '-' into two integers, so "1-5,3-8" gives {{1,5},{3,8}}.
		string[] strArr = reward.Split(new char[1]{ ',' });
		giftList = new int[strArr.Length][];
		for (int i = 0; i < strArr.Length; i ++) {
			giftList[i] = new int[2];
            int[] temp = GameTool.SplitString(strArr[i], '-');
            giftList[i][0] = temp[0];
            giftList[i][1] = temp[1];
		}
	}

    public void getGift(long gameId,int[] buffer)
    {
        for (int i = 0; i < giftList.Length; i ++) {
            // Only pairs whose first value is 4 or less are added as parts, and each one is tagged
            // with gameId; other pairs are skipped.
            if (giftList[i][0] <= 4)//part
            {
                Parts p = Player.Instance.partsDadaManage.addPartsGame1(giftList[i][0], giftList[i][1], 1, 0, buffer);
                p.gameId = gameId;
                Player.Instance.partsPlayer.addMyParts(p);
            } 
        }
    }
}
