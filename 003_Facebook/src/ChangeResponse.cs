	/// <summary>
	/// Matches CMD_PARTS_CHANGE replies; the body is left unread and no state changes.
	/// </summary>
	public class ChangeResponse : GameResponse
	{
		public ChangeResponse ()
		{
		}
		
		public override short CommandID ()
		{
			return CmdID.CMD_PARTS_CHANGE;

		}
		
		protected override void DecodeBody(IGameInput input)
		{
			
		}
		
		protected override void Logic()
		{
			
		}
	}
