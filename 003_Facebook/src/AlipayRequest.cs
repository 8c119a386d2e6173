	/// <summary>
	/// Sends a single string id under CMD_ALI_PAY; AlipayResponse decodes the matching reply.
	/// </summary>
	public class AlipayRequest : GameRequest
	{
		public string id;
		
		public AlipayRequest ()
		{}
		
		
		public override short CommandID ()
		{
			return CmdID.CMD_ALI_PAY;
		}
		
		public override byte isReSend()
		{
			return 1;
		}
		
		protected override void EncodeBody(IGameOutput output)
		{
			
			output.PutString(id);
		}
	}
