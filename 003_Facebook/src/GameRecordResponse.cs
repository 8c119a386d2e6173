/*
 * Reads the select byte from the CMD_GAMERECORDLOAD reply; only 1 sets LoadRecord.isLoadOver, and
 * other values change nothing.
 */
using UnityEngine;

public class GameRecordResponse : GameResponse
{
	private byte select;
	public GameRecordResponse()
	{
		
	}
	
	public override short CommandID()
	{
		return CmdID.CMD_GAMERECORDLOAD;
	}
	
	protected override void DecodeBody(IGameInput input)
	{	
		select = input.GetByte();
		if(select == 1){
			Logic();
		}
	}
	
	protected override void Logic()
	{
		LoadRecord.isLoadOver = true;
	}
}
