/*
 * Reads one int from the CMD_COLLECT_REWARD reply and assigns it to Player.Instance.rmb, replacing
 * the client value rather than adding to it.
 */
using Net.Game;

public class CollectRewardResponse : GameResponse
{
    public CollectRewardResponse()
        : base()
    {

    }

    public override short CommandID()
    {
        return CmdID.CMD_COLLECT_REWARD;
    }

    protected override void DecodeBody(IGameInput input)
    {
        Player.Instance.rmb = input.GetInt();
    }

    protected override void Logic()
    {

    }
}
