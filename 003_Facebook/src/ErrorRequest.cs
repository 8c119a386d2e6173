/// <summary>
/// Sends CMD_ERROR carrying errorId as an int followed by errorMessage as a string; callers fill
/// both public fields before encoding.
/// </summary>
public class ErrorRequest : GameRequest
{

    public int errorId;
    public string errorMessage;

	public ErrorRequest()
	{

	}

	public override short CommandID()
	{
		return CmdID.CMD_ERROR;
	}

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
	{
        output.PutInt(errorId);
        output.PutString(errorMessage);
	}
    void DebugString()
    {
    }
}
