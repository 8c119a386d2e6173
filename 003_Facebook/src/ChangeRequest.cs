using UnityEngine;


	/// <summary>
	/// Sends CMD_PARTS_CHANGE: a list selector byte and robot id, then the part's identity and
	/// stats copied from partsData, which must be set before encoding.
	/// </summary>
	public class ChangeRequest : GameRequest
	{
		
		
		public PartsChangeData partsData;
		public int robotId;
		
		public ChangeRequest ()
		{
		}
		
		public override short CommandID ()
		{
			return CmdID.CMD_PARTS_CHANGE;
	
		}
		
		public override byte isReSend()
		{
			return 1;
		}
		
		protected override void EncodeBody(IGameOutput output)
		{
			// 0 when Logic.isHome is 0 or Storage.isRobotList is true; otherwise 1.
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
			// This order is the body layout: gameId as a long, id and type as shorts, then the
			// five stats as ints.
			output.PutLong(partsData.gameId);
			output.PutShort(partsData.id);
			output.PutShort(partsData.type);
			output.PutInt(partsData.fraction);
			output.PutInt(partsData.atk);
			output.PutInt(partsData.def);
			output.PutInt(partsData.hp);
			output.PutInt(partsData.crit);
		}

		
		private void DebugString()
		{
			
			string expString = robotId + "|" + partsData.gameId + "|" 
				+ partsData.id + "|" + partsData.type + "|" + partsData.fraction + "|" 
				+ partsData.atk + "|" + partsData.def + "|" + partsData.hp  + "|" + partsData.crit;
				
				Debug.Log(expString);
			
		}
		
	}
