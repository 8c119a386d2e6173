	/// <summary>
	/// Matches CMD_PARTS_UPDATE replies; nothing is read from the body and no state changes.
	/// </summary>
	public class UpdateResponse : GameResponse
	{
		public UpdateResponse ()
		{
		}
		
		public override short CommandID ()
		{
			return CmdID.CMD_PARTS_UPDATE;

		}
		
		protected override void DecodeBody(IGameInput input)
		{
			
		}
		
		protected override void Logic()
		{
			
		}
	}
