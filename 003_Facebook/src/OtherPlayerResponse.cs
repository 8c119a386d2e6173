/*
 * Decodes the CMD_OTHERPLAYER reply into an OtherPlayerData plus a RobotLoadData list, and Logic
 * passes both to Player.Instance. It uses the same five-part robot layout as
 * LookOtherPlayerResponse, but adds several fields: a field effect chosen using the viewer's cup
 * count, win and loss cup numbers, a moneyRobot string, four stat additions per robot, and a
 * longer trailer. Here the guild flag comes after the robots rather than after the header. Every
 * read must match the wire order, because a skipped or extra read shifts all later values.
 */
using Net.Game;
using System.Collections.Generic;
using UnityEngine;

public class OtherPlayerResponse : GameResponse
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
    private List<RobotLoadData> list=new List<RobotLoadData>();

    public OtherPlayerResponse():base()
    {
        
    }
    public override short CommandID()
    {
        return CmdID.CMD_OTHERPLAYER;
    }
    protected override void DecodeBody(IGameInput input)
    {
        // When TeacherData.screen is "otherPlayer", the body is left unread and only the two send
        // flags are cleared.
        if (TeacherData.screen.Equals("otherPlayer")) {
            Load.isSendMessage = false;
            RadarManage.isSendMessage = false;
            return;
        }
        otherPlayer=new OtherPlayerData();
        otherUid = input.GetLong();

        otherPlayer.uid = otherUid;
        otherPlayer.isPic = input.GetByte();
        otherPlayer.name = input.GetString();
        otherPlayer.level = input.GetShort();
        otherPlayer.fieldId = input.GetInt();
        // If the local player's cupNum is below pvp_null_fieldEffect_cup, the field id is forced
        // to 0. For example, cupNum 100 against a threshold of 200 gives the key "pvpField_0".
        if (Player.Instance.cupNum < GameResources.fightDataBase.pvp_null_fieldEffect_cup) {
            otherPlayer.fieldId = 0;
        }
        // The key is "pvpField_" plus the field id. The indexer is used, so that key must already
        // be present in fieldEffectTypesDic.
        FieldEffectType effectType = Player.Instance.pointManage.fieldEffectTypesDic
            ["pvpField_" + otherPlayer.fieldId ];
        otherPlayer.bjName = effectType.bjName;
        otherPlayer.fightEffect = effectType.fieldEffect;

        otherPlayer.cup = input.GetInt();
        otherPlayer.titleAchieve = input.GetString();
        otherPlayer.winCupNum = input.GetInt();
        otherPlayer.lossCupNum = input.GetInt();
        otherPlayer.moneyRobot = input.GetString();

        Debug.Log("moneyrobot  :" + otherPlayer.moneyRobot);

        int robotCount=input.GetShort();
        for (int j = 0; j < robotCount; j++)//几个机器人
        {
            List<PartsLoadData> pList = new List<PartsLoadData>();//每个机器人的配件
            RobotLoadData robot = new RobotLoadData();

            // Each robot has exactly five parts and no count is sent, so the reads must stay in
            // step.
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
                // bufferValues is reset for each part so a part with no buffers does not reuse the
                // previous part's array.
                bufferValues = null;
                if (bufferNum > 0)
                {
                    bufferValues = new int[bufferNum];
                    for (int i = 0; i < bufferNum; i++)
                    {
                        bufferValues[i] = input.GetInt();
                    } 
                }

                PartsLoadData parts = new PartsLoadData(gameId, id, type, level, exp, color,bufferValues);
                parts.addQuality = addQuality;
                pList.Add(parts);
            }
            

            // The robot id is the loop position, starting at 0.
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

            // Four stat additions follow each robot's index/id map; the LookOtherPlayer layout
            // does not contain these ints.
            robot.atkAdd = input.GetInt();
            robot.defAdd = input.GetInt();
            robot.hpAdd = input.GetInt();
            robot.critAdd = input.GetInt();

            list.Add(robot);
        }
        otherPlayer.expNum = input.GetString();
        otherPlayer.bergNum = input.GetInt();
        otherPlayer.moodNum = input.GetInt();
        haveGuild = input.GetByte();
        // Guild name and icon are read only when the flag byte is 1.
        if (haveGuild == 1) {
            otherPlayer.otherGuildName = input.GetString();
            otherPlayer.otherGuildIcon = input.GetString();
        }

        // playerDetails is written straight to the PlayerDetail static, and projectTime goes to
        // Player.Instance before Logic runs.
        PlayerDetail.playerDetails = input.GetString();
        otherPlayer.currentUseTitle = input.GetString();
        otherPlayer.cupType = input.GetInt();
        Player.Instance.projectTime = input.GetInt();

        Logic();    
    }
    protected override void Logic()
    {
        
        // Unlike LookOtherPlayerResponse, this Logic leaves PlayerDetail.isLoading untouched.
        Player.Instance.loadOtherData(otherPlayer);
        Player.Instance.loadDataRobotOtherPlayer(list);
        Load.isSendMessage = false;

        RadarManage.isSendMessage = false;
    }
}
