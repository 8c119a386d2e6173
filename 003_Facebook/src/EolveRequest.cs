	/// <summary>
	/// Sends CMD_PARTS_EOLVE with list selector, robot id, part type and the current money and rmb;
	/// EolveResponse applies the result.
	/// </summary>
	public class EolveRequest : GameRequest
	{
		public int robotId;
		public short partType;
		
		public EolveRequest ()
		{
		}
		
		public override short CommandID ()
		{
			return CmdID.CMD_PARTS_EOLVE;
	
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
			output.PutShort(partType);
			output.PutLong(Player.Instance.money);
			output.PutInt(Player.Instance.rmb);
		}
		
		private void DebugString()
		{
			
		}
		
	}
