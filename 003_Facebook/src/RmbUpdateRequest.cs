	/// <summary>
	/// Sends CMD_PARTS_UPDATERMB: list selector, robot id, part type and level from data, the
	/// player's current rmb, then data.exp.
	/// </summary>
	public class RmbUpdateRequest : GameRequest
	{
		public int robotId;
		public UpdateData data;
		private short num;
		
		public RmbUpdateRequest ()
		{
		}
		
		public override short CommandID ()
		{
			return CmdID.CMD_PARTS_UPDATERMB;
	
		}
		
		public override byte isReSend()
		{
			return 1;
		}
		
		protected override void EncodeBody(IGameOutput output)
		{
			// 0 when Logic.isHome is 0 or Storage.isRobotList is true; otherwise 1.
			byte logic = 0;
			
			if(Logic.isHome == (byte)0) {  
				logic = 0;
			} else {
				if(Storage.isRobotList == true){
					logic = 0;
				} else {
					logic = 1;	
				}	
			}
			
			output.PutByte(logic);
			output.PutInt(robotId);
			output.PutShort(data.type);
			output.PutInt(data.level);
			output.PutInt(Player.Instance.rmb);
			output.PutInt(data.exp);
		}
	}
