	/// <summary>
	/// Matches CMD_PARTS_UPDATERMB replies; the body is left unread and no state changes.
	/// </summary>
	public class RmbUpdateResponse : GameResponse
	{
		public RmbUpdateResponse ()
		{
		}
		
		public override short CommandID ()
		{
			return CmdID.CMD_PARTS_UPDATERMB;

		}
		
		protected override void DecodeBody(IGameInput input)
		{
			
		}
		
		protected override void Logic()
		{
		}
		
	}
