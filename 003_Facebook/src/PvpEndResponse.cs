using System;
using System.Text;
using UnityEngine;


	/// <summary>
	/// Applies a PVP result. DecodeBody snapshots money, exp and cups, overwrites them with the
	/// server totals and derives the per-battle gains into pvpWarEnd; on success it also reads mood
	/// and berg rewards. It then adds home exp and achievements, writes a battle log entry through
	/// addAtkRecord and opens the end panel. This order matters because addAtkRecord reads the
	/// gains and the last mood and berg values set here.
	/// </summary>
	public class PvpEndResponse : GameResponse
	{
		private byte isSuccess;
		private int num;
		
		private PvpWarEnd pvpWarEnd;
		
		private PartsDadaManage manage;
		private long gameId;
		private short id;
		private short type;
		private short level;
		
		private int bnum;
		private int bergNum;
		private int moodNum;

		/// <summary>
		/// "-1" and -1 mean no mood or berg was read; in that case addAtkRecord leaves those record
		/// fields unset.
		/// </summary>
		private string name = "-1";
		private int bid = -1;

		public PvpEndResponse ()
		{
		}
		
		public override short CommandID ()
		{
			return CmdID.CMD_PVPWAREND;
	
		}
		
		protected override void DecodeBody(IGameInput input)
		{
			pvpWarEnd = Player.Instance.pvpWarEnd;
			manage = Player.Instance.partsDadaManage;
            pvpWarEnd.bergCont.Clear();
            pvpWarEnd.moodCont.Clear();
            pvpWarEnd.expCont.Clear();
			
			// The old values are taken before the server totals overwrite them, so the gains below
			// can be computed.
			long fMoney = Player.Instance.money;
			int fExp = Player.Instance.exp;
			int fCup = Player.Instance.cupNum;

			isSuccess = input.GetByte();
            int homeExpNum = input.GetInt();
            pvpWarEnd.homeExpNum = homeExpNum;
            Player.Instance.money = input.GetLong();
            pvpWarEnd.moneyMoreNum = input.GetInt();
            Player.Instance.cupNum = input.GetInt();
			pvpWarEnd.defNum = input.GetInt();
            Player.Instance.exp = input.GetInt();     
			pvpWarEnd.expMoreNum = input.GetInt();
            // Stored with 10000 added and subtracted again below, so 250 read gives addXI 10250
            // and rewardCupGetMore 250.
            Player.Instance.addXI = input.GetInt() + 10000;
            Player.Instance.cupType = input.GetInt();
            int size = input.GetInt();
            for (int i = 0; i < size; i++)
            {
                // Indices arrive 1-based and values in hundredths, so the pair (1, 150) sets
                // addCupList[0] to 1.5.
                int index = input.GetInt() - 1;
                float value = (float)input.GetInt() / 100;
                Player.Instance.addCupList[index] = value;
            }
            pvpWarEnd.rewardCupGetMore = Player.Instance.addXI - 10000;
            // The base gain excludes the bonus part; for example, money going from 1000 to 1500
            // with moneyMoreNum 100 gives moneyNum 400.
            pvpWarEnd.moneyNum = (int)(Player.Instance.money - fMoney - pvpWarEnd.moneyMoreNum);
            pvpWarEnd.cupNum = Player.Instance.cupNum - fCup;
            pvpWarEnd.expNum = Player.Instance.exp - fExp - pvpWarEnd.expMoreNum;
			if(isSuccess == 1)
			{
				moodNum = input.GetInt();
				for(int i=0; i<moodNum; i++)
				{
					name = input.GetString();
					bnum = input.GetInt();
					
					Player.Instance.moodGame.addMood(name,bnum);

					pvpWarEnd.moodCont.Add(name, bnum);
				}
				
				bergNum = input.GetInt();
				for(int i=0; i<bergNum; i++)
				{
					bid = input.GetInt();
					bnum = input.GetInt();
                    // A zero or negative count is still recorded in bergCont but is not added to
                    // bergGame.
                    if (bnum > 0)
                    {
                        Player.Instance.bergGame.addBerg(bid, bnum);
                    }
                    pvpWarEnd.bergCont.Add(bid, bnum);
				}
				Logic();
			}
			else 
			{
				failLogic();
			}
            // Home exp, achievements and the log entry apply on both success and failure.
            if (homeExpNum > 0)
            {
                Player.Instance.addHomeExp(homeExpNum);
            }
            Player.Instance.achieveGame.achieveNum.addPvpAchieveNum(isSuccess);
            if (isSuccess == (byte)1)
            {
                Player.Instance.taskManage.currentAddLogic(13, 0);
            }
            addAtkRecord(isSuccess);
            FightSceneManager.instance.ui.endUI.Init(WarEndUI.PanelType.PVP, isSuccess == 1);
            return;
		}

        //添加战斗记录
        public void addAtkRecord(byte isSuceess)
        {
            LogRecord item = new LogRecord();
            item.type = (byte)1;
            item.playerId = Player.Instance.otherData.uid;
            item.roleName = Player.Instance.otherData.name;
            item.level = Player.Instance.otherData.level;
            // The cast happens before the division, so this is whole minutes of Time.time: 125.9
            // gives 2.
            item.warTime = (int)Time.time / 60;
            item.addMoney = pvpWarEnd.moneyNum + pvpWarEnd.moneyMoreNum;
            item.cup = Player.Instance.otherData.cup;
            item.addCup = pvpWarEnd.cupNum;
            if (isSuceess == (byte)0)
            {
                item.isSuccess = false;
            }
            else
            {
                item.isSuccess = true;
            }
            // Three minus the enemy's remaining robots, so 1 left gives 2.
            item.winNum = 3 - pvpWarEnd.enemyRobotResidue;
            item.expNum = Player.Instance.pvpWarEnd.expNum + pvpWarEnd.expMoreNum;
            if (bid != -1 && Player.Instance.bergGame.dataMap.ContainsKey(bid))
            {
                item.bergData = Player.Instance.bergGame.dataMap[bid];
            }
            item.bergNum = bergNum;
            item.moodNum = moodNum;

            if (!name.Equals("-1")){
                item.moodName = name;
            }
            // Inserted at the front, so atkList runs newest first.
            Player.Instance.logManage.atkList.Insert(0, item);
        }
	
		private void failLogic()
		{
			
		}
		
		protected override void Logic()
		{
			// Only moves isPvpSuccess from 0 to 1; any other value is left alone.
			if(Player.Instance.isPvpSuccess == 0)
			{
				Player.Instance.isPvpSuccess = 1;
			}
			
			if(!TeacherData.isPvpTeachOk())
			{
			}

            
			
		}
		
		private void DebugString()
		{
			string expString = isSuccess + "|" + pvpWarEnd.moneyNum + "|" + pvpWarEnd.cupNum + "|" + pvpWarEnd.eggNum;
			string gridString = string.Empty;
			string winGridString = string.Empty;
			string gainString = string.Empty;
			
			Debug.Log(expString);
			Debug.Log(gridString);
			Debug.Log(winGridString);
			Debug.Log(gainString);
		}	
	}
