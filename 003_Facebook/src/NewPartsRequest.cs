/*
 * Sends CMD_NEWPARTS with an empty body; NewPartsResponse adds the parts that come back.
 */
using UnityEngine;

public class NewPartsRequest : GameRequest
{
    public NewPartsRequest()
	{

	}
	
	public override short CommandID()
	{
        return CmdID.CMD_NEWPARTS;
	}
	
	public override byte isReSend()
	{
		return 1;
	}
	 
	protected override void EncodeBody(IGameOutput output)
	{
        
	}
	
    
	private void DebugString()
	{
		
	}
}
