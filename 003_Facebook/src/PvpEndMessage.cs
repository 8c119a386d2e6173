/// <summary>
/// Reports PvP results, egg rewards, record requests and surrender to the server through
/// BeelzebubRpcClient.INSTANCE.
/// </summary>
public class PvpEndMessage {

	public static readonly PvpEndMessage INSTANCE = new PvpEndMessage ();

	public PvpEndMessage (){}

	public void SendPvpEnd(){
		PvpWarEnd mWarEnd = Player.Instance.pvpWarEnd;
		PvpEndRequest pvpEndRequest = new PvpEndRequest ();
		// A result of default counts as a win: it sends messageSuccess from
		// CheckWarMessage.sendJobAction and adds job progress. Any other value sends 0.
		if (mWarEnd.isSuccess.Equals ("default")) {
			pvpEndRequest.isSuccess = BeelzebubRpcClient.INSTANCE.messageSuccess;
			Player.Instance.jobManage.addPvpSuccess ();
		} else {
			pvpEndRequest.isSuccess = 0;
		}
		// In the default unchecked context the byte casts keep only the low 8 bits, so a count of
		// 300 would arrive as 44.
		pvpEndRequest.eggNum = (byte)mWarEnd.eggNum;
		pvpEndRequest.playerRobotResidue = (byte)mWarEnd.playerRobotResidue;
		pvpEndRequest.enemyRobotResidue = (byte)mWarEnd.enemyRobotResidue;
		pvpEndRequest.enemRoleId = Player.Instance.otherData.uid;
		BeelzebubRpcClient.INSTANCE.SendAsync (pvpEndRequest);
	}

	public void SendEgg(int eggNum , long gameId , RewardData parts , bool isAd){
		EggRequest eggRequest = new EggRequest ();
		eggRequest.isAd = isAd;
		eggRequest.eggNum = (byte)eggNum;
		// Money and rmb are the balances read from Player.Instance when the request is built.
		eggRequest.money = Player.Instance.money;
		eggRequest.rmb = Player.Instance.rmb;
		eggRequest.parts = parts;
		eggRequest.gameId = gameId;
		BeelzebubRpcClient.INSTANCE.SendAsync (eggRequest);
	}

	public void SendPvpRecord(){
		PvpRecordRequest pvpRecordRequest = new PvpRecordRequest ();
		BeelzebubRpcClient.INSTANCE.SendAsync (pvpRecordRequest);
	}

	public void SendGiveup(){
		PvpGiveupRequest pvpGiveupRequest = new PvpGiveupRequest ();
		BeelzebubRpcClient.INSTANCE.SendAsync (pvpGiveupRequest);
	}

}
