/*
 * Requests a treasure-land mission of the given type. If the reply says the mission is open, the
 * code registers an activity, stores the island's counters in TreasureLandManager, and builds a
 * boss Robot from model ids and part names. That robot replaces the boss list in pointManage. The
 * static MissionMessage.currentTreasureRequestType, not the type sent, decides which counters and
 * which boss slot are written, so it must match the request while the reply is decoded. Logic
 * clears the scene-load flag and advances Load.count only when a load message was pending.
 */
using UnityEngine;

public class TreasureRequest : GameRequest
{
    public byte type;

    public TreasureRequest()
        : base()
    {
    }

    public override short CommandID()
    {
        return CmdID.CMD_TREASURE_LAND_MISSION;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        output.PutByte(type);
    }
}


public class TreasureResponse : GameResponse
{
    public TreasureResponse()
        : base()
    {
    }

    public override short CommandID()
    {
        return CmdID.CMD_TREASURE_LAND_MISSION;
    }

    protected override void DecodeBody(IGameInput input)
    {
        bool isOpen = input.GetBoolean();
        // A closed mission ends decoding after the flag; nothing else is read or stored.
        if (!isOpen)
        {
            Logic();
            return;
        }
        GameActivityData activityData = new GameActivityData();
        // Types other than 0 and 1 set no activity ID and read no counter block.
        if (MissionMessage.currentTreasureRequestType == 0)
        {
            activityData.ID = GameActivityManage.Activity.MoneyIslandCoin;
        }
        else if (MissionMessage.currentTreasureRequestType == 1)
        {
            activityData.ID = GameActivityManage.Activity.MoneyIslandExp;
        }
        activityData.needLevel = input.GetInt();
        Player.Instance.gameActivityManage.gameActivityList.Add(activityData);

        string robotName = null;
        // Both branches read eight values in the same order. bossMoney and bossExpNum are shared
        // between islands; the other values go to per-island fields.
        if (MissionMessage.currentTreasureRequestType == 0)
        {
            TreasureLandManager.totalTimesMoney = input.GetInt();
            TreasureLandManager.passTimesMoney = input.GetInt();
            TreasureLandManager.resetRmbMoney = input.GetInt();
            TreasureLandManager.bossMoney = input.GetInt();
            TreasureLandManager.bossExpNum = input.GetInt();
            TreasureLandManager.roundTimeMoney = input.GetInt();
            robotName = input.GetString();
            TreasureLandManager.backgroundNameMoney = input.GetString();
        }
        else if (MissionMessage.currentTreasureRequestType == 1)
        {
            TreasureLandManager.totalTimesExp = input.GetInt();
            TreasureLandManager.passTimesExp = input.GetInt();
            TreasureLandManager.resetRmbExp = input.GetInt();
            TreasureLandManager.bossMoney = input.GetInt();
            TreasureLandManager.bossExpNum = input.GetInt();
            TreasureLandManager.roundTimeExp = input.GetInt();
            robotName = input.GetString();
            TreasureLandManager.backgroundNameExp = input.GetString();
        }

        int cId = input.GetInt();
        int colorType = input.GetInt();
        int weaponId = input.GetInt();
        int modleHead = input.GetInt();          //修改的挂点
        int modleArm = input.GetInt();
        int modelLeg = input.GetInt();
        int modelBody = input.GetInt();
        int modelWeapon = input.GetInt();
        int modelReserve = input.GetInt();
        string aiStr = input.GetString();
        string actionStr = input.GetString();
        int animSpeed = input.GetInt();
        int moveSpeed = input.GetInt();

        Robot robot = new Robot();
        robot.playerId = -1;
        // bossName holds the weapon id as text.
        robot.bossName = weaponId.ToString();
        robot.initBaseData(modleHead, modleArm, modelLeg, modelBody, modelWeapon);
        // The loop index doubles as the part slot (0 head, 1 arm, 2 leg, 3 body, 4 weapon) and is
        // cast directly to Constant.PartsTYPE.
        for (int i = 0; i < 5; i++)
        {

            Parts p = new Parts();
            p.colorType = colorType;
            switch(i)
            {
                case 0:
                    // cId indexes GameTool.qualitys directly. With robotName r and quality q, the
                    // name is r_head_q.
                    p.name = robotName + "_head_" + GameTool.qualitys[cId];
                    break;
                case 1:
                    p.name = robotName + "_arm_" + GameTool.qualitys[cId];
                    break;
                case 2:
                    p.name = robotName + "_leg_" + GameTool.qualitys[cId];
                    break;
                case 3:
                    p.name = robotName + "_body_" + GameTool.qualitys[cId];
                    break;
                case 4:
                    // modelReserve is 1-based, so 1 picks GameTool.weapons[0]. A value of 0 would
                    // be out of range.
                    p.name = GameTool.weapons[modelReserve - 1] + "_weapon@" + robotName + "_" + GameTool.qualitys[cId];
                    break;
            }
            p.initNameList();
            robot.addParts((Constant.PartsTYPE)i,p);
        }

        robot.initWeaponType();

        robot.bossData = new BossData();
        robot.bossData.isEndure = true;
        robot.bossData.aiStr = aiStr;
        robot.bossData.actionStr = actionStr;
        // Speeds arrive multiplied by 100, so 150 becomes 1.5f.
        robot.bossData.animSpeed = animSpeed / 100.0f;
        robot.bossData.moveSpeed = moveSpeed / 100.0f;
        robot.bossData.hpCrazyHp = 10.0f;
        robot.bossData.timeCrazyTime = 0;

        if (MissionMessage.currentTreasureRequestType == 0)
        {
            TreasureLandManager.bossRobotMoney = robot;
        }
        else
        {
            TreasureLandManager.bossRobotExp = robot;
        }

        // Cleared first so this boss is the only one in the list.
        Player.Instance.pointManage.ClearBossRobotList();
        Player.Instance.pointManage.AddBossRobot(robot);

        Logic();
    }

    protected override void Logic()
    {
        LogoLogic.startLoadScenes = false;
        // Unlike FreeRewardResponse, Load.count changes only when isSendMessage was set.
        if (Load.isSendMessage)
        {
            Load.count++;
            Load.isSendMessage = false;
        }
    }
}
