/*
 * Decodes the CMD_NEWROBOT reply: when the result byte is 1, it builds a RobotLoadData for
 * Player.Instance.uid with five parts and a gem map, registers each part with
 * IllustrationsManager, and passes the robot to loadNewRobot; Logic runs either way.
 */
using System.Collections.Generic;
using UnityEngine;

public class NewRobotResponse : GameResponse
{
	//部件部分
	private long gameId;
    private short id;
    private short type;
    private short level;
    private int exp;
    private int color;
    private int[] bufferValues;
	private RobotLoadData robot;
	private int index;
	private int bergId;
	
	public NewRobotResponse()
	{
		
	}
	
	public override short CommandID()
	{
	 return CmdID.CMD_NEWROBOT;	
	}
	
	protected override void DecodeBody(IGameInput input)
	{	
		byte rs = input.GetByte();
		if(rs == 1)
		{
				
			robot = new RobotLoadData();
			robot.playerId = Player .Instance.uid;
			robot.id = input.GetInt();
				//部件部分
				List<PartsLoadData> list = new List<PartsLoadData>();
				// Exactly five parts are read, with no addQuality field, unlike LetContResponse.
				for(int j = 0; j < 5 ; j++)
				{
					gameId = input.GetLong(); 
	                id = input.GetShort(); 
	                type = input.GetShort(); 
	                level = input.GetShort(); 
	                exp = input.GetInt(); 
	                color = input.GetInt();	//颜色
				//属性
					int bufflen = input.GetInt();
					// bufferValues is null when bufflen is 0 or less; otherwise each part gets a
					// new array.
					bufferValues = null;
					if(bufflen > 0){
						bufferValues = null;
						bufferValues = new int[bufflen];
						for(int bu = 0; bu < bufflen; bu++)
						{
							bufferValues[bu] = input.GetInt();
						}
					}
					list.Add(new PartsLoadData(gameId,id,type,level,exp,color,bufferValues));
					
					//插入零件图鉴
					IllustrationsManager.instance.AddPart(id,type);
				}
				// gemLen pairs of index and bergId follow the parts.
				int gemLen = input.GetInt();
				for(int i = 0; i < gemLen; i++ ){
					index = input.GetInt();
					bergId = input.GetInt();
					robot.bergMap.Add(index,bergId);
				}
					
				
				robot.pList = list;
				//加入到机器人里面
				Player.Instance.loadNewRobot(robot);
		}
		
		Logic();
	}
	
	protected override void Logic()
	{		
		Load.count ++;
		Load.isSendMessage = false;
	}
}
