/*
 * Sends num under CMD_TREASURE_EXP_END. The reply's int is added to the player's experience and
 * shown on the fight scene's end panel as a TREASURELAND result. Logic is empty, so all effects
 * happen in DecodeBody.
 */
using UnityEngine;

public class TreasureExpEndRequest : GameRequest
{
    public int num;

    public TreasureExpEndRequest()
        : base()
    {
    }

    public override short CommandID()
    {
        return CmdID.CMD_TREASURE_EXP_END;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        Debug.LogError("send num:" + num);
        output.PutInt(num);
    }
}


public class TreasureExpEndResponse : GameResponse
{
    public TreasureExpEndResponse()
        : base()
    {
    }

    public override short CommandID()
    {
        return CmdID.CMD_TREASURE_EXP_END;
    }

    protected override void DecodeBody(IGameInput input)
    {
        int num = input.GetInt();
        Player.Instance.addExp(num);

        // FightSceneManager.instance and its end UI must exist when this reply arrives.
        FightSceneManager.instance.ui.endUI.Init(WarEndUI.PanelType.TREASURELAND, new object[]{num});
    }

    protected override void Logic()
    {
    }
}
