	/// <summary>
	/// Asks for the league state under CMD_GETLEAVE with an empty body; LeagueResponse decodes the
	/// reply.
	/// </summary>
	public class LeagueRequest : GameRequest
	{
		public LeagueRequest ()
		{
		}
		
		
		public override short CommandID ()
		{
			return CmdID.CMD_GETLEAVE;
		}
		
		public override byte isReSend()
		{
			return 1;
		}
		
		protected override void EncodeBody(IGameOutput output)
		{
			
		}
	}
