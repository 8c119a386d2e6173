	/// <summary>
	/// Answers CMD_ALI_PAY_CHECK by passing the still-unread input stream to BuyManage under the
	/// ALI channel, which reads the body itself.
	/// </summary>
	public class AlipayCheckResponse : GameResponse
	{
		public AlipayCheckResponse ()
		{
		}
		
		public override short CommandID ()
		{
			return CmdID.CMD_ALI_PAY_CHECK;

		}
		
		protected override void DecodeBody(IGameInput input)
		{
            BuyManage.instance.BuyWayGoodsDone(BuyManage.PayChannel.ALI, input);
		}
		
		protected override void Logic()
		{
			
		}
	}
