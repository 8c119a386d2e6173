/*
 * Sends CMD_TEACH with id then type, both as ints; the reply reads nothing.
 */
using UnityEngine;

public class TeachRequest : GameRequest
{
    public int id;
    public int type;
	public TeachRequest()
	{

	}
	
	public override short CommandID()
	{
        return CmdID.CMD_TEACH;
	}
	
	public override byte isReSend()
	{
		return 1;
	}
	 
	protected override void EncodeBody(IGameOutput output)
	{
        output.PutInt(id);
        output.PutInt(type);
	}
	
	private void DebugString()
	{
		
	}
}
