/*
 * Sends an hp int under CMD_TREASURE_MONEY_END. The reply's int is logged, added to the player's
 * money and shown on the fight scene's end panel as a TREASURELAND result. All work is in
 * DecodeBody; Logic is empty.
 */
using UnityEngine;

public class TreasureMoneyEndRequest : GameRequest
{
    public int hp;

    public TreasureMoneyEndRequest()
        : base()
    {
    }

    public override short CommandID()
    {
        return CmdID.CMD_TREASURE_MONEY_END;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        output.PutInt(hp);
    }
}


public class TreasureMoneyEndResponse : GameResponse
{
    public TreasureMoneyEndResponse()
        : base()
    {
    }

    public override short CommandID()
    {
        return CmdID.CMD_TREASURE_MONEY_END;
    }

    protected override void DecodeBody(IGameInput input)
    {
        int num = input.GetInt();
        Debug.LogError("get money:" + num);

        Player.Instance.addMoney(num);

        // FightSceneManager.instance and its end UI must already exist here.
        FightSceneManager.instance.ui.endUI.Init(WarEndUI.PanelType.TREASURELAND, new object[]{num});
    }

    protected override void Logic()
    {
    }
}
