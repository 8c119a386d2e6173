/*
 * Decodes the reply for one selected union war point and opens the matching panel on
 * UnionWarMap.map. When the leading boolean is true, the point is marked as fighting and nothing
 * further is read. Otherwise the branch depends on the map's own pointId, not on the stream. Point
 * 0 yields a boss robot, stored on GameUnionWarManager together with its current hp. Any other
 * point yields a rank and a list of player robots loaded into Player. Logic is empty and is never
 * called.
 */
using System.Collections.Generic;

public class UnionWarPointDataResponse : GameResponse
{
    public UnionWarPointDataResponse()
    {

    }

    public override short CommandID()
    {
        return CmdID.CMD_UNION_WAR_POINTDATA;
    }

    protected override void DecodeBody(IGameInput input)
    {
        bool fight = input.GetBoolean();
        UnionWarMap map = UnionWarMap.map;
        if (fight)
        {
            map.SelectedPointFighting();
            return;
        }

        //Boss
        if (UnionWarMap.map.pointId == 0)
        {
            // The boss section holds five (part id, color) int pairs, then six stat ints, two
            // strings, seven tuning ints, two booleans and finally the boss's current hp.
            Robot robot = new Robot();
            for (int i = 0; i < 5; i++)
            {
                int id = input.GetInt();
                int colors = input.GetInt();

                Parts parts = new Parts();
                parts.colorType = colors;
                // The loop index doubles as the part type: it selects the table in GetPartData and
                // the slot in addParts, so the stream must list part types 0 through 4 in order.
                parts.name = Player.Instance.partsDadaManage.GetPartData(i, id).name;
                parts.initNameList();
                robot.addParts((Constant.PartsTYPE)i, parts);
            }

            int powerDisplay = input.GetInt();
            int fixHp = input.GetInt();
            int fixAtk = input.GetInt();
            int fixSp = input.GetInt();
            int fixJp = input.GetInt();
            int fixSpeedAdd = input.GetInt();


            robot.initBaseData(fixHp, fixAtk, fixSp, fixJp, fixSpeedAdd);//初始化血之类的信息
            robot.Fraction = powerDisplay;
            robot.initWeaponType();
            robot.bossData = new BossData();
            robot.bossData.aiStr = input.GetString();
            robot.bossData.actionStr = input.GetString();
            robot.bossData.timeCrazyTime = input.GetInt();
            // Scale, hp and speed values arrive as hundredths, so 150 becomes 1.5f and 25 becomes
            // 0.25f; the two crazy times stay as raw ints.
            robot.bossData.timeCrazyScale = input.GetInt() / 100f;
            robot.bossData.hpCrazyHp = input.GetInt() / 100f;
            robot.bossData.hpCrazyTime = input.GetInt();
            robot.bossData.hpCrazyScale = input.GetInt() / 100f;
            robot.bossData.hpCrazySpeed = input.GetInt() / 100f;
            robot.bossData.animSpeed = input.GetInt() / 100f;
            robot.bossData.isEndure = input.GetBoolean();
            robot.bossData.isStartCrazy = input.GetBoolean();
            // moveSpeed is not part of the stream; it is always set to 1.
            robot.bossData.moveSpeed = 1;
            GameUnionWarManager.instance.bossRobot = robot;
            GameUnionWarManager.instance.bossCurrentHp = input.GetInt();
            UnionWarMap.map.OpenBossPanel();

        }
        else//Robot
        {
            // The player section holds an int rank, a short robot count, then for each robot five
            // part records, a counted list of buff id/value pairs and four int bonuses.
            GameUnionWarManager.instance.currentPlayerRank = input.GetInt();
            List<RobotLoadData> list = new List<RobotLoadData>();
            short size = input.GetShort();

            for (int i = 0; i < size; i++)
            {
                List<PartsLoadData> plist = new List<PartsLoadData>();
                RobotLoadData robot = new RobotLoadData();

                // Each part record is gameId (long); id, type and level (shorts); exp, color and
                // addQuality (ints); and a counted int list, where a count of 0 or less leaves
                // values null.
                for (int j = 0; j < 5; j++)
                {
                    long gameId = input.GetLong();
                    short id = input.GetShort();
                    short type = input.GetShort();
                    short level = input.GetShort();
                    int exp = input.GetInt();
                    int colortype = input.GetInt();
                    int addQuality = input.GetInt();
                    int[] values = null;

                    int num = input.GetInt();

                    if (num > 0)
                    {
                        values = null;
                        values = new int[num];

                        for (int k = 0; k < num; k++)
                        {
                            values[k] = input.GetInt();
                        }
                    }

                    PartsLoadData p = new PartsLoadData(gameId, id, type, level, exp, colortype, values);
                    p.addQuality = addQuality;
                    plist.Add(p);
                }

                // id is the robot's position in this reply; playerId and wear are fixed at 1 and
                // 1000000 rather than read from the stream.
                robot.id = (int)i;
                robot.playerId = 1;
                robot.wear = 1000000;
                robot.pList = plist;


                int size2 = input.GetInt();
                for (int j = 0; j < size2; j++)
                {
                    int buffId = input.GetInt();
                    int buffValue = input.GetInt();
                    robot.bergMap.Add(buffId, buffValue);
                }

                robot.atkAdd = input.GetInt();
                robot.defAdd = input.GetInt();
                robot.hpAdd = input.GetInt();
                robot.critAdd = input.GetInt();

                list.Add(robot);
                Player.Instance.loadDataRobotOtherPlayer(list);
            }
            // The panel opens only after every robot record has been read.
            UnionWarMap.map.OpenPlayerPanel();
        }
    }

    protected override void Logic()
    {
    }
}
