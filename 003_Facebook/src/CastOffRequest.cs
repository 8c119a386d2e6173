	/// <summary>
	/// Sends CMD_PARTS_CASTOFF with a part's gameId and a money amount, followed by the player's
	/// exp as it stands at encode time.
	/// </summary>
	public class CastOffRequest : GameRequest
	{
		public long gameId;
		public long money;
		
		public CastOffRequest()
		{}
		
		public override short CommandID ()
		{
			return CmdID.CMD_PARTS_CASTOFF;
		}
		
		public override byte isReSend()
		{
			return 1;
		}
		
		protected override void EncodeBody(IGameOutput output)
		{
			output.PutLong(gameId);
			output.PutLong(money);
            output.PutInt(Player.Instance.exp);
		}
		
		private void DebugString()
		{
			
		}
	}
