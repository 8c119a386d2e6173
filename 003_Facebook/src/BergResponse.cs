/// <summary>
/// Hands the CMD_DOWNLOAD_BERG reply to LogoNetLogic.BergLoad to read, then Logic clears
/// LogoLogic.startLoadScenes.
/// </summary>
public class BergResponse : GameResponse {

    

	public BergResponse()
	{

	}

	public override short CommandID()
	{
		return CmdID.CMD_DOWNLOAD_BERG;
	}

	protected override void DecodeBody(IGameInput input)
	{
		
        LogoNetLogic.BergLoad(input);

        Logic();
    }

    protected override void Logic()
    {
        LogoLogic.startLoadScenes = false;
    }
}
