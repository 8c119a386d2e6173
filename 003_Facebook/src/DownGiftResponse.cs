/// <summary>
/// Hands the CMD_LOADGIFT reply to LogoNetLogic.LoadGift. Logic then clears
/// LogoLogic.startLoadScenes, advances Load.count by one and clears Load.isSendMessage.
/// </summary>
public class DownGiftResponse : GameResponse {

    

	public DownGiftResponse()
	{

	}

	public override short CommandID()
	{
		return CmdID.CMD_LOADGIFT;
	}

	protected override void DecodeBody(IGameInput input)
	{
		
        LogoNetLogic.LoadGift(input);

        Logic();
    }

    protected override void Logic()
    {
        LogoLogic.startLoadScenes = false;
        Load.count++;
        Load.isSendMessage = false;
    }
}
