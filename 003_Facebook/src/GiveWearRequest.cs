/*
 * Sends CMD_FRIEND_WEARGIVE with UID as a single long.
 */
using UnityEngine;

public class GiveWearRequest : GameRequest
{
	public long UID;
	public GiveWearRequest()
	{
		
	}
	
	public override short CommandID()
	{	
		return CmdID.CMD_FRIEND_WEARGIVE;
	}
	
	public override byte isReSend()
	{
		return 1;
	}
	
	protected override void EncodeBody(IGameOutput output)
	{
		output.PutLong(UID);
	}
}
