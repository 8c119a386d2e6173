	/// <summary>
	/// Matches CMD_PARTS_DRAGEolve replies; DecodeBody reads nothing and Logic changes no state.
	/// </summary>
	public class DragEolveResponse : GameResponse
	{
		public DragEolveResponse ()
		{
		}
		
		public override short CommandID ()
		{
			return CmdID.CMD_PARTS_DRAGEolve;
        }
		
		protected override void DecodeBody(IGameInput input)
		{
			
		}

        protected override void Logic()
        {
        }
    }
