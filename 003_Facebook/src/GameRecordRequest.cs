/*
 * Sends CMD_GAMERECORDLOAD with the select byte as the whole body.
 */
using UnityEngine;

public class GameRecordRequest : GameRequest
{
	public byte select;
	public GameRecordRequest()
	{
		
	}
	
	public override short CommandID()
	{
		return CmdID.CMD_GAMERECORDLOAD;
	}
	public override byte isReSend()
	{
		return 1;
	}
	
	protected override void EncodeBody(IGameOutput output)
	{
		output.PutByte(select);
	}
}
