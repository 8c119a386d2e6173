using System.Text;


	/// <summary>
	/// Replaces the home record list from the CMD_PVPRECORD reply, then clears
	/// LogoLogic.startLoadScenes.
	/// </summary>
	public class PvpRecordResponse : GameResponse
	{
		private byte num;
		
		private WarRecordManage recordManage;
		
		public PvpRecordResponse ()
		{
		}
		
		public override short CommandID ()
		{
			return CmdID.CMD_PVPRECORD;

		}
		
		protected override void DecodeBody(IGameInput input)
		{
			recordManage = Player.Instance.warRecordManage;
			
			num = input.GetByte();
			// Cleared before the count check, so a count of 0 leaves the list empty.
			recordManage.homeRecordList.Clear();
			
			if(num > 0)
			{
				// Sent only when there are records; with 0 records, totalCupNum keeps its previous
				// value.
				recordManage.totalCupNum = input.GetInt();
				
				for(int i=0; i<num; i++)
				{
					WarRecord item = new WarRecord();
					item.playerName = input.GetString();
					item.cup = input.GetInt();
					item.myRobotResidue = input.GetByte();
					
					recordManage.homeRecordList.Add(item);
				}
			}
			Logic();
		}
		
		protected override void Logic()
		{
            LogoLogic.startLoadScenes = false;
		}
	}
