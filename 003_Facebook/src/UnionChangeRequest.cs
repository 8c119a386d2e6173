/*
 * CMD_UNION_CHANGE pair. The request body is robotId (int), then gameId (long), id (short), type
 * (short) and fraction (int) from partsData, which must be set; the response reads nothing.
 */
using UnityEngine;


public class UChangeRequest : GameRequest {
	
	public PartsChangeData partsData ;
	public int robotId ;

	public UChangeRequest()
	{
	}
	
	public override short CommandID ()
	{
		return CmdID.CMD_UNION_CHANGE;
	}
		
	public override byte isReSend ()
	{
		return 1;
	}

	protected override void EncodeBody (IGameOutput output)
	{
		output.PutInt(robotId) ;
		output.PutLong(partsData.gameId);
		output.PutShort(partsData.id);
		output.PutShort(partsData.type);
		output.PutInt(partsData.fraction);
	}

	
}

public class UChangeResponse :GameResponse
{

	public override short CommandID ()
	{
		return CmdID.CMD_UNION_CHANGE;
	}
	
	protected override void DecodeBody (IGameInput input)
	{
	}
	
	protected override void Logic ()
	{
		
	}
}
