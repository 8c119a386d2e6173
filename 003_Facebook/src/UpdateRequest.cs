	
	/// <summary>
	/// Sends CMD_PARTS_UPDATE with the same layout as RmbUpdateRequest, except that data.money goes
	/// as a long in place of the player's rmb.
	/// </summary>
	public class UpdateRequest : GameRequest
	{
		public int robotId;
		public UpdateData data;
		
		public UpdateRequest ()
		{
		}
		
		public override short CommandID ()
		{
			return CmdID.CMD_PARTS_UPDATE;
	
		}
		
		public override byte isReSend()
		{
			return 1;
		}
		
		protected override void EncodeBody(IGameOutput output)
		{
			// 0 when Logic.isHome is 0 or Storage.isRobotList is true; otherwise 1.
			byte logic = 0;

			if (Logic.isHome == (byte)0) {
				logic = 0;
			} else {
				if (Storage.isRobotList == true) {
					logic = 0;
				} else {
					logic = 1;
				}				
			}

			output.PutByte(logic);
			output.PutInt(robotId);
			output.PutShort(data.type);
			output.PutInt(data.level);
			output.PutLong(data.money);
			output.PutInt(data.exp);
		}
		
		private void DebugString()
		{
			
		}
		
	}
