/*
 * Sends CMD_COLLECT_ROBOT_REWARD carrying only id as a single int, and isReSend returns 1.
 */
using Net.Game;

public class CollectRobotRewardRequest : GameRequest
{
    public int id;

    public CollectRobotRewardRequest()
        : base()
    {

    }

    public override short CommandID()
    {
        return CmdID.CMD_COLLECT_ROBOT_REWARD;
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
