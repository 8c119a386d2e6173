/// <summary>
/// Passes the CMD_DOWNLOAD_USER reply to LogoNetLogic.dataLogic for reading, then Logic clears
/// LogoLogic.startLoadScenes.
/// </summary>
public class DownloadUserResponse : GameResponse {

    

	public DownloadUserResponse()
	{

	}

	public override short CommandID()
	{
		return CmdID.CMD_DOWNLOAD_USER;
	}

	protected override void DecodeBody(IGameInput input)
	{
        LogoNetLogic.dataLogic(input);

        Logic();
	}

    protected override void Logic()
    {
        LogoLogic.startLoadScenes = false;
    }
}
