/*
 * Request and response pair for CMD_UNION_LOSS. The request body is only gameId as a long, after
 * the common header and user fields; the response reads nothing.
 */
using UnityEngine;


public class ULossRequest : GameRequest {
	
    public long gameId;

	
	public ULossRequest()
	{
	}
	
	public override short CommandID ()
	{
		return CmdID.CMD_UNION_LOSS;
	}
		
	public override byte isReSend ()
	{
		return 1;
	}

	protected override void EncodeBody (IGameOutput output)
	{
        output.PutLong(gameId);
	}

    private void DebugString()
    {
    }

	
}

public class ULossResponse :GameResponse
{

	public override short CommandID ()
	{
		return CmdID.CMD_UNION_LOSS;
	}
	
	protected override void DecodeBody (IGameInput input)
	{
	}
	
	protected override void Logic ()
	{
		
	}
}
