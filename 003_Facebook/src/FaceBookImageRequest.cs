/*
 * Sends CMD_FACEBOOK_Image with facebook.photo as a byte array body.
 */
using UnityEngine;

public class FaceBookImageRequest : GameRequest {

	/// <summary>
	/// This field is captured when the request is constructed, while photo is read from it only at
	/// encode time.
	/// </summary>
	private PlayerFaceBook facebook = Player.Instance.facebook;
	
	public FaceBookImageRequest()
	{
		
	}
	
	public override short CommandID()
	{	
		return CmdID.CMD_FACEBOOK_Image;
	}
	public override byte isReSend()
	{
		return 1;
	}
	protected override void EncodeBody(IGameOutput output)
	{
		output.PutBytes(facebook.photo);
	}
}
