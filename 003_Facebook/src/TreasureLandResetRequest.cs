/*
 * Sends a type byte and an rmb int under CMD_TREASURE_LAND_RESET. The reply's single int replaces
 * either the money or the exp reset cost. The choice depends on
 * MissionMessage.currentTreasureRequestType, not on the type sent.
 */
using UnityEngine;

public class TreasureLandResetRequest : GameRequest
{
    public byte type;
    public int rmb;

    public TreasureLandResetRequest()
        : base()
    {
    }

    public override short CommandID()
    {
        return CmdID.CMD_TREASURE_LAND_RESET;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        output.PutByte(type);
        output.PutInt(rmb);
    }
}


public class TreasureLandResetResponse : GameResponse
{
    public TreasureLandResetResponse()
        : base()
    {
    }

    public override short CommandID()
    {
        return CmdID.CMD_TREASURE_LAND_RESET;
    }

    protected override void DecodeBody(IGameInput input)
    {
        // 0 writes the money cost; every other value, 1 or higher or negative, writes the exp
        // cost.
        if (MissionMessage.currentTreasureRequestType == 0)
        {
            TreasureLandManager.resetRmbMoney = input.GetInt();
        }
        else
        {
            TreasureLandManager.resetRmbExp = input.GetInt();
        }
    }

    protected override void Logic()
    {
    }
}
