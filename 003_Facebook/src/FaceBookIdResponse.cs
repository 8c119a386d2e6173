/*
 * Reads a flag byte from the CMD_FACEBOOK_ID reply; a value of 1 brings a record string into
 * gameRecord.cont and sets TotalLogic.isLoadRecord.
 */
using UnityEngine;

public class FaceBookIdResponse : GameResponse
{
	private byte isOld;

	public FaceBookIdResponse()
	{
		
	}
	
	public override short CommandID()
	{
		return CmdID.CMD_FACEBOOK_ID;
	}
	
	protected override void DecodeBody(IGameInput input)
	{	
		isOld = input.GetByte();
		// Any other byte reads no string and sets TotalLogic.isSendFaceBook instead.
		if(isOld == 1)
		{
			Player.Instance.gameRecord.cont = input.GetString();
			Logic();
		}
		else
		{
			TotalLogic.isSendFaceBook = true;
		}
	}

	protected override void Logic()
	{
		TotalLogic.isLoadRecord = true;
	}
}
