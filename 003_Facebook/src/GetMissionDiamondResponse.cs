/*
 * Replaces Player.Instance.rmb with the single int in the CMD_GET_MISSION_DIAMOND reply. Logic
 * adds nothing further.
 */
using Net.Game;

public class GetMissionDiamondResponse : GameResponse
{
    public GetMissionDiamondResponse()
        : base()
    {

    }

    public override short CommandID()
    {
        return CmdID.CMD_GET_MISSION_DIAMOND;
    }

    protected override void DecodeBody(IGameInput input)
    {
        Player.Instance.rmb = input.GetInt();
    }

    protected override void Logic()
    {

    }
}
