/*
 * Sends CMD_FRIEND_WEARGET with type as an int, plus giftId as a long only when type is 0.
 */
using UnityEngine;

public class GetWearRequest : GameRequest
{
	public long giftId;
	public int type;			//删除的方式(0是指定id删除，1是一键删除)

	public GetWearRequest()
	{
		
	}
	
	public override short CommandID()
	{	
		return CmdID.CMD_FRIEND_WEARGET;
	}
	
	public override byte isReSend()
	{
		return 1;
	}
	
	protected override void EncodeBody(IGameOutput output)
	{
		output.PutInt(type);
		if(type == 0)
		{
			output.PutLong(giftId);
		}
	}
}
