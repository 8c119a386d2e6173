using UnityEngine;


	/// <summary>
	/// Sends CMD_EGG: ad flag, egg count, money, rmb and reward type, then one trailing field
	/// chosen by the reward type.
	/// </summary>
	public class EggRequest : GameRequest
	{
		public byte eggNum;
		public long money;
		public int rmb;
		
		public long gameId;
		public RewardData parts;
        public bool isAd;
		
		public EggRequest ()
		{
		}
		
		public override short CommandID ()
		{
			return CmdID.CMD_EGG;
	
		}
		
		public override byte isReSend()
		{
			return 1;
		}
		
		protected override void EncodeBody(IGameOutput output)
		{
            output.PutBoolean(isAd);
            output.PutByte(eggNum);
			output.PutLong(money);
			output.PutInt(rmb);
			// parts must be non-null: its type is written here and then selects the trailing
			// field.
			output.PutInt(parts.type);
			
			// Type 0 sends gameId, 1 expId, 2 moodName, 3 bergId and 5 samepId; type 4 or any
			// other value writes nothing after the type.
			if(parts.type == 0)
			{
				output.PutLong(gameId);
			}
			else if(parts.type == 1)
			{
				output.PutInt(parts.expId);
			}
			else if(parts.type == 2)
			{
				output.PutString(parts.moodName);
			}
			else if(parts.type == 3)
			{
				output.PutInt(parts.bergId);
			}
			else if(parts.type == 5)
			{
				output.PutInt(parts.samepId);
			}
		}
		
		private void DebugString()
		{
			
		}
		
	}
