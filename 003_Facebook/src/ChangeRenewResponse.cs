/*
 * Turns the CMD_RENEWPART reply into a new part. It reads gameId, id, type, level, exp, color and
 * a counted int list, builds a Parts through partsDadaManage.addPartsGame1, and adds that part to
 * partsPlayer. It also stores the part as rewardData.newpart, and only then sets
 * RenewUI.isSendMessage to true.
 */
using Net.Game;
using UnityEngine;

public class ChangeRenewResponse : GameResponse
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

    public ChangeRenewResponse():base()
    {
        
    }
    public override short CommandID()
    {
        return CmdID.CMD_RENEWPART;
        
    }
    protected override void DecodeBody(IGameInput input)
    {
        gameId = input.GetLong();
        id = input.GetShort();
        type = input.GetShort();
        level = input.GetShort();
        exp = input.GetInt();
        color = input.GetInt();

        bufferNum = input.GetInt();
        // When the count is zero or negative, bufferValues stays null, so addPartsGame1 receives
        // null rather than an empty array.
        int[] bufferValues = null;
        if (bufferNum > 0)
        {
            bufferValues = new int[bufferNum];
            for (int i = 0; i < bufferNum; i++)
            {
                bufferValues[i] = input.GetInt();
            }
        }
        
        Parts p1 = Player.Instance.partsDadaManage.addPartsGame1(type, id, level, 0, bufferValues);
        // addPartsGame1 is not given the server gameId, so the value is copied onto the part here,
        // before it is registered.
        p1.gameId = gameId;
        Player.Instance.partsPlayer.addMyParts(p1);
        RewardPartsData reward = Player.Instance.rewardData;
        reward.newpart = p1;
        // Logic is called from DecodeBody, so RenewUI.isSendMessage turns true only after the part
        // is stored in partsPlayer and rewardData.
        Logic();
        
    }
    protected override void Logic() {
        RenewUI.isSendMessage = true;
    }
}
