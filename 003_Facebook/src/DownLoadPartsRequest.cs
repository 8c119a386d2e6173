/// <summary>
/// Sends CMD_DOWNLOAD_PARTS with no body; DownLoadPartsResponse decodes the reply under that id.
/// </summary>
public class DownLoadPartsRequest : GameRequest
{
    

	public DownLoadPartsRequest()
	{

	}

	public override short CommandID()
	{
		return CmdID.CMD_DOWNLOAD_PARTS;
	}

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
	{
        
	}

}
