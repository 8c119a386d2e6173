/*
 * Sends CMD_TEACHMENU with str as the single string in the body; the reply reads nothing.
 */
using UnityEngine;

public class TeachMenuRequest : GameRequest
{
    public string str;
	public TeachMenuRequest()
	{
		
	}
	
	public override short CommandID()
	{
        return CmdID.CMD_TEACHMENU;
	}
	
	public override byte isReSend()
	{
		return 1;
	}
	 
	protected override void EncodeBody(IGameOutput output)
	{
        output.PutString(str);
	}
	
	private void DebugString()
	{
	}
}
