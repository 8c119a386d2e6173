/// <summary>
/// Sends CMD_DOWNLOAD_USER with an empty body; DownloadUserResponse decodes the reply under the
/// same id.
/// </summary>
public class DownloadUserRequest : GameRequest
{
    

	public DownloadUserRequest()
	{

	}

    public override short CommandID()
    {
        return CmdID.CMD_DOWNLOAD_USER;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
	{
        
	}
}
