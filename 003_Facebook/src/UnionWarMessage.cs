/*
 * Sends union-war requests through BeelzebubRpcClient.INSTANCE. Most methods take their arguments
 * directly. FightStart instead reads the line and point stored in unionWarLineId and
 * unionWarPointId, so those fields must be set on INSTANCE before it is called.
 */
using UnityEngine;

public class UnionWarMessage {
	public static readonly UnionWarMessage INSTANCE = new UnionWarMessage();

	/// <summary>
	/// Both are 0 until assigned. Only FightStart reads them; SetBoss, SetPlayer and GetPointData
	/// take line and point as parameters.
	/// </summary>
	public byte unionWarLineId;
	public byte unionWarPointId;
	/*
	 * 查询军团作战状态
	 */
	public void GetWarState(){
		UnionWarStateRequest msg = new UnionWarStateRequest();
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}

	/*
	 * 申请军团作战
	 */
	public void RegistWar(){
		UnionWarRegistRequest msg = new UnionWarRegistRequest();
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}

	/*
	 * 查询战场状态
	 */
	public void GetFieldState(){
		UnionWarFieldRequest msg = new UnionWarFieldRequest();
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}

	/*
	 * 设置boss
	 */
	public void SetBoss(byte line , byte point , byte boss){
		UnionWarSetBossRequest msg = new UnionWarSetBossRequest();
		msg.lineId = line;
		msg.pointId = point;
		// Line, point and boss are single bytes, so each is limited to 0 through 255.
		msg.bossId = boss;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}

	/*
	 * 派出军团成员
	 */
	public void SetPlayer(byte line , byte point , long playerId){
		UnionWarSetPlayerRequest msg = new UnionWarSetPlayerRequest();
		msg.lineId = line;
		msg.pointId = point;
		msg.playerId = playerId;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}

	/*
	 * 查询赛事战报
	 */
	public void GetResultList(){
		UnionWarResultListRequest msg = new UnionWarResultListRequest();
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}

	/*
	 * 查询据点数据
	 */
	public void GetPointData(bool ownSide , byte line , byte point){
		UnionWarPointDataRequest msg = new UnionWarPointDataRequest();
		msg.ownSide = ownSide;
		msg.lineId = line;
		msg.pointId = point;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}

	/*
	 * 战斗开始
	 */
	public void FightStart(){
		UnionWarStartRequest msg = new UnionWarStartRequest();
		msg.lineId = unionWarLineId;
		msg.pointId = unionWarPointId;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}

	/*
	 * PVP战斗结束
	 */
	public void PvpOver(int wins){
		// PvpOver sends a win count and PveOver sends an hp value; neither uses the stored line or
		// point.
		UnionWarOverPvpRequest msg = new UnionWarOverPvpRequest();
		msg.wins = wins;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}

	/*
	 * PVE战斗结束
	 */
	public void PveOver(int hp){
		UnionWarOverPveRequest msg = new UnionWarOverPveRequest();
		msg.hp = hp;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}

	/*
	 * 查询个人军团作战状态
	 */
	public void GetStatus(){
		UnionWarStatusRequest msg = new UnionWarStatusRequest();
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}

}
