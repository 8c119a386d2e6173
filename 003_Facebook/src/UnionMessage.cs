/*
 * Collects union, robot-upgrade, chat and showcase actions in one singleton; every method fills a
 * new request and passes it to BeelzebubRpcClient.INSTANCE.SendAsync. Methods that act on a robot
 * read Player.Instance.robotPlayer.selectNum at call time, so the robot selected at that moment is
 * the one sent. No state is kept between calls, and SendColor is the only method that also changes
 * local state.
 */
using UnityEngine;

public class UnionMessage {
	public static readonly UnionMessage INSTANCE = new UnionMessage();
	public void SendMyUnion(byte isCont){
		MUnionRequest msg = new MUnionRequest();
		msg.isCont = isCont;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}
	
	/// <summary>
	/// All six settings are copied one to one with no checks here, so values reach the request
	/// exactly as given.
	/// </summary>
	public void SendUnionCreate(string name, string country, int ifAddLevel, int ifAddCup, string unionIcon, string notice){
		UnionCreateRequest msg = new UnionCreateRequest();
		msg.name = name;
		msg.country = country;
		msg.ifAddLevel = ifAddLevel;
		msg.ifAddCup = ifAddCup;
		msg.unionIcon = unionIcon;
		msg.notice = notice;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}
	
	public void SendUnionAdd(long unionId){
		UnionAddRequest msg = new UnionAddRequest();
		msg.unionId = unionId;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}
	
	public void SendUnionSearch(int type, string ifStr){
		USearchRequest msg = new USearchRequest();
		msg.type = type;
		msg.ifStr = ifStr;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}
	
	public void SendUnionCheckOther(long unionId){
		checkUnionRequest msg = new checkUnionRequest();
		msg.unionId = unionId;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}
	
	public void SendUnionJob(int type, long uid){
		UnionJobRequest msg = new UnionJobRequest();
		msg.type = type;
		msg.uid = uid;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}
	
	public void SendUnionSet(string ifstr, string cont){
		UnionSetRequest msg = new UnionSetRequest();
		msg.ifstr = ifstr;
		msg.cont = cont;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}
	
	public void SendUnionTick(long uid){
		UTickRequest msg = new UTickRequest();
		msg.uId = uid;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}
	
	public void SendUnionQuit(){
		// UQuickRequest is what this quit method sends, and it carries no fields.
		UQuickRequest msg = new UQuickRequest();
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}
	
	public void SendChange(PartsChangeData partsData){
		UChangeRequest msg = new UChangeRequest();
		msg.partsData = partsData;
		// The robot id is the selection at call time; changing the selection later does not alter
		// a request already built.
		msg.robotId = Player.Instance.robotPlayer.selectNum;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}
	
	public void SendColor(int colorType, int color){
		UColorRequest msg = new UColorRequest();
		msg.robotId = Player.Instance.robotPlayer.selectNum;
		// The cast to short keeps only the low 16 bits; e.g. 70000 becomes 4464, while color stays
		// a full int.
		msg.colorType = (short)colorType;
		msg.color = color;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
		
		// addColor runs in this method straight after the send call and does not wait on any reply
		// handled here.
		Player.Instance.jobManage.addColor ();
	}
	
	public void SendUpdate(UpdateData data){
		UUpdateRequest msg = new UUpdateRequest();
		msg.robotId = Player.Instance.robotPlayer.selectNum;
		msg.data = data;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}
	
	public void SendCastOff(long gameId){
		ULossRequest msg = new ULossRequest();
		msg.gameId = gameId;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}
	
	public void SendDragEolve(Parts part, long gameId, Parts usePart, int useNum){
		DragTevRequest msg = new DragTevRequest();
		msg.robotId = Player.Instance.robotPlayer.selectNum;
		msg.part = part;
		msg.gameId = gameId;
		msg.usePart = usePart;
		msg.useNum = useNum;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}
	
