/*
 * Sends CMD_TEACHDH with id as the single int in the body; the reply reads nothing.
 */
using UnityEngine;

public class TeachDHRequest : GameRequest
{
    public int id;
	public TeachDHRequest()
	{

	}
	
	public override short CommandID()
	{
        return CmdID.CMD_TEACHDH;
	}
	
	public override byte isReSend()
	{
		return 1;
	}
	 
	protected override void EncodeBody(IGameOutput output)
	{
        output.PutInt(id);
	}
	
	private void DebugString()
	{
		
	}
}
