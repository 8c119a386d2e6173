/*
 * Decodes the CMD_NEWPARTS reply: when the result byte is 1, parts are read, ordered by gameId and
 * added to Player.Instance.partsPlayer; Logic runs whatever the result.
 */
using System.Collections.Generic;
using UnityEngine;

public class NewPartsResponse : GameResponse
{
	private long gameId;
    private short id;
    private short type;
    private short level;
    private int exp;
    private int color;
    private int[] bufferValues;
	private List<PartsLoadData> list = new List<PartsLoadData>();
	private bool isAdd;
	
	public NewPartsResponse()
	{
		
	}
	
	public override short CommandID()
	{
	 return CmdID.CMD_NEWPARTS;	
	}
	
	protected override void DecodeBody(IGameInput input)
	{	
		byte rs = input.GetByte();
		if(rs == 1)
		{
			//零件
			int pnum = input.GetShort();
			// The part count is a short, and each part's int list is length-prefixed.
			for(int j = 0; j < pnum ; j++)
			{
                gameId = input.GetLong(); 
                id = input.GetShort(); 
                type = input.GetShort(); 
                level = input.GetShort(); 
                exp = input.GetInt(); 
                color = input.GetInt();	//颜色

			//属性
				int bufflen = input.GetInt();
				// bufferValues is null for a length of 0 or less; otherwise each part gets a new
				// array of its own.
				bufferValues = null;
				if(bufflen > 0){
					bufferValues = null;
					bufferValues = new int[bufflen];
					for(int bu = 0; bu < bufflen; bu++)
					{
						bufferValues[bu] = input.GetInt();
					}
				}
				addList(new PartsLoadData(gameId,id,type,level,exp,color,bufferValues));
			
			}
			PartsPlayer pl = Player.Instance.partsPlayer;
			for(int i = 0; i < list.Count; i++){
				//部位 
				pl.addParts(list[i].gameId,list[i].type,list[i].id, list[i].level, list[i].weaponBufferValues);
			}
		}
		Logic();
	}

	/// <summary>
	/// Keeps list in ascending gameId order: parts arriving as 7, 3, 5 end up as 3, 5, 7, and an
	/// equal gameId goes after the existing one.
	/// </summary>
	private void addList(PartsLoadData parts){
		isAdd = false;
		for(int i = 0; i < list.Count; i++){
			if(parts.gameId < list[i].gameId){
				isAdd = true;
				list.Insert(i, parts);
				break;
			}
		}
		if(!isAdd){
			list.Add(parts);
		}
	}
	
	/// <summary>
	/// Increments Load.count and clears Load.isSendMessage even when the result byte was not 1.
	/// </summary>
	protected override void Logic()
	{		
		Load.count ++;
		Load.isSendMessage = false;
	}
}
