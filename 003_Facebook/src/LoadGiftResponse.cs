/*
 * Calls clearGiftMessage, then appends one GiftMessage per entry of the CMD_GIFTLOAD reply to
 * giftManage.giftList, increments Load.count and clears Load.isSendMessage.
 */
using System.Collections.Generic;
using UnityEngine;

public class LoadGiftResponse : GameResponse
{
	public LoadGiftResponse()
	{
		
	}
	
	public override short CommandID()
	{
		return CmdID.CMD_GIFTLOAD;
	}
	
	protected override void DecodeBody(IGameInput input)
	{	
		Player.Instance.giftManage.clearGiftMessage();
		List<GiftMessage> list = Player.Instance.giftManage.giftList;

		// Each entry's layout is long id, int second, long roleid, name, facebookId, int type and
		// int contNum.
		int giftNum = input.GetInt();
		for(int i = 0; i < giftNum; i++){
			//物品
			GiftMessage giftMessage = new GiftMessage();
			giftMessage.id = input.GetLong();
			giftMessage.second = input.GetInt();
			//id
			giftMessage.roleid = input.GetLong();
			//名字
			giftMessage.name = input.GetString();
			// A roleid of -100 replaces the received name with the localized "goveMent" text; the
			// name string is still consumed first.
			if(giftMessage.roleid == -100){
				giftMessage.name = Localization.instance.Get("goveMent");
			}
			giftMessage.facebookId = input.GetString();
			//物品类型
			giftMessage.type = input.GetInt();
			//物品数量
			giftMessage.contNum = input.GetInt();

			list.Add(giftMessage);
		}
		
		Logic();
	}
	
	protected override void Logic()
	{		
		Load.isSendMessage = false;
		Load.count++;
	}
}
