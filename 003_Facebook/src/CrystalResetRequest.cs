/*
 * Sends CMD_CRYSTAL_RESET with rmb as the only int in the body; the reply updates
 * CrystalManager.resetRmb.
 */
using UnityEngine;

public class CrystalResetRequest : GameRequest
{
	public int rmb;

	public CrystalResetRequest()
	{

	}
	
	public override short CommandID()
	{
		return CmdID.CMD_CRYSTAL_RESET;
	}
	
	public override byte isReSend()
	{
		return 1;
	}

	protected override void EncodeBody(IGameOutput output)
	{
		output.PutInt(rmb);
	}
    
	private void DebugString()
	{
	
	}
}
