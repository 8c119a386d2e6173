using System.Text;


	/// <summary>
	/// Reads a url and an order id from the CMD_ALI_PAY reply, then Logic hands both to
	/// BuyManage.AlipayOpenUrl and logs them.
	/// </summary>
	public class AlipayResponse : GameResponse
	{
		private string url;
		private string orderId;
		public AlipayResponse ()
		{
		}
		
		public override short CommandID ()
		{
			return CmdID.CMD_ALI_PAY;

		}
		
		protected override void DecodeBody(IGameInput input)
		{
			// The url must be read before orderId because that is the order of the body.
			url = input.GetString();
			orderId = input.GetString();
			
			Logic();
			
		}
		
		protected override void Logic()
		{
            BuyManage.instance.AlipayOpenUrl(url, orderId);
            UnityEngine.Debug.LogError("url" + url + "   orderId" + orderId);
		}
	}
