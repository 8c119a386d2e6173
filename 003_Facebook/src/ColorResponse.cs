	/// <summary>
	/// Matches CMD_PARTS_COLOR replies; nothing is read from the body and no state changes.
	/// </summary>
	public class ColorResponse : GameResponse
	{
		public ColorResponse ()
		{
		}
		
		public override short CommandID ()
		{
			return CmdID.CMD_PARTS_COLOR;

		}
		
		protected override void DecodeBody(IGameInput input)
		{
			
		}
		
		protected override void Logic()
		{
			
		}
	}
