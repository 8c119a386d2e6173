/// <summary>
/// Requests an ad reward, writing the single type byte as the whole message body.
/// </summary>
public class ADGetRewardRequest : GameRequest {
	public byte type;

	public override short CommandID (){
		return CmdID.CMD_AD_GETREWARD;
	}
	
	public override byte isReSend ()
	{
		return 1;
	}
	
	protected override void EncodeBody (IGameOutput output) {
		output.PutByte (type);
	}
}
