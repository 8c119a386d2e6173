/// <summary>
/// Sends CMD_DOWNLOAD_POINTS with an empty body; DownPointsResponse decodes the reply under the
/// same id.
/// </summary>
public class DownPointsRequest : GameRequest
{
    

	public DownPointsRequest()
	{

	}

    public override short CommandID()
    {
        return CmdID.CMD_DOWNLOAD_POINTS;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
	{
        
	}
}
