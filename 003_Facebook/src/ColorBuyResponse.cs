	/// <summary>
	/// Matches CMD_PARTS_BUYCOLOR replies; DecodeBody reads nothing and Logic does nothing.
	/// </summary>
	public class ColorBuyResponse : GameResponse
	{
		public ColorBuyResponse ()
		{
		}
		
		public override short CommandID ()
		{
			return CmdID.CMD_PARTS_BUYCOLOR;

		}
		
		protected override void DecodeBody(IGameInput input)
		{
			
		}
		
		protected override void Logic()
		{
		}
		
	}
