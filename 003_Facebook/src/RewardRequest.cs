/*
 * Asks the server for a reward, sending an ad flag, a tutorial byte, a type and an amount. The
 * reply is a list of parts, each created through PartsDadaManage, recorded by index in
 * Player.rewardData and added to the player's parts. When the static RewardParts.type is 2, the
 * same parts are also collected into a RobotLoadData, and Logic builds a robot from them. Both
 * DecodeBody and Logic test RewardParts.type, and Logic uses the list created only in DecodeBody,
 * so that value must not change between the two.
 */
using UnityEngine;

public class RewardRequest : GameRequest
{
    
    public bool isAd;//0 正常奖励， 1：广告奖励
    public int type;
    public int num;
    public byte isTeach;
    
    public RewardRequest()
        : base()
    {
    }

    public override short CommandID()
    {
        return CmdID.CMD_REWARDPARTS;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        // Wire order is isAd, isTeach, type, num, which differs from the field declaration order.
        output.PutBoolean(isAd);
        output.PutByte(isTeach);
        output.PutInt(type);
        output.PutInt(num);
    }

    private void DebugString()
    {
        string str = type + "|" + num;
        Debug.Log(str);
    }
}

public class RewardResponse : GameResponse
{
    private long gameId;
    private short id;
    private short type;
    private short level;
    private int num;
    private int bufferNum;
    private PartsDadaManage manage;
    private System.Collections.Generic.List<PartsLoadData> pList;
    private RobotLoadData robot;

    public RewardResponse()
        : base()
    {
    }

    public override short CommandID()
    {
        return CmdID.CMD_REWARDPARTS;
    }

    protected override void DecodeBody(IGameInput input)
    {
        int ff = 0;
        manage = Player.Instance.partsDadaManage;
        RewardPartsData pData = Player.Instance.rewardData;
        // Cleared first so partsMap and totalList hold only this reply's entries, keyed from 0.
        pData.clear();


        if (RewardParts.type == 2)
        {
            pList = new System.Collections.Generic.List<PartsLoadData>();
            robot = new RobotLoadData();
        }
        num = input.GetInt();
        for (int i = 0; i < num; i++)
        {
            ff = 0;
            RewardData rData = new RewardData();
            if (ff == 0)
            {
                // A part entry is a long id, three shorts, two ints that are skipped, a buffer
                // count and that many ints.
                gameId = input.GetLong();
                id = input.GetShort();
                type = input.GetShort();
                level = input.GetShort();
                // Read only to keep the stream aligned; the values are discarded.
                input.GetInt();
                input.GetInt();
                bufferNum = input.GetInt();
                int[] buffer = null;
                if (bufferNum > 0)
                {
                    buffer = new int[bufferNum];
                    for (int j = 0; j < bufferNum; j++)
                    {
                        buffer[j] = input.GetInt();
                    }
                }
                Parts p = manage.addPartsGame1(type, id, level, 0, buffer);
                p.gameId = gameId;
                rData.type = 0;
                // partsIndex equals the loop index and the partsMap key, which is how a totalList
                // entry finds its part.
                rData.partsIndex = i;
                pData.partsMap.Add(i, p);
                pData.totalList.Add(rData);
                Player.Instance.partsPlayer.addMyParts(p);
                if (RewardParts.type == 2)
                {
                    // The robot copy keeps the part's id and type but uses level 1 and no buffer.
                    // A level-5 reward still enters the robot at level 1.
                    pList.Add(new PartsLoadData(0, (short)id, (short)type, (short)1, 0, 0, null));
                }
            }
            else if (ff == 1)   //硬币
            {
                id = input.GetShort();
                Parts p = manage.addPartsGame1(5, id, 1, 0, null);

                rData.type = 1;
                rData.partsIndex = i;
                pData.partsMap.Add(i, p);
                pData.totalList.Add(rData);
                Player.Instance.partsPlayer.addMyParts(p);
            }
            else if (ff == 2) //心情
            {
                rData.moodName = input.GetString();
                rData.moodNum = input.GetInt();
                rData.type = 2;
                pData.totalList.Add(rData);
                Player.Instance.moodGame.addMood(rData.moodName, rData.moodNum);

            }
            else if (ff == 3) //星球
            {
                rData.bergId = input.GetInt();
                rData.bergNum = input.GetInt();
                rData.type = 3;
                pData.totalList.Add(rData);
                Player.Instance.bergGame.addBerg(rData.bergId, rData.bergNum);

            }
            else if (ff == 4) //财宝
            {
                rData.moneyNum = input.GetInt();
                rData.type = 4;
                pData.totalList.Add(rData);
                Player.Instance.addMoney(rData.moneyNum);

            }


        }
        Logic();
    }

    protected override void Logic()
    {
        // Cleared on every reply, whatever the reward type.
        RewardParts.isSendMessage = false;
        if (RewardParts.type == 2)
        {
            // Hands the collected parts to the robot description, then stores the created robot on
            // rewardData.
            robot.pList = pList;
            Player.Instance.rewardData.robot = Player.Instance.robotPlayer.creatRobot(robot);
        }
    }
}
