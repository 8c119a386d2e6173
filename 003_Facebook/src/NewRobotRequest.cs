/*
 * Sends CMD_NEWROBOT with an empty body; NewRobotResponse builds the robot that comes back.
 */
using UnityEngine;

public class NewRobotRequest : GameRequest
{
	
    public NewRobotRequest()
	{

	}
	
	public override short CommandID()
	{
        return CmdID.CMD_NEWROBOT;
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
