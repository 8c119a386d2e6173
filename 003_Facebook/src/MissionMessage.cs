/*
 * Sends mission, chip, crystal and treasure requests through BeelzebubRpcClient.INSTANCE, and
 * updates local achievement, job and task counters around some of the sends. SendPveWarEnd reads
 * the fight result kept on Player.Instance.pvpWarEnd and the messageSuccess value left by
 * CheckWarMessage.sendJobAction, so it must come after that fight's job actions. TreasrueMission
 * and TreasureLandReset record the type they send in the static currentTreasureRequestType.
 */
using System;

public class MissionMessage {
	public static readonly MissionMessage INSTANCE = new MissionMessage ();

	public MissionMessage (){}

	public void SendGetMoney(int missionID,int money,int mexp){
		GetMoneyRequest g = new GetMoneyRequest ();
		g.missionId = missionID;
		g.money = money;
		g.exp = mexp;
		// The money amount counts toward the achievement before the request is sent, without
		// waiting for the reply.
		Player.Instance.achieveGame.achieveNum.addpveGetMoneyNum (money);
		BeelzebubRpcClient.INSTANCE.SendAsync (g);
	}

	public void SendInPoint(int pointID){
		InPointRequest i = new InPointRequest ();
		i.pointId = pointID;
		// Sends the player's home level, read at call time, along with the point id.
		i.homeLevel = Player.Instance.levelHome;
		BeelzebubRpcClient.INSTANCE.SendAsync (i);
	}

	public void SetPvpField(int fieldId){
		SetPvpFieldRequest set = new SetPvpFieldRequest ();
		set.fieldId = fieldId;
		BeelzebubRpcClient.INSTANCE.SendAsync (set);
		// Task progress is added after the send, using fieldId as its value.
		Player.Instance.taskManage.accumAddLogic (12, fieldId, null);
	}

	public void GetMissionDiamond(int missionId , int pointId){

		GetMissionDiamondRequest get = new GetMissionDiamondRequest ();
		get.missionId = missionId;
		get.pointId = pointId;
		BeelzebubRpcClient.INSTANCE.SendAsync (get);
	}

	public void SendPveWarEnd(){
		PveWarEndRequest pveWarEndRequest = new PveWarEndRequest ();
		PvpWarEnd mWarEnd = Player.Instance.pvpWarEnd;
		PointData currentPointData = Player.Instance.pointManage.getPointData (Player.Instance.pvePointId);
		// A result string of default counts as a win and sends messageSuccess, which sendJobAction
		// sets to 91 or more. Any other value sends 0, and a null isSuccess would throw here.
		if (mWarEnd.isSuccess.Equals ("default")) {
			pveWarEndRequest.isSuccess = BeelzebubRpcClient.INSTANCE.messageSuccess;
			// currentPointData supplies the analytics mission id for both outcomes.
			TalkingDataManager.OnPveWin (currentPointData.getTalkingDataMissionId ());
		} else {
			pveWarEndRequest.isSuccess = 0;
			TalkingDataManager.OnPveLose (currentPointData.getTalkingDataMissionId ());
		}
		pveWarEndRequest.homeExp = Player.Instance.homeExp;
		pveWarEndRequest.homeLevel = Player.Instance.levelHome;
		BeelzebubRpcClient.INSTANCE.SendAsync (pveWarEndRequest);
	}

	public void ChipsChoiced(byte t){
		ChipsMissionRequest cr = new ChipsMissionRequest ();
		cr.type = t;
		BeelzebubRpcClient.INSTANCE.SendAsync (cr);
	}

	public void ChipsMissionWarStart(int id){
		ChipWarStartRequest ch = new ChipWarStartRequest ();
		ch.id = id;
		BeelzebubRpcClient.INSTANCE.SendAsync (ch);
	}

	public void ChipsMissionReChioce(){
		ChipsMissionRequest cr = new ChipsMissionRequest ();
		// Sends the same request as ChipsChoiced, with the type fixed at 1.
		cr.type = 1;
		BeelzebubRpcClient.INSTANCE.SendAsync (cr);
	}

	public void ChipsMissionWarEnd(int id , bool result){
		ChipsWarEndRequest ch = new ChipsWarEndRequest ();
		ch.id = id;
		ch.result = result;
		BeelzebubRpcClient.INSTANCE.SendAsync (ch);
		// Job and task counters advance only for a won fight, and only after the request is sent.
		if (result) {
			Player.Instance.jobManage.addMoodWar ();
			Player.Instance.taskManage.accumAddLogic (17, 1, null);
		}
	}

	public void CrystalGetMission(){
		CrystalMissionRequest cr = new CrystalMissionRequest ();
		BeelzebubRpcClient.INSTANCE.SendAsync (cr);
	}

	public void CrystalResetMission(int rmb){
		CrystalResetRequest cr = new CrystalResetRequest ();
		cr.rmb = rmb;
		BeelzebubRpcClient.INSTANCE.SendAsync (cr);
	}

	public void CrystalReviveRobot(int rmb){
		CrystalReviveRequest cr = new CrystalReviveRequest ();
		cr.rmb = rmb;
		BeelzebubRpcClient.INSTANCE.SendAsync (cr);
	}

	public void CrystalNextLevel(int levelId){
		CrystalNextLevelRequest cr = new CrystalNextLevelRequest ();
		cr.levelId = levelId;
		BeelzebubRpcClient.INSTANCE.SendAsync (cr);
		Player.Instance.jobManage.addBergWar (levelId);
	}

	public static byte currentTreasureRequestType;

	public void TreasrueMission(byte type){
		TreasureRequest tr = new TreasureRequest ();
		tr.type = type;
		// Stored before the send. TreasureLandReset writes the same field.
		currentTreasureRequestType = type;
		BeelzebubRpcClient.INSTANCE.SendAsync (tr);
	}

	public void TreasrueMoneyEnd(int hp){
		TreasureMoneyEndRequest t = new TreasureMoneyEndRequest ();
		t.hp = hp;
		BeelzebubRpcClient.INSTANCE.SendAsync (t);
	}

	public void TreasrueExpEnd(int num){
		TreasureExpEndRequest t = new TreasureExpEndRequest ();
		t.num = num;
		BeelzebubRpcClient.INSTANCE.SendAsync (t);
	}

	public void TreasureLandReset(byte type , int rmb){
		TreasureLandResetRequest t = new TreasureLandResetRequest ();
		t.type = type;
		t.rmb = rmb;
		currentTreasureRequestType = type;
		BeelzebubRpcClient.INSTANCE.SendAsync (t);
	}
}
