	/// <summary>
	/// Matches CMD_ROBOT_DISMISS replies; the body is left unread and no state changes.
	/// </summary>
	public class DisMissResponse : GameResponse
	{
		public DisMissResponse() {}
		
		public override short CommandID ()
		{
			return CmdID.CMD_ROBOT_DISMISS;

		}
		
		protected override void DecodeBody(IGameInput input)
		{
			
		}
		
		protected override void Logic()
		{
			
		}
	}
