/*
 * Sends CMD_GETLETCONT with the type byte as the whole body; LetContResponse decodes the reply.
 */
using UnityEngine;

public class LetContRequest : GameRequest
{
    public byte type;
	public LetContRequest()
	{

	}
	
	public override short CommandID()
	{
		return CmdID.CMD_GETLETCONT;
	}
	
	public override byte isReSend()
	{
		return 1;
	}
	 
	protected override void EncodeBody(IGameOutput output)
	{
        output.PutByte(type);
	}

	private void DebugString()
	{
		
	}
}
