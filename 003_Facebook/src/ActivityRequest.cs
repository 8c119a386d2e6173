/// <summary>
/// Sends CMD_ACTIVITY with an empty body; isReSend returns 1, as in every request shown here.
/// </summary>
public class ActivityRequest : GameRequest
{
    

	public ActivityRequest()
	{

	}

	public override short CommandID()
	{
		return CmdID.CMD_ACTIVITY;
	}

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
	{
        
	}
    void DebugString()
    {
    }
}
