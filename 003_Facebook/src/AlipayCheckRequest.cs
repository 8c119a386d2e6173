	/// <summary>
	/// Sends an order id under CMD_ALI_PAY_CHECK; the id is logged and then written as the only
	/// body field.
	/// </summary>
	public class AlipayCheckRequest : GameRequest
	{
		public string orderId;
		
		public AlipayCheckRequest ()
		{}
		
		
		public override short CommandID ()
		{
			return CmdID.CMD_ALI_PAY_CHECK;
		}
		
		public override byte isReSend()
		{
			return 1;
		}
		
		protected override void EncodeBody(IGameOutput output)
		{
            UnityEngine.Debug.LogError("Order" + orderId);
			output.PutString(orderId);
		}
	}
