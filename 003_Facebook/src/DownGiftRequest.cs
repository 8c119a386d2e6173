/// <summary>
/// Sends CMD_LOADGIFT with an empty body; DownGiftResponse shares the command id and decodes the
/// reply.
/// </summary>
public class DownGiftRequest : GameRequest
{
    

	public DownGiftRequest()
	{

	}

	public override short CommandID()
	{
		return CmdID.CMD_LOADGIFT;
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
