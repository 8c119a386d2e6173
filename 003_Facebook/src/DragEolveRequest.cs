	/// <summary>
	/// Sends CMD_PARTS_DRAGEolve: list selector, robot id, the target part's type and evolveExp,
	/// then a marker byte that chooses which material fields follow.
	/// </summary>
	public class DragEolveRequest : GameRequest
	{
		public int robotId;
		
		public Parts part;
		public long gameId;
		public Parts usePart;
		public int useNum;
		
		public DragEolveRequest ()
		{
		}
		
		public override short CommandID ()
		{
			return CmdID.CMD_PARTS_DRAGEolve;
	
		}
		
		public override byte isReSend()
		{
			return 1;
		}
		
		protected override void EncodeBody(IGameOutput output)
		{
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
			output.PutShort((short)part.type);
			output.PutInt(part.evolveExp);
			
			// A SAMEPART material sends marker 1, its id and useNum; any other material type sends
			// marker 0 and only gameId. Both part and usePart must be non-null.
			if(usePart.type == Constant.PartsTYPE.SAMEPART)
			{
				output.PutByte(1);
				output.PutInt(usePart.id);
				output.PutInt(useNum);
			}
			else
			{
				output.PutByte(0);
				output.PutLong(gameId);
			}
		}
		
		private void DebugString()
		{
			
		}
		
	}
