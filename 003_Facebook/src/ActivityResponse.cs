/// <summary>
/// Handles the CMD_ACTIVITY reply by passing the whole stream to LogoNetLogic.rewardActivity, then
/// Logic clears LogoLogic.startLoadScenes.
/// </summary>
public class ActivityResponse : GameResponse {

   

	public ActivityResponse()
	{

	}

	public override short CommandID()
	{
		return CmdID.CMD_ACTIVITY;
	}

	protected override void DecodeBody(IGameInput input)
	{
		
        LogoNetLogic.rewardActivity(input);
        Logic();
    }

    protected override void Logic()
    {
        LogoLogic.startLoadScenes = false;
    }
    void DebugString()
    {
    }
}
