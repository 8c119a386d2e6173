/*
 * Decodes the CMD_LookOTHERPLAYER reply into an OtherPlayerData and a list of RobotLoadData, and
 * Logic hands both to Player.Instance. The stream is read strictly in order: the player header,
 * optional guild strings, a short robot count, then for each robot five parts followed by a
 * counted index/id map, and finally three trailing fields. Part fields are decoded into instance
 * fields that each pass overwrites. Unlike OtherPlayerResponse, this reply does no field-effect
 * lookup and reads no per-robot stat additions.
 */
using Net.Game;
using System.Collections.Generic;
using UnityEngine;

public class LookOtherPlayerResponse : GameResponse
{
    private OtherPlayerData otherPlayer;
    private long otherUid;

    private long gameId;
    private short id;
    private short type;
    private short level;
    private int exp;
    private int color;
    private int addQuality;
    private int bufferNum;
    private int[] bufferValues;
    private int index;
    private int bergId;
    private byte haveGuild;

    private List<RobotLoadData> list = new List<RobotLoadData>();//机器人的配件数据
    public LookOtherPlayerResponse():base()
    {
        
    }
    public override short CommandID()
    {
        return CmdID.CMD_LookOTHERPLAYER;
    }
    protected override void DecodeBody(IGameInput input)
    {
        // When TeacherData.screen is "otherPlayer", the body is left unread and only the two send
        // flags are cleared. Player.Instance is not updated in that case.
        if (TeacherData.screen.Equals("otherPlayer")) {
            Load.isSendMessage = false;
            RadarManage.isSendMessage = false;
            return;
        }
        otherPlayer = new OtherPlayerData();
        otherUid = input.GetLong();

        otherPlayer.uid = otherUid;
        otherPlayer.isPic = input.GetByte();
        otherPlayer.name = input.GetString();
        otherPlayer.level = input.GetShort();
        otherPlayer.fieldId = input.GetInt();
        otherPlayer.cup = input.GetInt();
        otherPlayer.titleAchieve = input.GetString();

        haveGuild = input.GetByte();
        // Only a byte of 1 leads to reading the guild name and icon strings; any other value skips
        // both reads.
        if (haveGuild == 1) {
            otherPlayer.otherGuildName = input.GetString();
            otherPlayer.otherGuildIcon = input.GetString();
        }

        // The count is read as a short and widened to int. Zero robots leaves list empty, but
        // Logic still loads it.
        int robotCount = input.GetShort();
        for (int j = 0; j < robotCount; j++)//几个机器人
        {
            List<PartsLoadData> pList = new List<PartsLoadData>();//每个机器人的配件
            RobotLoadData robot = new RobotLoadData();

            // Each robot carries exactly five parts with no count on the wire. These reads must
            // stay in step, or every later field is misread.
            for (int n = 0; n < 5; n++)//每个机器人有五个配件
            {
                gameId = input.GetLong();
                id = input.GetShort();
                type = input.GetShort();
                level = input.GetShort();
                exp = input.GetInt();
                color = input.GetInt();
                addQuality = input.GetInt();

                bufferNum = input.GetInt();
                // bufferValues is reset to null for each part, so a part with no buffers does not
                // reuse the previous part's array.
                bufferValues = null;
                if (bufferNum > 0)
                {
                    bufferValues = new int[bufferNum];
                    for (int i = 0; i < bufferNum; i++)
                    {
                        bufferValues[i] = input.GetInt();
                    }
                }

                PartsLoadData parts = new PartsLoadData(gameId, id, type, level, exp, color, bufferValues);
                // The PartsLoadData constructor call takes no addQuality argument, so the value is
                // assigned afterwards.
                parts.addQuality = addQuality;
                pList.Add(parts);
            }


            // The robot id is the loop position, so the first robot decoded is 0.
            robot.id = j;
            robot.playerId = otherUid;
            robot.wear = 1000000;
            robot.pList = pList;

            int berNum = input.GetInt();//每个人的贝尔数量
            for (int j1 = 0; j1 < berNum; j1++)
            {
                index = input.GetInt();
                bergId = input.GetInt();
                robot.bergMap.Add(index, bergId);
            }

            list.Add(robot);
        }
        // These trailing reads come after all the robots. playerDetails goes to the PlayerDetail
        // static rather than into otherPlayer.
        PlayerDetail.playerDetails =  input.GetString();
        otherPlayer.currentUseTitle = input.GetString();
        otherPlayer.cupType = input.GetInt();
        Logic();    
    }
    /// <summary>
    /// Clears PlayerDetail.isLoading before loading. The two send flags are cleared only after
    /// Player.Instance has taken the data.
    /// </summary>
    protected override void Logic()
    {
        PlayerDetail.isLoading = false;
        Player.Instance.loadOtherData(otherPlayer);
        Player.Instance.loadDataRobotOtherPlayer(list);
        Load.isSendMessage = false;
        RadarManage.isSendMessage = false;
    }
}
