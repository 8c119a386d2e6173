/// <summary>
/// Decodes the server's reply to a gift send: a counted list of part records, each rebuilt into a
/// Parts object and added to the player's owned parts, then the player's new money and rmb
/// balances. Logic then marks the gift-record send as finished.
/// </summary>
public class GiveLRewardResponse : GameResponse
{
    private long gameId;
    private short id;
    private short type;
    private short level;
    private int exp;
    private int color;
    private int addQuality;
    private int bufferNum;
    private int ev;
    private byte rar;

    public GiveLRewardResponse()
        : base()
    {


    }



    public override short CommandID()
    {
        return CmdID.CMD_GIFTGIVE;
    }

    protected override void DecodeBody(IGameInput input)
    {
        // num is the record count; with zero, no parts are added and only the two balances are
        // read.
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
            // buffer stays null when bufferNum is zero or negative, so addPartsGame1 is passed
            // null, not an empty array.
            int[] buffer = null;
            if (bufferNum > 0)
            {
                buffer = new int[bufferNum];
                for (int j = 0; j < bufferNum; j++)
                {
                    buffer[j] = input.GetInt();
                }
            }
            Parts p = Player.Instance.partsDadaManage.addPartsGame1(type, id, level, 0, buffer);
            p.gameId = gameId;
            Player.Instance.partsPlayer.addMyParts(p);
        }
        Player.Instance.money = input.GetLong();
        Player.Instance.rmb = input.GetInt();
        Logic();
    }

    protected override void Logic()
    {
        LGiftRecord.isSendMessageOk = true;
    }

}
