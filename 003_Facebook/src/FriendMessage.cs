/*
 * Sends friend, gift, tutorial, new-item and game-record requests through the shared
 * BeelzebubRpcClient.INSTANCE. For tutorial steps it also logs an analytics event through
 * TalkingDataManager straight after the send, without waiting for any reply.
 */
using System.Collections .Generic;

public class FriendMessage{
	public static readonly FriendMessage INSTANCE = new FriendMessage ();

	public FriendMessage (){}

	public void SendLoadFriend(){
		LoadFriendRequest l = new LoadFriendRequest ();
		// The request's list is taken from Player.Instance.friendlist at call time.
		l.list = Player.Instance.friendlist;
		BeelzebubRpcClient.INSTANCE.SendAsync (l);
	}

	public void SendFriendCont(){
		FriendContRequest f = new FriendContRequest ();
		BeelzebubRpcClient.INSTANCE.SendAsync (f);
	}

	public void SendGiveWear(long uid){
		GiveWearRequest g = new GiveWearRequest ();
		g.UID = uid;
		BeelzebubRpcClient.INSTANCE.SendAsync (g);
	}

	public void SendGetWear(int type , long giftId){
		GetWearRequest g = new GetWearRequest ();
		g.type = type;
		g.giftId = giftId;
		BeelzebubRpcClient.INSTANCE.SendAsync (g);
	}

	public void SendLoadGift(){
		LoadGiftRequest l = new LoadGiftRequest ();
		BeelzebubRpcClient.INSTANCE.SendAsync (l);
	}

	public void SendFaceBookId(){
		FaceBookIdRequest fb = new FaceBookIdRequest ();
		BeelzebubRpcClient.INSTANCE.SendAsync (fb);
	}

	public void SendFaceBookImage(){
		FaceBookImageRequest fi = new FaceBookImageRequest ();
		BeelzebubRpcClient.INSTANCE.SendAsync (fi);
	}

	public void SendTeach(int id , int type){
		TeachRequest tr = new TeachRequest ();
		tr.id = id;
		tr.type = type;
		BeelzebubRpcClient.INSTANCE.SendAsync (tr);
		// The event key joins id and type with an underscore, so id 3 and type 2 give Teach:3_2.
		TalkingDataManager.OnEvent ("Teach:" + id + "_" + type);
	}

	public void SendTeachDH(int id){
		TeachDHRequest tr = new TeachDHRequest ();
		tr.id = id;
		BeelzebubRpcClient.INSTANCE.SendAsync (tr);
		TalkingDataManager.OnEvent ("TeachDH:" + id);
	}

	public void SendTeachMenu(string mstr){
		TeachMenuRequest tr = new TeachMenuRequest ();
		tr.str = mstr;
		BeelzebubRpcClient.INSTANCE.SendAsync (tr);
		// The menu string is used unchanged both in the request and after TeachMenu: in the event
		// key.
		TalkingDataManager.OnEvent ("TeachMenu:" + mstr);
	}

	public void SendNewRobot(){
		NewRobotRequest r = new NewRobotRequest ();
		BeelzebubRpcClient.INSTANCE.SendAsync (r);
	}

	public void SendNewParts(){
		NewPartsRequest p = new NewPartsRequest ();
		BeelzebubRpcClient.INSTANCE.SendAsync (p);
	}

	public void SendGameRecortLoad(int  select){
		GameRecordRequest gr = new GameRecordRequest ();
		// The byte cast keeps only the low 8 bits, so select values above 255 wrap.
		gr.select = (byte)select;
		BeelzebubRpcClient.INSTANCE.SendAsync (gr);

	}
}
