/*
 * Overwrites Player.Instance.money with a long and then Player.Instance.rmb with an int, reading
 * both in that order from the CMD_DAILY_REWARD reply.
 */
using Net.Game;

public class DailyRewardResponse : GameResponse
{
    public DailyRewardResponse()
        : base()
    {

    }

    public override short CommandID()
    {
        return CmdID.CMD_DAILY_REWARD;
    }

    protected override void DecodeBody(IGameInput input)
    {
        Player.Instance.money = input.GetLong();
        Player.Instance.rmb = input.GetInt();
    }

    protected override void Logic()
    {

    }
}
