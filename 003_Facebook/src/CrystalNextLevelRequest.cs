/*
 * Sends CMD_CRYSTAL_NEXT_LEVEL with the single int levelId as its body; CrystalNextLevelResponse
 * handles the reply.
 */
using UnityEngine;

public class CrystalNextLevelRequest : GameRequest
{
	public int levelId;

	public CrystalNextLevelRequest()
	{

	}
	
	public override short CommandID()
	{
		return CmdID.CMD_CRYSTAL_NEXT_LEVEL;
	}
	
	public override byte isReSend()
	{
		return 1;
	}

	protected override void EncodeBody(IGameOutput output)
	{
		output.PutInt(levelId);

	}
    
	private void DebugString()
	{
	
	}
}
