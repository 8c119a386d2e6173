/*
 * Request and response pair for CMD_UNION_BREACH. The request body is robotId as an int then
 * partType as a short; the response reads no body and runs no logic.
 */
using UnityEngine;

public class UBreachRequest : GameRequest {
	
	public int robotId ;
    public short partType;

	
	public UBreachRequest()
	{
	}
	
	public override short CommandID ()
	{
		return CmdID.CMD_UNION_BREACH;
	}
		
	public override byte isReSend ()
	{
		return 1;
	}

	protected override void EncodeBody (IGameOutput output)
	{
		output.PutInt(robotId);
        output.PutShort(partType);

	}

	
}

public class UBreachResponse :GameResponse
{

	public override short CommandID ()
	{
		return CmdID.CMD_UNION_BREACH;
	}
	
	protected override void DecodeBody (IGameInput input)
	{
	}
	
	protected override void Logic ()
	{
		
	}
}
