/*
 * Requests CMD_UNION_OTHER for the union given by unionId, sent as a long after the common fields.
 */
using UnityEngine;


public class checkUnionRequest : GameRequest {
	
	public long unionId ;

	
	public checkUnionRequest()
	{
		
	}
	
	public override short CommandID ()
	{
		return CmdID.CMD_UNION_OTHER;
	}
		
	public override byte isReSend ()
	{
		return 1;
	}

	protected override void EncodeBody (IGameOutput output)
	{
		output.PutLong(unionId);

	}

	
}
