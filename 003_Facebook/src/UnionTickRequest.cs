/*
 * CMD_UNION_TICK pair. The request sends uId as a long; the response reads no body and calls an
 * empty Logic.
 */
using UnityEngine;

public class UTickRequest:GameRequest {
	
	public long uId;


	public UTickRequest()
	{
	}
	
	public override short CommandID ()
	{
		return CmdID.CMD_UNION_TICK;
	}
		
	public override byte isReSend ()
	{
		return 1;
	}

	protected override void EncodeBody (IGameOutput output)
	{
       output.PutLong(uId);
	}

	
}

public class UTickResponse :GameResponse
{

	public override short CommandID ()
	{
		return CmdID.CMD_UNION_TICK;
	}
	
	protected override void DecodeBody (IGameInput input)
	{
		Logic();
	}
	
	protected override void Logic ()
	{
	}

    
}
