/*
 * Sends CMD_COLLECT_REWARD with name as a string, then diamonds and id as ints in that order.
 * isReSend returns 1.
 */
using Net.Game;

public class CollectRewardRequest : GameRequest
{
    public string name;
    public int diamonds;
    public int id;

    public CollectRewardRequest():base()
    {

    }

    public override short CommandID()
    {
        return CmdID.CMD_COLLECT_REWARD;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        output.PutString(name);
        output.PutInt(diamonds);
        output.PutInt(id);
    }
}
