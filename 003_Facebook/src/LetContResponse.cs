/*
 * Decodes the CMD_GETLETCONT reply into RobotLoadData entries, each with five parts, a gem map and
 * a union name, then passes the list to Player.Instance.loadDataRobotOtherPlayer, increments
 * Load.count and clears Load.isSendMessage.
 */
using System.Collections.Generic;
using UnityEngine;

public class LetContResponse : GameResponse
{
    private int num;
	private long gameId;
    private short id;
    private short type;
    private short level;
    private int exp;
    private int color;
	private int addQuality;
    private int[] bufferValues;
	private int index;
	private int bergId;
    private List<RobotLoadData> list = new List<RobotLoadData>();
	public LetContResponse()
	{
		
	}
	
	public override short CommandID()
	{
        return CmdID.CMD_GETLETCONT;	
	}
	
	protected override void DecodeBody(IGameInput input)
	{
        num = input.GetInt() ;
        for(int i = 0; i < num; i ++)
        {
            RobotLoadData rent = new RobotLoadData();
            rent.playerId = input.GetLong();
            rent.id = input.GetInt();
			rent.hireGetMoney = input.GetInt();
			rent.hirePlayerName = input.GetString();
			rent.hirePlayerLevel = input.GetInt();

			//部件部分
			List<PartsLoadData> pList = new List<PartsLoadData>();
			// Each entry has exactly five parts, and unlike NewPartsResponse and NewRobotResponse,
			// each part carries an extra addQuality int after color.
			for(int j = 0; j < 5 ; j++)
			{
				gameId = input.GetLong(); 
                id = input.GetShort(); 
                type = input.GetShort(); 
                level = input.GetShort(); 
                exp = input.GetInt(); 
                color = input.GetInt();	//颜色
				addQuality = input.GetInt();
			//属性
				int bufflen = input.GetInt();
				// bufferValues stays null when bufflen is 0 or negative; otherwise a new array is
				// made, so parts never share one.
				bufferValues = null;
				if(bufflen > 0){
					bufferValues = null;
					bufferValues = new int[bufflen];
					for(int bu = 0; bu < bufflen; bu++)
					{
						bufferValues[bu] = input.GetInt();
					}
				}
				PartsLoadData pl = new PartsLoadData(gameId,id,type,level,exp,color,bufferValues);
				pl.addQuality = addQuality;
				pList.Add(pl);
			}
			rent.pList = pList;
			// gemLen pairs of index and bergId fill the entry's bergMap.
			int gemLen = input.GetInt();
			for(int k = 0; k < gemLen; k++ )
			{
				index = input.GetInt();
				bergId = input.GetInt();
				rent.bergMap.Add(index,bergId);
			}
			//工会名
			rent.hireUnionName = input.GetString();
			//战力
			rent.wear = 1000000;
			// Every entry gets the fixed wear of 1000000 before it is added; the stream has no
			// wear field.
			list.Add(rent);
        }

        Logic();
    }
	
	protected override void Logic()
	{		
		Player.Instance.loadDataRobotOtherPlayer(list);
		
		Load.count ++;
		Load.isSendMessage = false;
    }
	   
}
