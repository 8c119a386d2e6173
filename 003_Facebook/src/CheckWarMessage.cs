/*
 * Builds client requests and hands each one to the shared BeelzebubRpcClient.INSTANCE through
 * SendAsync, with one instance reused through INSTANCE. Most methods copy their arguments or
 * Player fields into a new request and send it at once. checkWar and sendJobAction also store
 * random check values on the client (messageDDD, messageCheck, messageSuccess). MissionMessage and
 * PvpEndMessage later read messageSuccess back when they report a won fight. So the value a fight
 * end reports is the one left by the latest sendJobAction whose action is 100 or more.
 */
using System;

public class CheckWarMessage {
	public static readonly CheckWarMessage INSTANCE = new CheckWarMessage ();

	public CheckWarMessage (){}

	public void checkWar(int type){
		// Any nonzero messageDDD blocks a new check, and the call only clears Load.isSendMessage
		// and returns. The value stored below is always 10 to 99, so a second checkWar is dropped
		// while the earlier value is still in place.
		if (BeelzebubRpcClient.INSTANCE.messageDDD != 0) {
			Load.isSendMessage = false;
			return;
		}
		CheckWarRequest checkWarRequest = new CheckWarRequest();
		// The byte cast keeps only the low 8 bits, so type values above 255 wrap.
		checkWarRequest.type = (byte)type;
		// Maps the fight mode to an isPvp code. A mode with no case leaves isPvp as
		// CheckWarRequest sets it.
		switch (GameState.fightMode){
		case GameState.FightMode.PVP:
			checkWarRequest.isPvp = 1;
			break;
		case GameState.FightMode.PVE:
		case GameState.FightMode.PVM:
		case GameState.FightMode.PV2:
		case GameState.FightMode.FIRST_TEACH:
			checkWarRequest.isPvp = 0;
			break;
		case GameState.FightMode.ACTIVITY_CHIP:
			checkWarRequest.isPvp = 2;
			break;
		case GameState.FightMode.ACTIVITY_CRYSTAL:
			checkWarRequest.isPvp = 3;
			break;
		case GameState.FightMode.ACTIVITY_MONEY:
			checkWarRequest.isPvp = 4;
			break;
		case GameState.FightMode.ACTIVITY_EXP:
			checkWarRequest.isPvp = 5;
			break;
		case GameState.FightMode.UNION_WAR_PVE:
			checkWarRequest.isPvp = 7;
			break;
		case GameState.FightMode.UNION_WAR_PVP:
			checkWarRequest.isPvp = 6;
			break;
		}
		checkWarRequest.boss = FightSceneManager.instance.fightCourse.defRobots;
		checkWarRequest.my = Player.Instance.robotPlayer;
		Random d = new Random ();
		// Random.Next is never negative, so ddd falls in 10 to 99 and is never 0. For example,
		// Next returning 1234 gives 1234 % 90 = 64, plus 10 = 74.
		checkWarRequest.ddd = d.Next () % 90 + 10;
		// Stored before the send so that the guard above sees it straight away.
		BeelzebubRpcClient.INSTANCE.messageDDD = checkWarRequest.ddd;
		BeelzebubRpcClient.INSTANCE.SendAsync (checkWarRequest);
	}

	public void sendHeart(){
		HeartRequest heartRequest = new HeartRequest ();
		BeelzebubRpcClient.INSTANCE.SendAsync (heartRequest);
	}

	public void sendJobRmb(int jobId){
		JobRmbRequest jobRmbRequest = new JobRmbRequest ();
		jobRmbRequest.jobId = jobId;
		jobRmbRequest.rmb = Player.Instance.rmb;
		BeelzebubRpcClient.INSTANCE.SendAsync (jobRmbRequest);
	}

	public void sendJobAction(int action , Robot r){
		JobActionRequest jobActionRequest = new JobActionRequest ();
		jobActionRequest.actionType = action;
		jobActionRequest.r = r;
		// isActionMessage is a static flag that every call overwrites. It is true only for action
		// types 25 and 1.
		if (jobActionRequest.actionType == 25 || jobActionRequest.actionType == 1) {
			BeelzebubRpcClient.isActionMessage = true;
		} else {
			BeelzebubRpcClient.isActionMessage = false;
		}
		jobActionRequest.wearMesList = UITool.wearMesList;
		// Only actions of 100 or more carry the end values and refresh messageCheck and
		// messageSuccess. Below 100, the client keeps whatever was stored before.
		if (action >= 100) {
			Random d = new Random ();
			int a = d.Next () % 1000 + 500;
			int b = d.Next () % 2;
			int c = d.Next () % 400 + 10;
			int e = d.Next () % 95 + 5;
			jobActionRequest.end1 = a;
			jobActionRequest.end2 = b;
			jobActionRequest.end3 = c;
			jobActionRequest.check = e;
			BeelzebubRpcClient.INSTANCE.messageCheck = e;
			// a is 500 to 1499 and c is 10 to 409, so messageSuccess is always 91 or more and
			// never the 0 that a loss reports. For example, a = 700 and c = 50 give 750 when b is
			// 0 and 650 when b is 1.
			if (b == 0) {
				BeelzebubRpcClient.INSTANCE.messageSuccess = a + c;
			} else {
				BeelzebubRpcClient.INSTANCE.messageSuccess = a - c;
			}
		}
		BeelzebubRpcClient.INSTANCE.SendAsync (jobActionRequest);
	}

	public void SkipStart(){
		JobActionRequest jobActionRequest = new JobActionRequest ();
		// Sends action type 10 without the wear list, the end values or the isActionMessage update
		// that sendJobAction adds.
		jobActionRequest.actionType = 10;
		BeelzebubRpcClient.INSTANCE.SendAsync (jobActionRequest);
	}

	public void sendNotify(int isNotify , string notifyUrl){
		NotifyRequest notifyRequest = new NotifyRequest ();
		notifyRequest.isNotify = isNotify;
		notifyRequest.notifyUrl = notifyUrl;
		BeelzebubRpcClient.INSTANCE.SendAsync (notifyRequest);
	}

	public void sendRename(string userName){
		RenameRequest renameRequest = new RenameRequest ();
		renameRequest.userName = userName;
		BeelzebubRpcClient.INSTANCE.SendAsync (renameRequest);
	}

	public void sendGm(string cont , string email){
		GmRequest gmRequest = new GmRequest ();
		gmRequest.cont = cont;
		gmRequest.email = email;
		BeelzebubRpcClient.INSTANCE.SendAsync (gmRequest);
	}

	public void sendLoadOld(string account , string name , string code){
		LoadOldRequest loadOldRequest = new LoadOldRequest ();
		loadOldRequest.account = account;
		loadOldRequest.name = name;
		loadOldRequest.code = code;
		BeelzebubRpcClient.INSTANCE.SendAsync (loadOldRequest);

	}

	public void sendRenew(){
		RenewRequest renewRequest = new RenewRequest ();
		BeelzebubRpcClient.INSTANCE.SendAsync (renewRequest);
	}

}
