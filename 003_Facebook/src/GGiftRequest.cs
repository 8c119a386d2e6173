/*
 * Sends CMD_GET_GIFT with the chosen id as a single int, and isReSend returns 1.
 */
using Net.Game;

public class GGiftRequest : GameRequest
{
    public int id;
    public GGiftRequest():base()
    {
    }
    public override short CommandID()
    {
        return CmdID.CMD_GET_GIFT;
    }
    public override byte isReSend()
    {
        return 1;
    }
    protected override void EncodeBody(IGameOutput output)
    {
        output.PutInt(id);
    }

}
