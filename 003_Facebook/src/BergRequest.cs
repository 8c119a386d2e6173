/// <summary>
/// Sends CMD_DOWNLOAD_BERG with an empty body; BergResponse shares this command id and decodes the
/// reply.
/// </summary>
public class BergRequest : GameRequest
{
    

	public BergRequest()
	{

	}

	public override short CommandID()
	{
		return CmdID.CMD_DOWNLOAD_BERG;
	}

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
	{
        
	}
    void DebugString()
    {
    }
}
