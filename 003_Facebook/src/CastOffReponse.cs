	/// <summary>
	/// Matches CMD_PARTS_CASTOFF replies; nothing is read from the body and no client state
	/// changes.
	/// </summary>
	public class CastOffReponse : GameResponse
	{
		public CastOffReponse ()
		{
		}
		
		public override short CommandID ()
		{
			return CmdID.CMD_PARTS_CASTOFF;

		}
		
		protected override void DecodeBody(IGameInput input)
		{
			
		}
		
		protected override void Logic()
		{
			
		}
		
	}
