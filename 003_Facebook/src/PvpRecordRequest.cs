	/// <summary>
	/// Requests the PVP record list under CMD_PVPRECORD with an empty body; PvpRecordResponse fills
	/// it.
	/// </summary>
	public class PvpRecordRequest : GameRequest
	{
		public PvpRecordRequest ()
		{
		}
		
		
		public override short CommandID ()
		{
			return CmdID.CMD_PVPRECORD;
		}
		
		public override byte isReSend()
		{
			return 1;
		}
		
		protected override void EncodeBody(IGameOutput output)
		{
			
		}
		
		private void DebugString()
		{
			
		}
		
	}
