/// <summary>
/// Sends CMD_DOWNLOAD_NOTiCE with one string, the public language field, which callers set before
/// the body is encoded.
/// </summary>
public class DownLoadNoticeRequest : GameRequest {

    public string language;
    

	public DownLoadNoticeRequest()
	{

	}

	public override short CommandID()
	{
		return CmdID.CMD_DOWNLOAD_NOTiCE;
	}

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
	{
		output.PutString(language);
	}
    void DebugString()
    {
    }
}
