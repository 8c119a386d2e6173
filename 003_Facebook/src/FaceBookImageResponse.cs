/*
 * Shares CMD_FACEBOOK_Image with the request; it reads no body and its Logic is empty.
 */
using UnityEngine;

public class FaceBookImageResponse : GameResponse {
	public FaceBookImageResponse()
	{
		
	}
	
	public override short CommandID()
	{
		return CmdID.CMD_FACEBOOK_Image;
	}
	
	protected override void DecodeBody(IGameInput input)
	{	
		
	}
	protected override void Logic() {}
}
