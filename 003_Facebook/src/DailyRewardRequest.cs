/*
 * Sends CMD_DAILY_REWARD with an empty body, so the command ID alone identifies the request.
 * isReSend returns 1.
 */
using Net.Game;

public class DailyRewardRequest : GameRequest
{
    public DailyRewardRequest()
        : base()
    {

    }

    public override short CommandID()
    {
        return CmdID.CMD_DAILY_REWARD;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
       
    }
}
