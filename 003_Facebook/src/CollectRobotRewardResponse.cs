/*
 * Hands the whole reply stream to the static dialog's GetRewarded. dialog must therefore be
 * assigned before any CMD_COLLECT_ROBOT_REWARD reply is decoded.
 */
using Net.Game;

public class CollectRobotRewardResponse : GameResponse
{
    public static CollectRewardRobotDialog dialog;
    public CollectRobotRewardResponse()
        : base()
    {

    }

    public override short CommandID()
    {
        return CmdID.CMD_COLLECT_ROBOT_REWARD;
    }

    protected override void DecodeBody(IGameInput input)
    {
        dialog.GetRewarded(input);
    }

    protected override void Logic()
    {

    }
}
