using System;
using System.Collections.Generic;

	/// <summary>
	/// Sends CMD_PVP_GIVEUP carrying UITool.wearMesList: its count, then three ints from each entry
	/// in list order.
	/// </summary>
	public class PvpGiveupRequest : GameRequest
	{
		public PvpGiveupRequest ()
		{
		}
		
		
		public override short CommandID ()
		{
			return CmdID.CMD_PVP_GIVEUP;
		}
		
		public override byte isReSend()
		{
			return 1;
		}
		
		protected override void EncodeBody(IGameOutput output)
		{
            List<int[]> list = UITool.wearMesList;
            output.PutInt(list.Count);
            for (int i = 0; i < list.Count; i++)
            {
                // Only the first three elements of each array are sent, and an array shorter than
                // three throws here.
                output.PutInt(list[i][0]);
                output.PutInt(list[i][1]);
                output.PutInt(list[i][2]);
            }
        }
		
		private void DebugString()
		{
			
		}
		
	}
