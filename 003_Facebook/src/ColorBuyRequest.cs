using UnityEngine;


	/// <summary>
	/// Sends CMD_PARTS_BUYCOLOR: list selector byte, robot id, color slot type, color value and the
	/// rmb amount set by the caller.
	/// </summary>
	public class ColorBuyRequest : GameRequest
	{
		public short colorType;
		public int color;
		public int rmb;
		
		public int robotId;
		
		public ColorBuyRequest ()
		{
		}
		
		
		public override short CommandID ()
		{
			return CmdID.CMD_PARTS_BUYCOLOR;
		}
		
		public override byte isReSend()
		{
			return 1;
		}
		
		protected override void EncodeBody(IGameOutput output)
		{
			// 0 when Logic.isHome is 0 or Storage.isRobotList is true; 1 only for a non-zero
			// isHome outside the robot list.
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
			output.PutByte(logic);
			output.PutInt(robotId);
			output.PutShort(colorType);
			output.PutInt(color);
			output.PutInt(rmb);
		}
		
		private void DebugString()
		{
			
			string expString = robotId + "|" + colorType + "|" + color + "|" + rmb;
			Debug.Log(expString);
			
		}
		
	}
