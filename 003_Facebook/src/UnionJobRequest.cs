/*
 * CMD_UNION_JOB pair. The request sends type as an int and uid as a long; the response reads no
 * body and calls an empty Logic.
 */
using UnityEngine;


public class UnionJobRequest : GameRequest {
	
	public int type;
	public long uid;

	
	public UnionJobRequest()
	{
	}
	
	public override short CommandID ()
	{
		return CmdID.CMD_UNION_JOB;
	}
		
	public override byte isReSend ()
	{
		return 1;
	}

	protected override void EncodeBody (IGameOutput output)
	{
        output.PutInt(type);
        output.PutLong(uid);
	}

	
}

public class UnionJobResponse :GameResponse
{

	public override short CommandID ()
	{
		return CmdID.CMD_UNION_JOB;
	}
	
	protected override void DecodeBody (IGameInput input)
	{
		Logic();
	}
	
	protected override void Logic ()
	{
		
	}
}
