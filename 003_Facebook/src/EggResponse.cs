	/// <summary>
	/// Matches CMD_EGG replies; nothing is read and no state changes.
	/// </summary>
	public class EggResponse : GameResponse
	{
		public EggResponse ()
		{
		}
		
		public override short CommandID ()
		{
			return CmdID.CMD_EGG;
	
		}
		
		protected override void DecodeBody(IGameInput input)
		{
			
		}
		
		protected override void Logic()
		{	
			
		}
	}
