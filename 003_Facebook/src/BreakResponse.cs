	/// <summary>
	/// Matches CMD_PARTS_BREAK replies; DecodeBody reads nothing from the body and Logic changes no
	/// state.
	/// </summary>
	public class BreakResponse : GameResponse
	{
		public BreakResponse ()
		{
		}
		
		public override short CommandID ()
		{
			return CmdID.CMD_PARTS_BREAK;

		}
		
		protected override void DecodeBody(IGameInput input)
		{
			
		}
		
		protected override void Logic()
		{
			
		}
	}
