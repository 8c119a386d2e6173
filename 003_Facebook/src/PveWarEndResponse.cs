using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

	
	/// <summary>
	/// Applies a PVE battle result. DecodeBody reads rewards only when the success byte is 1,
	/// collecting dropped objects into the pveWarEndCont list and egg rewards into pvpWarEnd. Logic
	/// then credits the player, counts the eggs and marks the point passed. The end panel opens in
	/// every case, so on failure it shows with nothing credited.
	/// </summary>
	public class PveWarEndResponse : GameResponse
	{
		private int money;      
		private int exp;
		private int expPart;
		private int missionId;
		private int rmb;
		private int objectNum;
		private List<PartsLoadData> pList;
		private int[] bufferValues;
		private PvpWarEnd pvpWarEnd;
		
		private long gameId;
		private short id;
		private short type;
		private short level;
		private int num;
		private PartsDadaManage manage;
		
		private byte isSuccess;
		
		public PveWarEndResponse ()
		{
		}
		
		public override short CommandID ()
		{
			return CmdID.CMD_PVEWAREND;
	
		}
		
		protected override void DecodeBody(IGameInput input)
		{
            // Dropped objects are appended to the list returned by getClearPartsDataList; Logic
            // later indexes it from 0 up to objectNum.
            pList = Player.Instance.pveWarEndCont.getClearPartsDataList();
			isSuccess = input.GetByte();
			
			if (isSuccess == 1)
			{
				pvpWarEnd = Player.Instance.pvpWarEnd;
				manage = Player.Instance.partsDadaManage;
		
				// The body order is money, rmb, exp, expPart, missionId, which differs from the
				// field order above.
				money = input.GetInt();
                rmb = input.GetInt();
                exp = input.GetInt();
                expPart = input.GetInt();
				missionId = input.GetInt();
				
				objectNum = input.GetInt();
				
				for (int i=0; i<objectNum; i++)
				{
					PartsLoadData item = new PartsLoadData();
					item.type = (short)input.GetInt();
					item.gameId = input.GetLong();
					
					// Type 6 carries only a gameId, which Logic uses as a colorList index; other
					// types add id and level, and type 4 also adds weapon buffer values.
					if(item.type != 6)
					{
						item.id = (short)input.GetInt();
						item.level = input.GetShort();
						
						if(item.type == 4)
						{
							int bNum = input.GetInt();
							
							// A count of 0 leaves weaponBufferValues unset on the item.
							if(bNum > 0){
								bufferValues = null;
								bufferValues = new int[bNum];
								for (int k=0; k<bNum; k++)
								{
									bufferValues[k] = input.GetInt();
								}
								item.weaponBufferValues = bufferValues;
							}
						}
					}
					
					pList.Add(item);
				}
				
				pvpWarEnd.eggNum = input.GetByte();
				pvpWarEnd.clearListDate();
					
				for(int i=0; i<pvpWarEnd.eggNum; i++)
				{
					pvpWarEnd.eggMoneyType.Add(input.GetInt());
					pvpWarEnd.eggMoneyNum.Add(input.GetInt());
					
					RewardData rd = new RewardData();
					int typeIndex = input.GetInt();
					rd.type = typeIndex;
					
					// Types 0 and 1 (and any lower value) carry a full part record; the part is
					// built through PartsDadaManage and stored in partsMap under egg index i,
					// which rd.partsIndex repeats.
					if(typeIndex <= 1)
					{
						gameId = input.GetLong();
						id = input.GetShort();
						type = input.GetShort();
						level = input.GetShort();
						// A local array, so each egg part gets its own buffer array, which stays
						// null when num is 0.
						int[] bufferValues = null;
						num = input.GetInt();
						if(num > 0){
							bufferValues = new int[num];
							for(int k=0; k<num; k++){
								bufferValues[k] = input.GetInt();
							}
						}
						
						
						Parts item = manage.addPartsGame1((short)type,id,level,0, bufferValues);
						item.gameId = gameId;
						pvpWarEnd.partsMap.Add(i, item);
						
						rd.partsIndex = i;
						rd.expId = id;
						pvpWarEnd.totalList.Add(rd);
					}
					
					else if(typeIndex == 2)
					{
						rd.moodName = input.GetString();
						rd.moodNum = input.GetInt();
						
						pvpWarEnd.totalList.Add(rd);
					}
					
					else if(typeIndex == 3)
					{
						rd.bergId = input.GetInt();
						rd.bergNum = input.GetInt();
						
						pvpWarEnd.totalList.Add(rd);
					}
					
					else if(typeIndex == 4)
					{
						rd.moneyNum = input.GetInt();
						pvpWarEnd.totalList.Add(rd);
					}
					
					else if(typeIndex == 5)
					{
						// Type 5 reads an id and a count; a type above 5 reads no fields and adds
						// no entry to totalList.
						rd.samepId = input.GetInt();
						rd.samePNum = input.GetInt();
						pvpWarEnd.totalList.Add(rd);
					}
				}
				
				Logic();
			}
				
			FightSceneManager.instance.ui.endUI.Init(WarEndUI.PanelType.PVE);
		}
		
		protected override void Logic()
		{
			// exp is credited as home exp and expPart through addExp, matching how both are stored
			// on pveWarEndCont below.
			Player.Instance.addMoney(money);
            Player.Instance.addExp(expPart);
            Player.Instance.addRmb(rmb, "POINT_GIVE");
            Player.Instance.addHomeExp(exp);
            Player.Instance.jobManage.addEggNum(pvpWarEnd.eggNum);
			for (int i=0; i<objectNum; i++)
			{
				if(pList[i].type != 6)
				{
                    Player.Instance.partsPlayer.addParts(pList[i].gameId, pList[i].type, pList[i].id, pList[i].level, pList[i].weaponBufferValues);
				}
				else 
				{
					List<ColorRobot> list = Player.Instance.colorList;
					// gameId is bounds-checked, so a type-6 object whose gameId is past the end of
					// colorList is skipped without error.
					if(pList[i].gameId < list.Count) {
						list[(int)pList[i].gameId].addNum(1);
					}
					
				}
			}

			Mission item = Player.Instance.pointManage.getMissionMap()[missionId];
			
			PveWarEndCont pveWarEndCont = Player.Instance.pveWarEndCont;
			// Copied so that pveWarEndCont holds this battle's totals after Logic returns.
			pveWarEndCont.money = money;
			pveWarEndCont.exp = exp;
            pveWarEndCont.expPart = expPart;
            pveWarEndCont.rmb = rmb;

            PointManage manage = Player.Instance.pointManage;
            manage.addPointPassLevel(Player.Instance.pvePointId);

            Player.Instance.achieveGame.achieveNum.addPveAchieveNum(isSuccess);
            PointData pointData = Player.Instance.pointManage.getPointData(Player.Instance.pvePointId);
            // numDay is incremented only for points with isBoss 1.
            if (pointData.isBoss == 1)
                pointData.numDay++;
                
		}
		
		private void DebugString()
		{
			Debug.Log("success:" + isSuccess);
			
			string expString = money + "|" + exp + "|" + objectNum;
			Debug.Log(expString);
			
		}
	}
