using UnityEngine;


	/// <summary>
	/// Sends CMD_PARTS_COLOR with the same layout as ColorBuyRequest, minus the trailing rmb
	/// amount.
	/// </summary>
	public class ColorRequest : GameRequest
	{
		public short colorType;
		public int color;
		public int robotId;
		
		public ColorRequest ()
		{
		}
		
		public override short CommandID ()
		{
			return CmdID.CMD_PARTS_COLOR;
	
		}
		
		public override byte isReSend()
		{
			return 1;
		}
		
		protected override void EncodeBody(IGameOutput output)
		{
			// Becomes 1 only when Logic.isHome is non-zero and Storage.isRobotList is false.
			byte logic = 0;

			if (Logic.isHome == (byte)0) {
				logic = 0;
			} else {
				if (Storage.isRobotList == true) {
					logic = 0;
				} else {
					logic = 1;
				}	
			}
			// The body layout is byte, int, short, int, in this order.
			output.PutByte(logic);
			output.PutInt(robotId);
			output.PutShort(colorType);
			output.PutInt(color);
		}
		
		private void DebugString()
		{
			
			string expString = robotId + "|" + colorType + "|" + color;
			Debug.Log(expString);
			
		}
		
	}
