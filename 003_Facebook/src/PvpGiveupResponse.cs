	/// <summary>
	/// Matches CMD_PVP_GIVEUP replies; DecodeBody reads nothing and Logic does nothing.
	/// </summary>
	public class PvpGiveupResponse : GameResponse
	{
		public PvpGiveupResponse ()
		{
		}
		
		public override short CommandID ()
		{
			return CmdID.CMD_PVP_GIVEUP;

		}
		
		protected override void DecodeBody(IGameInput input)
		{
			
		}
		
		protected override void Logic()
		{
			
		}
	}
