/*
 * Sends CMD_FACEBOOK_ID with two strings: the player's facebook id, then Player.Instance.name.
 */
using UnityEngine;

public class FaceBookIdRequest : GameRequest {
	private PlayerFaceBook facebook;
	
	public FaceBookIdRequest()
	{
		
	}
	
	public override short CommandID()
	{	
		return CmdID.CMD_FACEBOOK_ID;
	}
	
	public override byte isReSend()
	{
		return 1;
	}
	
	protected override void EncodeBody(IGameOutput output)
	{
		// The facebook object is read at encode time, not at construction.
		facebook = Player.Instance.facebook;
		output.PutString(facebook.id);
		output.PutString(Player.Instance.name);
	}
}
