	/// <summary>
	/// Matches CMD_SET_PVP_FIELD replies; DecodeBody reads nothing and Logic changes no state.
	/// </summary>
	public class SetPvpFieldResponse : GameResponse
	{
		public SetPvpFieldResponse ()
		{
		}
		
		public override short CommandID ()
		{
			return CmdID.CMD_SET_PVP_FIELD;

		}
		
		protected override void DecodeBody(IGameInput input)
		{
			
		}
		
		protected override void Logic()
		{
			
		}
	}
