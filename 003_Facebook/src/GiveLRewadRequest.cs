/// <summary>
/// Sends CMD_GIFTGIVE with the public fields in wire order dayId (int), money (long), rmb (int),
/// which differs from their declaration order.
/// </summary>
public class GiveLRewadRequest : GameRequest
{
    

    public long money;

    public int rmb;
    public int dayId;

	public GiveLRewadRequest()
	{

	}

	public override short CommandID()
	{
		return CmdID.CMD_GIFTGIVE;
	}

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
	{
        output.PutInt(dayId);
        output.PutLong(money);
        output.PutInt(rmb);
	}
    void DebugString()
    {
    }
}
