/*
 * Sends CMD_GIFTLOAD with an empty body; LoadGiftResponse rebuilds the gift list.
 */
using UnityEngine;

public class LoadGiftRequest : GameRequest
{
	public LoadGiftRequest()
	{
		
	}
	
	public override short CommandID()
	{	
		return CmdID.CMD_GIFTLOAD;
	}
	
	public override byte isReSend()
	{
		return 1;
	}
	
	protected override void EncodeBody(IGameOutput output)
	{
	}
	
}
