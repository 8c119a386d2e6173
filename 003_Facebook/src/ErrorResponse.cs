/// <summary>
/// Matches CMD_ERROR replies but reads nothing from the body and takes no action afterwards.
/// </summary>
public class ErrorResponse : GameResponse {

   

	public ErrorResponse()
	{

	}

	public override short CommandID()
	{
		return CmdID.CMD_ERROR;
	}

	protected override void DecodeBody(IGameInput input)
	{
		
     
    }

    protected override void Logic()
    {

    }
    void DebugString()
    {
    }
}
