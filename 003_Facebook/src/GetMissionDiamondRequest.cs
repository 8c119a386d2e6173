/*
 * Sends CMD_GET_MISSION_DIAMOND with missionId then pointId as two ints, in that wire order.
 * isReSend returns 1 and DebugString is empty.
 */
using Net.Game;

public class GetMissionDiamondRequest : GameRequest
{
    public int missionId;
    public int pointId;
    public GetMissionDiamondRequest()
        : base()
    {

    }

    public override short CommandID()
    {
        return CmdID.CMD_GET_MISSION_DIAMOND;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        output.PutInt(missionId);
        output.PutInt(pointId);
    }
    private void DebugString()
    {
       
    }
}
