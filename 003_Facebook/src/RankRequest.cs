	/// <summary>
	/// Requests a ranking list type under CMD_GETRANK; RankResponse reads the type back to choose
	/// how to decode the entries.
	/// </summary>
	public class RankRequest : GameRequest
	{
		public int type;
		
		public RankRequest ()
		{
		}
		
		
		public override short CommandID ()
		{
			return CmdID.CMD_GETRANK;
		}
		
		public override byte isReSend()
		{
			return 1;
		}
		
		protected override void EncodeBody(IGameOutput output)
		{
			output.PutInt(type);
		}
		
		private void DebugString()
		{
			
		}
		
	}
