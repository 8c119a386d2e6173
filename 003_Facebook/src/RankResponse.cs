using System.Text;


	/// <summary>
	/// Appends ranking entries from the CMD_GETRANK reply to the list for the returned type: player
	/// rows for type 0 and union rows for type 1.
	/// </summary>
	public class RankResponse : GameResponse
	{
		private int num;
		
		public RankResponse ()
		{
		}
		
		public override short CommandID ()
		{
			return CmdID.CMD_GETRANK;

		}
		
		protected override void DecodeBody(IGameInput input)
		{
			int type = input.GetInt();
			
			num = input.GetInt();

			// Any other type reads no entries, even when num is non-zero.
			if(type == 0)
			{
				for(int i=0; i<num; i++)
				{
					RankData rankData = new RankData();
					rankData.name = input.GetString();
					rankData.playerUID = input.GetLong();
					rankData.record = input.GetInt();
					rankData.homelevel = input.GetInt();
					rankData.selfUnionName = input.GetString();
					rankData.selfUnionIcon = input.GetString();
					
					// Entries are appended, not replaced; nothing in this method clears the list
					// first.
					Player.Instance.gameRank.getRank(type).Add(rankData);
				}
			}
			else if(type == 1)
			{
				for(int i=0; i<num; i++)
				{
					
					
					RankData rankData = new RankData();
					rankData.unionId = input.GetLong();
					rankData.unionName = input.GetString();
					rankData.unionIcon = input.GetString();
					rankData.unionPoint = input.GetInt();
					rankData.unionPeoples = input.GetInt();
					
					Player.Instance.gameRank.getRank(type).Add(rankData);
				}
			}
            // Set after either branch, including when no entries arrived.
            Player.Instance.gameRank.isListNoPerson = true;

		}
		
		protected override void Logic()
		{

		}
	}
