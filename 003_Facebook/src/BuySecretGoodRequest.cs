/*
 * Sends a secret-shop item id and count. On reply it reads a type flag and, when that flag is 0, a
 * list of parts that are built through PartsDadaManage and added to the player's owned parts.
 * Every decoded value goes into an instance field, so after the loop those fields hold only the
 * last record's values.
 */
using UnityEngine;

public class BuySecretGoodRequest : GameRequest
{
    public long id;
    public int count;

    public BuySecretGoodRequest()
        : base()
    {
    }

    public override short CommandID()
    {
        return CmdID.CMD_BUY_SECRET_GOOD;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        // id goes as a long and count as an int, in that order.
        output.PutLong(id);
        output.PutInt(count);
    }

    private void DebugString()
    {
    }
}


public class BuySecretGoodResponse : GameResponse
{
    private int goodType;
    private long gameId;
    private short id;
    private short type;
    private short level;
    private int exp;
    private int color;
    private int bufferNum;
    private PartsDadaManage manage;
    public BuySecretGoodResponse()
        : base()
    {
    }

    public override short CommandID()
    {
        return CmdID.CMD_BUY_SECRET_GOOD;
    }

    protected override void DecodeBody(IGameInput input)
    {
        manage = Player.Instance.partsDadaManage;
        goodType = input.GetInt();
        // Any goodType other than 0 leaves the rest of the body unread and adds nothing.
        if (goodType == 0)
        {
            int num = input.GetInt();

            for (int i = 0; i < num; i++)
            {
                gameId = input.GetLong();
                id = input.GetShort();
                type = input.GetShort();
                level = input.GetShort();
                exp = input.GetInt();
                color = input.GetInt();
                bufferNum = input.GetInt();
                int[] buffer = null;
                // A bufferNum of 0 or less reads no extra ints and passes a null buffer to
                // addPartsGame1.
                if (bufferNum > 0)
                {
                    buffer = new int[bufferNum];
                    for (int j = 0; j < bufferNum; j++)
                    {
                        buffer[j] = input.GetInt();
                    }
                }
                // Example: a record with bufferNum 2 consumes a long, three shorts and three ints,
                // then two more ints, before the next record starts.
                Parts p = manage.addPartsGame1(type, id, level, 0, buffer);
                p.gameId = gameId;

                Player.Instance.partsPlayer.addMyParts(p);

            }
        }
        Logic();
    }

    protected override void Logic()
    {
    }
}
