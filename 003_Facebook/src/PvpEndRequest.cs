	/// <summary>
	/// Describes the PVP end message under CmdID.CMD_PVPWAREND, marked for resend, whose body
	/// carries the result, a flag from the player's job manager, both robot residue counts, and
	/// each count again scaled by two values read from BeelzebubRpcClient.INSTANCE.
	/// </summary>
	public class PvpEndRequest : GameRequest
	{
		public int isSuccess;
		
		public long enemRoleId;
		public byte eggNum;
        
        public byte playerRobotResidue;
        public byte enemyRobotResidue;
		
		public PvpEndRequest ()
		{
		}
		
		public override short CommandID ()
		{
			return CmdID.CMD_PVPWAREND;
		}
		
		public override byte isReSend()
		{
			return 1;
		}
		
		protected override void EncodeBody(IGameOutput output)
		{
			// The order of these Put calls sets the body's byte layout.
			output.PutInt(isSuccess);
			output.PutByte(Player.Instance.jobManage.isNoWarHurt);
            output.PutByte(playerRobotResidue);
            output.PutByte(enemyRobotResidue);
            // Equals residue times (messageCheck + messageSuccess), e.g. 3*5 + 4*5 = 35 for check
            // 3, success 4, residue 5.
            int hiddenPlayer = BeelzebubRpcClient.INSTANCE.messageCheck * playerRobotResidue + BeelzebubRpcClient.INSTANCE.messageSuccess * playerRobotResidue;
            output.PutInt(hiddenPlayer);
            int hiddenEnemy = BeelzebubRpcClient.INSTANCE.messageCheck * enemyRobotResidue + BeelzebubRpcClient.INSTANCE.messageSuccess * enemyRobotResidue;
            output.PutInt(hiddenEnemy);
		}
		
		private void DebugString()
		{
			
		}
	}
