/*
 * Sends the requests that download account data, robots, parts, notices, tasks, gifts and rewards.
 * Most of them are empty request objects handed straight to BeelzebubRpcClient.INSTANCE.SendAsync.
 * No method here waits for or reads a reply, so any result must arrive through the client's own
 * response handling. Only a few methods fill fields: the language for job and notice lists, a
 * notice id, a task id, or reward amounts.
 */
using UnityEngine;

public class DownloadMessage {
	public static readonly DownloadMessage INSTANCE = new DownloadMessage ();

	public DownloadMessage (){}

	public void SendLogin(){
		LoginRequest loginRequest = new LoginRequest ();
		BeelzebubRpcClient.INSTANCE.SendAsync (loginRequest);
	}

	public void SendDownloadUser(){
		DownloadUserRequest downloadUserRequest = new DownloadUserRequest ();
		BeelzebubRpcClient.INSTANCE.SendAsync (downloadUserRequest);
	}

	public void SendDownLoadRobot(){
		DownLoadRobotRequest downLoadRobotRequest = new DownLoadRobotRequest ();
		BeelzebubRpcClient.INSTANCE.SendAsync (downLoadRobotRequest);
	}

	public void SendDownLoadParts(){
		DownLoadPartsRequest downLoadPartsRequest = new DownLoadPartsRequest ();
		BeelzebubRpcClient.INSTANCE.SendAsync (downLoadPartsRequest);
	}

	public void SendDownLoadPoints(){
		DownPointsRequest downPointsRequest = new DownPointsRequest ();
		BeelzebubRpcClient.INSTANCE.SendAsync (downPointsRequest);
	}

	public void SendActivityCont(){
		ActivityRequest activityRequest = new ActivityRequest ();
		BeelzebubRpcClient.INSTANCE.SendAsync (activityRequest);
	}

	public void SendAchieve(){
		AchieveRequest achieveRequest = new AchieveRequest ();
		BeelzebubRpcClient.INSTANCE.SendAsync (achieveRequest);
	}

	public void SendDownLoadJob(){
		JobRequest jr = new JobRequest ();
		// Job and notice downloads carry Localization.instance.currentLanguage as read at call
		// time, so they use whatever language is current when called.
		jr.language = Localization.instance.currentLanguage;
		BeelzebubRpcClient.INSTANCE.SendAsync (jr);
	}
	public void SendDownLoadNotice(){
		DownLoadNoticeRequest r = new DownLoadNoticeRequest ();
		r.language = Localization.instance.currentLanguage;
		BeelzebubRpcClient.INSTANCE.SendAsync (r);
	}

	/// <summary>
	/// Read and give requests identify a notice only by its long id.
	/// </summary>
	public void SendReadNotice(long id){
		ReadNoticeRequest r = new ReadNoticeRequest ();
		r.id = id;
		BeelzebubRpcClient.INSTANCE.SendAsync (r);
	}

	public void SendNoticeGive(long id){
		NoticeGiveRequest r = new NoticeGiveRequest ();
		r.id = id;
		BeelzebubRpcClient.INSTANCE.SendAsync (r);
	}

	public void SendGoodsList(){
		GoodsListRequest r = new GoodsListRequest ();
		BeelzebubRpcClient.INSTANCE.SendAsync (r);
	}

	public void SendMood(){
		MoodRequest r = new MoodRequest ();
		BeelzebubRpcClient.INSTANCE.SendAsync (r);
	}

	public void SendDownLoadSpareRobot(){
		SpareRobotRequest s = new SpareRobotRequest ();
		BeelzebubRpcClient.INSTANCE.SendAsync (s);
	}

	public void SendDownLoadBerg(){
		BergRequest b = new BergRequest ();
		BeelzebubRpcClient.INSTANCE.SendAsync (b);
    }

	public void SendDownLoadTask(){
		TaskLoadRequest tr = new TaskLoadRequest ();
		BeelzebubRpcClient.INSTANCE.SendAsync (tr);

	}
	

	public void SendTaskReward(int id){
		TaskRewardRequest t = new TaskRewardRequest();
		t.id = id;
		BeelzebubRpcClient.INSTANCE.SendAsync (t);
		// The analytics event is logged straight after SendAsync without waiting for a reply,
		// keyed as CareerTask: plus the id, for example CareerTask:7.
		TalkingDataManager.OnEvent ("CareerTask:" + id.ToString());
	}

	public void SendDownGift(){
		DownGiftRequest d = new DownGiftRequest ();
		BeelzebubRpcClient.INSTANCE.SendAsync (d);
	}

	public void SendGiveReward(int id , long money , int rmb){
		GiveLRewadRequest gr = new GiveLRewadRequest ();
		// The id argument travels as dayId. Money and rmb are the caller's values and are not read
		// from Player.
		gr.dayId = id;
		gr.money = money;
		gr.rmb = rmb;
		BeelzebubRpcClient.INSTANCE.SendAsync (gr);
	}

	public void SendTest(){
		TestRequest tr = new TestRequest ();
		BeelzebubRpcClient.INSTANCE.SendAsync (tr);
	}
}
