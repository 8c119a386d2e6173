/*
 * Sends an empty-bodied CMD_FREEREWARD request. The reply's single int becomes
 * tipsState.leftFreeTime; then both loading flags are cleared and Load.count is incremented.
 */
using UnityEngine;

public class FreeRewardRequest : GameRequest
{
    public FreeRewardRequest()
        : base()
    {
    }

    public override short CommandID()
    {
        return CmdID.CMD_FREEREWARD;
    }

    public override byte isReSend()
    {
        return 1;
    }

    /// <summary>
    /// No body fields; the command id alone makes up the request.
    /// </summary>
    protected override void EncodeBody(IGameOutput output)
    {
    }
}


public class FreeRewardResponse : GameResponse
{
    private int leftTime;
    public FreeRewardResponse()
        : base()
    {

    }

    public override short CommandID()
    {
        return CmdID.CMD_FREEREWARD;
    }

    protected override void DecodeBody(IGameInput input)
    {
        leftTime = input.GetInt();
        Logic();
    }

    protected override void Logic()
    {
        Player.Instance.tipsState.leftFreeTime = leftTime;
        LogoLogic.startLoadScenes = false;
        Load.isSendMessage = false;
        // Incremented on every reply, with no check of Load.isSendMessage first.
        Load.count++;
    }
}
