using UnityEngine;


	/// <summary>
	/// Sends the chosen field id under CMD_SET_PVP_FIELD as a single int, with no list selector
	/// byte.
	/// </summary>
	public class SetPvpFieldRequest : GameRequest
	{
		public int fieldId;
		
		public SetPvpFieldRequest()
		{
		}
		
		public override short CommandID ()
		{
			return CmdID.CMD_SET_PVP_FIELD;
		}
		
		public override byte isReSend()
		{
			return 1;
		}
		
		protected override void EncodeBody(IGameOutput output)
		{
			output.PutInt(fieldId);
		}
		
		private void DebugString()
		{
			
		}
		
	}
