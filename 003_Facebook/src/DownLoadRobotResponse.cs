/// <summary>
/// Passes the CMD_DOWNLOAD_ROBOT reply stream to LogoNetLogic.loadRobot, then Logic clears
/// LogoLogic.startLoadScenes.
/// </summary>
public class DownLoadRobotResponse : GameResponse {

    

	public DownLoadRobotResponse()
	{

	}

	public override short CommandID()
	{
		return CmdID.CMD_DOWNLOAD_ROBOT;
	}

	protected override void DecodeBody(IGameInput input)
	{
		
        LogoNetLogic.loadRobot(input);

        Logic();
    }

    protected override void Logic()
    {
        LogoLogic.startLoadScenes = false;
    }
}
