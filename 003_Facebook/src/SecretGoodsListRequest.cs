/*
 * Sends a refresh short and decodes the secret-shop state. If the player's levelHome is below the
 * returned open level, nothing more is read or changed. Otherwise it sets the rmb balance, shop
 * flags, refresh cost and an absolute expiry, and rebuilds the goods list only when the show byte
 * is 1. Logic then clears the scene-load flag, or, when a SecretMillRoot object exists, sends it
 * ReNewSecretMillDone.
 */
using UnityEngine;
using System.Collections.Generic;  

public class SecretGoodsListRequest : GameRequest
{
    public short refresh;
    public SecretGoodsListRequest()
        : base()
    {
    }

    public override short CommandID()
    {
        return CmdID.CMD_SECRETGOODS_LIST;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        output.PutShort(refresh);
    }
}


public class SecretGoodsListResponse : GameResponse
{
    private byte isSecretShow;
    private int leftTime;
    private int openLevel;
    private int goldCount;
    private int num;
    public SecretGoodsListResponse()
        : base()
    {
    }

    public override short CommandID()
    {
        return CmdID.CMD_SECRETGOODS_LIST;
    }

    protected override void DecodeBody(IGameInput input)
    {
        openLevel = input.GetInt();
        // Below the open level the rest of the body stays unread and the SecretMill statics keep
        // their old values.
        if (Player.Instance.levelHome >= openLevel)
        {
            isSecretShow = input.GetByte();
            goldCount = input.GetInt();
            num = input.GetInt();
            // When the byte is not 1, neither the time nor the list is read: leftTime keeps its
            // field value and secretGoodsList is left as it was.
            if (isSecretShow == 1)
            {
                // Abs turns a negative remaining time positive, so -30 becomes 30.
                leftTime = System.Math.Abs(input.GetInt());
                int tmp = input.GetInt();
                Player.Instance.secretGoodsList = new List<SecretGoodsData>();

                SecretGoodsData goodsData;
                string temp;
                for (int i = 0; i < tmp; i++)
                {
                    goodsData = new SecretGoodsData();

                    goodsData.ID = input.GetLong();
                    goodsData.price = input.GetInt();
                    temp = input.GetString();
                    // Comma-separated here, unlike the semicolon split in the catalogue reply.
                    goodsData.goodsData = temp.Split(',');
                    goodsData.goodCount = input.GetInt();
                    goodsData.isBuyed = input.GetShort();
                    Debug.Log(isSecretShow + "    " + leftTime + "    " + goodsData.ID + "   " + goodsData.price + "         " + temp + "   " + goodsData.goodCount + "   " + goodsData.isBuyed);
                    Player.Instance.secretGoodsList.Add(goodsData);

                }
            }
            Player.Instance.rmb = num;
            SecretMill.millOpenLevel = openLevel;
            SecretMill.isSecretMill = isSecretShow;
            // Example: leftTime 600 received at realtimeSinceStartup 50 gives secretMillTime 650.
            SecretMill.secretMillTime = Time.realtimeSinceStartup + leftTime;
            SecretMill.refreshGold = goldCount;
        }

        
        Logic();
    }

    protected override void Logic()
    {

        if (GameObject.Find("SecretMillRoot") == null)
        {
            LogoLogic.startLoadScenes = false;
        }
        else
        {
            GameObject.Find("SecretMillRoot").SendMessage("ReNewSecretMillDone");
        }
    }
}
