using System.Text;
using UnityEngine;


	/// <summary>
	/// Rebuilds the league view from the CMD_GETLEAVE reply: clears ranks, reads the state, then
	/// reads either a ranked list (state 1) or a start time and position.
	/// </summary>
	public class LeagueResponse : GameResponse
	{
		private int num;
		
		public LeagueResponse ()
		{
		}
		
		public override short CommandID ()
		{
			return CmdID.CMD_GETLEAVE;

		}
		
		protected override void DecodeBody(IGameInput input)
		{
			// Cleared first, so rank list 0 holds only this reply's entries, even when the state
			// is 0 and nothing more is read.
			Player.Instance.gameRank.clearRank();
			
			Player.Instance.gameLeague.state = input.GetInt();

			if (Player.Instance.gameLeague.state != (int)0)
            {
                Player.Instance.gameLeague.leagueLevel = input.GetInt();
                Player.Instance.gameLeague.isNextOpen = input.GetByte();
				if(Player.Instance.gameLeague.state == 1)
				{
					// The value read is offset by the whole seconds of Time.time; for example, 120
					// read at Time.time 30.7 gives endTime 150.
					Player.Instance.gameLeague.endTime = input.GetInt() + (int)Time.time;
					num = input.GetInt();
					
					for(int i=0; i<num ; i++)
					{
						RankData rankData = new RankData();
						rankData.name = input.GetString();
						rankData.playerUID = input.GetLong();
						
						if(rankData.playerUID == Player.Instance.uid)
						{
							// The position is 1-based, so the entry at i = 0 gives myNum 1.
							Player.Instance.gameLeague.myNum = i+1;
							ShowDhRank.tempNum = Player.Instance.gameLeague.myNum;
							
						}
						rankData.record = input.GetInt();
						rankData.homelevel = input.GetInt();
						rankData.selfUnionName = input.GetString();
						rankData.selfUnionIcon = input.GetString();
						
						Player.Instance.gameRank.getRank(0).Add(rankData);
					}
                    
				}
				else
				{
					Player.Instance.gameLeague.startTime = input.GetInt() + (int)Time.time;;
					
					Player.Instance.gameLeague.myNum = input.GetInt();
				}
			}
            // Set on every reply, including state 0.
            Player.Instance.gameRank.isListNoPerson = true;
        }
		
		protected override void Logic()
		{
			
		}
	}
