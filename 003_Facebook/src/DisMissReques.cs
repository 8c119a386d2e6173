	/// <summary>
	/// Sends CMD_ROBOT_DISMISS with only the robot id; unlike the part requests, no list selector
	/// byte is written.
	/// </summary>
	public class DisMissReques : GameRequest
	{
		public int robotId;
		
		public DisMissReques()
		{}
		
		public override short CommandID ()
		{
			return CmdID.CMD_ROBOT_DISMISS;
		}
		
		public override byte isReSend()
		{
			return 1;
		}
		
		protected override void EncodeBody(IGameOutput output)
		{
			output.PutInt(robotId);
		}
		
		private void DebugString()
		{
			
		}
		
	}