	public void SendEolve(int type){
		UTevRequest msg = new UTevRequest();
		msg.robotId = Player.Instance.robotPlayer.selectNum;
		// type is narrowed to short as in SendColor, so only its low 16 bits are sent.
		msg.partType = (short)type;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}
	
	public void SendBreak(int type){
		UBreachRequest msg = new UBreachRequest();
		msg.robotId = Player.Instance.robotPlayer.selectNum;
		msg.partType = (short)type;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}
	
	public void SendGive(int type, GiveDate date){
		GiveRequest msg = new GiveRequest();
		// The cast to byte keeps the low 8 bits; e.g. 300 becomes 44.
		msg.type = (byte)type;
		msg.date = date;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}
	
	public void sendSendMes(string cont){
		SendMesQuest msg = new SendMesQuest();
		// type is fixed at 1 here, so callers choose only the content.
		msg.type = 1;
		msg.cont = cont;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}
	
	public void sendInittalk(byte type, long index){
		TalkRequest msg = new TalkRequest();
		msg.type = type;
		msg.index = index;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}
	
	public void sendSetIsTalk(byte type, long uid){
		SetIsTalkRequestt msg = new SetIsTalkRequestt();
		msg.type = type;
		msg.uId = uid;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}
	
	public void sendGiveRed(long redId){
		GiveRedRequest msg = new GiveRedRequest();
		msg.redId = redId;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}
	
	public void sendShow(int rId){
		ShowRequest msg = new ShowRequest();
		msg.robotId = rId;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}
	
	public void sendLoadShow(){
		LoadShowRequest msg = new LoadShowRequest();
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}
	
	public void sendShowOnce(long uid){
		ShowOnceRequest msg = new ShowOnceRequest();
		msg.uid = uid;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}
	
	/// <summary>
	/// Like sendLoadShow and sendInUnion, this sends a request with no fields set.
	/// </summary>
	public void sendDian(){
		DianRequest msg = new DianRequest();
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}
	
	public void sendLoadDian(){
		LoadDianRequest msg = new LoadDianRequest();
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}
	
	public void sendGetDian(long id){
		GiveDianRequest msg = new GiveDianRequest();
		msg.id = id;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}
	
	/// <summary>
	/// Two ids are sent as given: id fills the request's id and toId fills its toId.
	/// </summary>
	public void sendHelpDian(long id, long toId){
		HelpDianRequest msg = new HelpDianRequest();
		msg.id = id;
		msg.toId = toId;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}
	
	public void sendTips(long talkid){
		NewTipRequest msg = new NewTipRequest();
		msg.talkId = talkid;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}
	
	public void sendInUnion(){
		InRequest msg = new InRequest();
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}
	
	public void sendGetMd5Talk(){
		GetMd5Request msg = new GetMd5Request();
		// The content comes from TalkNet.INSTANCE.cont at call time, not from a parameter.
		msg.cont = TalkNet.INSTANCE.cont;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}
	
	public void sendTG(string ss){
		TgRequest msg = new TgRequest();
		msg.str = ss;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}
	
	public void sendInv(byte isWar, long uid){
		InvRequest msg = new InvRequest();
		// isWar fills the request's type field and uid fills its longId field.
		msg.type = isWar;
		msg.longId = uid;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}
	
	/// <summary>
	/// sendInvRead and sendInvDel send the same single union id and differ only in request type.
	/// </summary>
	public void sendInvRead(long unionID){
		InvReadRequest msg = new InvReadRequest();
		msg.unionId = unionID;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}
	
	public void sendInvDel(long unionID){
		InvDelRequest msg = new InvDelRequest();
		msg.unionId = unionID;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}
	
	public void sendEnergy(Robot r){
		EnergyRequest msg = new EnergyRequest();
		// Copies the robot's id and current unionEnergy at call time, so r must not be null.
		msg.rId = r.id;
		msg.unionEnergy = r.unionEnergy;
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}
}
