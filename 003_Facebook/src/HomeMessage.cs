/*
 * Sends home-screen requests (workers, projects, repairs, robot moves, logs, ranks, rewards and
 * league data) through BeelzebubRpcClient.INSTANCE. Several requests copy Player.Instance balances
 * or ids at call time instead of taking them as arguments. The league methods share two static
 * fields. isSendLeagueShow gates sendGetLeagueShow. endTime holds a deadline in whole seconds of
 * Time.time, and every league send moves it forward.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HomeMessage{
	public static readonly HomeMessage INSTANCE = new HomeMessage ();

	public HomeMessage (){}

	public void SendBuyWorker(){
		BuyWorkerRequest buyWorkerRequest = new BuyWorkerRequest ();
		// The rmb balance is read from Player.Instance when the request is built, not passed in by
		// the caller.
		buyWorkerRequest.rmb = Player.Instance.rmb;
		BeelzebubRpcClient.INSTANCE.SendAsync (buyWorkerRequest);
	}

	public void SendBuyProject(int time){
		BuyProjectRequest buyProjectRequest = new BuyProjectRequest ();
		buyProjectRequest.rmb = Player.Instance.rmb;
		buyProjectRequest.mytime = time;
		BeelzebubRpcClient.INSTANCE.SendAsync (buyProjectRequest);
	}

	public void SendOtherPlayer(int money){
		OtherPlayerRequest otherPlayerRequest = new OtherPlayerRequest ();
		// The money argument is sent as the request's type field.
		otherPlayerRequest.type = money;
		BeelzebubRpcClient.INSTANCE.SendAsync (otherPlayerRequest);
	}

	public void SendLookOtherPlayer(){
		LookOtherPlayerRequest lookOtherPlayerRequest = new LookOtherPlayerRequest ();
		// Task progress is recorded before the send, and the uid comes from
		// Player.Instance.otherUID, so otherUID must be set first. SendLookMySelf sends the same
		// request type with the player's own uid and records no task.
		Player.Instance.taskManage.currentAddLogic(22,0,null);
		lookOtherPlayerRequest.uid = Player.Instance.otherUID;
		BeelzebubRpcClient.INSTANCE.SendAsync (lookOtherPlayerRequest);
	}

	public void SendLookMySelf(){
		LookOtherPlayerRequest lookOtherPlayerRequest = new LookOtherPlayerRequest ();
		lookOtherPlayerRequest.uid = Player.Instance.uid;
		BeelzebubRpcClient.INSTANCE.SendAsync (lookOtherPlayerRequest);
	}



	public void SendRepairStart(int id , int wear , int time){

	}

	public void SendRepairEnd(int id){

	}

	public void SendRepairRmb(int id , int useRmb , int time){
		RepairRmbRequest r = new RepairRmbRequest ();
		r.id = id;
		r.usermb = useRmb;
		r.time = time;
		BeelzebubRpcClient.INSTANCE.SendAsync (r);
	}

	/// <summary>
	/// The robot list is attached as given, and useRmb is the caller's amount, not
	/// Player.Instance.rmb.
	/// </summary>
	public void SendRepairAll(int useRmb , List<Robot> list){
		RepaireAllRequest repaireAllRequest = new RepaireAllRequest ();
		repaireAllRequest.rmb = useRmb;
		repaireAllRequest.robotlist = list;
		BeelzebubRpcClient.INSTANCE.SendAsync (repaireAllRequest);
	}
		
	public void SendRepairFree(int id , int useRmb , int time){
			RepairFreeRequest r = new RepairFreeRequest();
			r.id = id;
			r.usermb = useRmb;
			r.time = time;
			BeelzebubRpcClient.INSTANCE.SendAsync (r);
	}

	public void SendChangeRobot(int fromId , int toId , int fromHome , int toHome){
		ChangeRobotRequest c = new ChangeRobotRequest ();
		c.fromId = fromId;
		c.toId = toId;
		c.fromHome = fromHome;
		c.toHome = toHome;
		BeelzebubRpcClient.INSTANCE.SendAsync (c);
	}

	public void sendLoadLog(){
		LogRequest r = new LogRequest ();
		BeelzebubRpcClient.INSTANCE.SendAsync (r);
	}

	public void sendOnline(long UID, long mrecordId){
		OnlineRequest o = new OnlineRequest ();
		o.playerUID = UID;
		o.recordId = mrecordId;
		BeelzebubRpcClient.INSTANCE.SendAsync (o);
	}

	public void sendRevangePvp(long recordId){
		RevangeRequest r = new RevangeRequest ();
		r.ID = recordId;
		BeelzebubRpcClient.INSTANCE.SendAsync (r);
	}

	public void sendAchieveRmb(int myId , int myLevel){
		AchieveRmbRequest ar = new AchieveRmbRequest ();
		ar.rmb = Player.Instance.rmb;
		ar.id = myId;
		ar.level = myLevel;
		BeelzebubRpcClient.INSTANCE.SendAsync (ar);
		// Logged after the send with myId and myLevel joined by an underscore, for example
		// Achivement:4_2.
		TalkingDataManager.OnEvent ("Achivement:" + myId + "_" + myLevel);
	}

	public void sendGetRank(int mytype){
		RankRequest rankRequest = new RankRequest ();
		rankRequest.type = mytype;
		BeelzebubRpcClient.INSTANCE.SendAsync (rankRequest);
	}

	public void sendIllustration(){
		IllustrationbRequest illustrationbRequest = new IllustrationbRequest ();
		BeelzebubRpcClient.INSTANCE.SendAsync (illustrationbRequest);
	}

	public void sendCollectReward(String name , int diamonds , int id){
		CollectRewardRequest collectRewardRequest = new CollectRewardRequest ();
		collectRewardRequest.name = name;
		collectRewardRequest.diamonds = diamonds;
		collectRewardRequest.id = id;
		BeelzebubRpcClient.INSTANCE.SendAsync (collectRewardRequest);
	}

    public void SendCollectRobotReward(int id, CollectRewardRobotDialog dialog)
    {
        CollectRobotRewardRequest request = new CollectRobotRewardRequest();
        request.id = id;        
        BeelzebubRpcClient.INSTANCE.SendAsync(request);
        
        // The dialog goes into a single static slot on CollectRobotRewardResponse, so a later call
        // replaces the dialog of an earlier one.
        CollectRobotRewardResponse.dialog = dialog;
    }

	public void GetCupName(string title){
		GetCupNameRequest cupNameRequest = new GetCupNameRequest ();
		cupNameRequest.title = title;
		BeelzebubRpcClient.INSTANCE.SendAsync (cupNameRequest);
	}

	public void sendGetHead(int id){
		HeadRequest headRequest = new HeadRequest ();
		headRequest.id = id;
		BeelzebubRpcClient.INSTANCE.SendAsync (headRequest);
	}

	public void sendGetRmbGift(int id){
		GGiftRequest gt = new GGiftRequest ();
		gt.id = id;
		BeelzebubRpcClient.INSTANCE.SendAsync (gt);
	}

	public void sendChangeRenew(long gameId , int rmb){
		ChangeRenewRequestt changeRenewRequestt = new ChangeRenewRequestt ();
		changeRenewRequestt.gameId = gameId;
		changeRenewRequestt.rmb = rmb;
		BeelzebubRpcClient.INSTANCE.SendAsync (changeRenewRequestt);
	}

	/// <summary>
	/// Cleared by every league send here. sendGetLeagueShow sends only while this flag is true.
	/// </summary>
	public static bool isSendLeagueShow=false;
	/// <summary>
	/// Deadline in whole seconds of Time.time, reset by each league send.
	/// </summary>
	public static int endTime = 0;

	public void sendGetLeague(){
		LeagueRequest leagueRequest = new LeagueRequest ();
		BeelzebubRpcClient.INSTANCE.SendAsync (leagueRequest);
		isSendLeagueShow = false;
		// Time.time is truncated to an int and leagueShowTime is multiplied by 60. For example,
		// Time.time 125.7 and leagueShowTime 5 give 125 + 300 = 425.
		endTime = (int)Time.time + Constant.leagueShowTime * 60;
	}

	public void sendGetLeagueShow(){
		// Both checks must pass. Otherwise nothing is sent and neither static field changes.
		if (Player.Instance.gameLeague.isOpenLeague () && isSendLeagueShow) {
			LeagueShowRequest showRequest = new LeagueShowRequest ();
			BeelzebubRpcClient.INSTANCE.SendAsync (showRequest);
			isSendLeagueShow = false;
			endTime = (int)Time.time + Constant.leagueShowTime * 60;
		}
	}

	/// <summary>
	/// Unlike sendGetLeagueShow, this sends without checking whether the league is open or whether
	/// the flag is set.
	/// </summary>
	public void sendGetLeagueShowLogo(){
		LeagueShowRequest showRequest = new LeagueShowRequest ();
		BeelzebubRpcClient.INSTANCE.SendAsync (showRequest);
		isSendLeagueShow = false;
		endTime = (int)Time.time + Constant.leagueShowTime * 60;
	}
}
