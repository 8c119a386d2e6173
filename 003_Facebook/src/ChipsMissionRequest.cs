using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Requests the boss-chip mission list; a non-zero type marks the call as a reset so the response
/// refreshes the panel.
/// </summary>
public class ChipsMissionRequest : GameRequest
{
	public byte type;

	public static bool isLoading = false ;

	public override short CommandID()
	{
		return CmdID.CMD_CHIPS_MISSION_LIST;
	}

	public override byte isReSend()
	{
		return 1;
	}

	/// <summary>
	/// The type byte goes first, then the player's current rmb, so the server reads them in that
	/// order.
	/// </summary>
	protected override void EncodeBody(IGameOutput output)
	{
		output.PutByte(type);
		output.PutInt(Player.Instance.rmb);

		// The flag is static and is read by ChipsMissionResponse.Logic, so it must be set before
		// the reply arrives.
		if(type == 0)
		{
			isLoading = false;		
		}
		else
		{
			isLoading = true;
		}
	}
}

public class ChipsMissionResponse : GameResponse
{
	public override short CommandID()
	{
		return CmdID.CMD_CHIPS_MISSION_LIST;
	}
	
	/// <summary>
	/// Fields are read strictly in wire order; adding, removing or reordering any read shifts every
	/// later field.
	/// </summary>
	protected override void DecodeBody(IGameInput input)
	{
		bool isOk = input.GetBoolean();
		// On failure nothing is read and no activity entry is added, but a pending load step (of the
		// logo or of a scene load) still moves on.
		if (!isOk)
		{
			if (Load.isSendMessage)
			{
				Load.count++;
				Load.isSendMessage = false;
			}
			LogoLogic.startLoadScenes = false;
			return;
		}

		//活动开启的等级 
		int needLv = input.GetInt();
		GameActivityData deathWheel = new GameActivityData();
		deathWheel.needLevel = needLv;
		deathWheel.ID = GameActivityManage.Activity.DeathWheel;
		// A new activity entry is appended on every successful reply, so repeated calls add
		// duplicates to the list.
		Player.Instance.gameActivityManage.gameActivityList.Add(deathWheel);

		//重置消耗的rmb
		ChipMissonNew.resetRmb = input.GetInt();	

		//全部搜索
		CMData cm = new CMData();
		cm.totalTimes  = input.GetInt();	//碎片每日可搜索次数
		cm.passTimes   = input.GetInt();	//碎片每日已搜索次数
		cm.level   	   = input.GetInt();	//boss等级
		// The list is replaced before the single entry is added, so it always holds exactly one
		// item after decoding.
		Player.Instance.chipsMissionList = new List<CMData>() ; //每次刷新都将原来的数据清楚
		cm.chipName        = input.GetString();//芯片名称
		cm.backgroundName  = input.GetString();//背景
		cm.rankScore  	   = input.GetInt() ;//经验值
		cm.bossAtk 		   = input.GetInt() ;//攻击
		cm.bossDef 		   = input.GetInt() ;//防御
		cm.bossHp  		   = input.GetInt() ;//血量
		cm.bossCrit 	   = input.GetInt() ;//暴击 

		cm.bossScale  	   = input.GetInt() ;//角色缩放
		cm.weaponType 	   = input.GetInt() ;//武器类型

		cm.fieldName = input.GetString()  ;//场
		cm.fieldOther = input.GetString() ;//场

		//AiData
		cm.bossData.aiStr = input.GetString()  ;//AI
		cm.bossData.actionStr = input.GetString();

		cm.bossData.timeCrazyTime = input.GetInt()     ;//倒计时疯狂时间  
		// Values sent as hundredths become floats here, e.g. 150 becomes 1.5.
		cm.bossData.timeCrazyScale = input.GetInt()/100f ;//倒计时疯狂缩放   

		cm.bossData.hpCrazyHp = input.GetInt()/100f    ;//血量疯狂值
		cm.bossData.hpCrazyTime = input.GetInt()     ; //血量疯狂时间
		cm.bossData.hpCrazyScale= input.GetInt()/100f  ;//血量疯狂缩放
		cm.bossData.hpCrazySpeed = input.GetInt()/100f ;//血量疯狂速度

		cm.bossData.animSpeed   =   input.GetInt()/100f ;//动画播放倍速
		cm.bossData.isEndure    = input.GetBoolean()    ;//是否永动机
		cm.bossData.isStartCrazy = input.GetBoolean()   ;//是否一出动就疯狂

		// Not sent by the server; always set to "0" on the client.
		cm.bossData.levelX = "0";  //要求lv X
		cm.chipNum 		   = input.GetInt() ;//数量
		//把一个装载了 服务器传来数据的cm 放入 这个集合中
		Player.Instance.chipsMissionList.Add(cm);
		
		Logic();
	}
	
	protected override void Logic()
	{	 
		//界面刷新
		if(ChipsMissionRequest.isLoading)
		{
			ChipMissonNew.instance.Init();
			//提示
			if(TipsLogic.getTipsLogic() != null)
			{   
				
				TipsLogic.getTipsLogic().addTips1(Localization.instance.Get("activityresetsuccess"));
			}
		}
		// Progress only advances when a load-step message is pending, so a reset during play does
		// not bump the counter.
		if (Load.isSendMessage)
		{
			Load.count++;
			Load.isSendMessage = false;
		}
		LogoLogic.startLoadScenes = false ;	
	}
}
