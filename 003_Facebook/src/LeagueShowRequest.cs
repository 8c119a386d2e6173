	/// <summary>
	/// Requests the league summary under CMD_GETLEAVESHOW with an empty body; LeagueShowResponse
	/// applies the reply.
	/// </summary>
	public class LeagueShowRequest : GameRequest
	{
		public LeagueShowRequest ()
		{
		}
		
		
		public override short CommandID ()
		{
			return CmdID.CMD_GETLEAVESHOW;
		}
		
		public override byte isReSend()
		{
			return 1;
		}
		
		protected override void EncodeBody(IGameOutput output)
		{
			
		}
	}
