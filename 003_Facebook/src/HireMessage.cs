/// <summary>
/// Sends hire and letting requests for robots and updates local counters before each send.
/// SendCancelHire, SendHireStart and SendHireMoney also set the shared abandonOnce flag, which this
/// class only ever sets to true.
/// </summary>
public class HireMessage {
	public static readonly HireMessage INSTANCE = new HireMessage ();

	public HireMessage (){}
	public bool abandonOnce = false;
	public void SendHireCont(){
		HireContRequest h = new HireContRequest ();
		BeelzebubRpcClient.INSTANCE.SendAsync (h);
	}

	public void SendCancelHire(int id , int gem , bool isAd){
		abandonOnce = true;
		CancelHireRequest c = new CancelHireRequest ();
		c.isAd = isAd;
		c.id = id;
		c.gem = gem;
		BeelzebubRpcClient.INSTANCE.SendAsync (c);
	}


	public void SendHireStart(int id , int money , int hireNum){
		abandonOnce = true;
		// The rented count and task progress here, and the achievement and job counters in
		// SendHireMoney and SendLet, are updated before SendAsync. Nothing here waits for the
		// reply or rolls them back.
		Storage.rentedRobotNum ++;
		HireStartRequest hireStartRequest = new HireStartRequest ();
		hireStartRequest.id = id;
		hireStartRequest.money = money;
		Player.Instance.taskManage.currentAddLogic (11, 0 , null);          
        BeelzebubRpcClient.INSTANCE.SendAsync (hireStartRequest);
	}

	public void SendHireMoney(int id){
		abandonOnce = true;
		HireMoneyRequest h = new HireMoneyRequest();
		h.id = id;
		// The request carries the player's money and rmb balances as read at call time.
		h.money = Player.Instance.money;
		h.rmb = Player.Instance.rmb;
		Player.Instance.achieveGame.achieveNum.addHireRobotNum();
		Player.Instance.jobManage.addHireOkJob ();
		BeelzebubRpcClient.INSTANCE.SendAsync (h);
	}

	public void SendLetCont(byte type){
		LetContRequest r = new LetContRequest ();
		r.type = type;
		BeelzebubRpcClient.INSTANCE.SendAsync (r);
	}

	public void SendLet(long playerId , int id){
		LetRequest r = new LetRequest ();
		r.playerID = playerId;
		r.id = id;
		r.money = Player.Instance.money;
		Player.Instance.achieveGame.achieveNum.addletRobotNum();
		Player.Instance.jobManage.addLetJob ();
		Player.Instance.taskManage.currentAddLogic (10, 0 , null);
		BeelzebubRpcClient.INSTANCE.SendAsync (r);
	}

}
