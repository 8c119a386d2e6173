/// <summary>
/// Sends CMD_DOWNLOAD_ROBOT with no body; DownLoadRobotResponse decodes the reply under that id.
/// </summary>
public class DownLoadRobotRequest : GameRequest
{
    

	public DownLoadRobotRequest()
	{

	}

	public override short CommandID()
	{
		return CmdID.CMD_DOWNLOAD_ROBOT;
	}

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
	{
        
	}

}
