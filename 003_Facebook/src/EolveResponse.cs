	/// <summary>
	/// Decodes the evolve result and, when buffer values arrived, stores them on the robot's part
	/// of that type and rebuilds the robot with initData(0).
	/// </summary>
	public class EolveResponse : GameResponse
	{
		private byte isHome;
		private int robotId;
		private int type;
		private int bufferNum;
		private int[] bValue;
		
		private Robot r;
		
		public EolveResponse ()
		{
		}
		
		public override short CommandID ()
		{
			return CmdID.CMD_PARTS_EOLVE;
	
		}
		
		protected override void DecodeBody(IGameInput input)
		{
			
			isHome = input.GetByte();
			robotId = input.GetInt();
			type = input.GetShort();
			bufferNum = input.GetInt();
			// With bufferNum 0, bValue stays unallocated; the loop below then runs no times and
			// Logic skips all its work.
			if(bufferNum > 0){
				bValue = new int[bufferNum];
			}
			
			for(int i=0; i<bufferNum; i++){
				bValue[i] = input.GetInt();
			}
			Logic();
		}
		
		protected override void Logic()
		{
			if (bufferNum > 0) {
				// isHome 0 picks robotlist and any other value picks spareRobotList; robotId
				// indexes the chosen collection.
				if(isHome == 0){
					r = Player.Instance.robotPlayer.robotlist[robotId];
				} else {
					r = Player.Instance.robotPlayer.spareRobotList[robotId];
				}
				
				Parts weapon = r.getParts((Constant.PartsTYPE)type);
				weapon.weaponBufferNum = bValue;
				r.initData(0);
			}
		}
	}
