/*
 * Sends a battle-result check: a header of ddd, type and isPvp, then checksums built from robot
 * stats. Type 0 or 2 folds the my.atklist robots and the boss list into one long each. Type 1
 * writes one record per entry of FightSceneManager.instance.warEndValidate. Every checksum
 * subtracts BeelzebubRpcClient.INSTANCE.messageCheck as it stands when the body is encoded.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 发送对战结果的验证请求
/// </summary>
public class CheckWarRequest : GameRequest {
	
	public byte isPvp;
	public RobotPlayer my;
	
	public List<Robot> boss;
	
	private List<Robot> myWarList;
	private List<Robot> otherWarList;
	public byte  type; //0 正常   1 竞技场   2boss
	 private long checkAtk = 0;
	private long checkDef = 0;
	
	private int atk;
	private int def;
	private int hp;
	private int crit;
	/// <summary>
	/// Multiplier in every checksum term, and also the first int of the body.
	/// </summary>
	public int ddd = 11;
	public override short CommandID ()
	{
		return CmdID.CMD_CHECKWAR;
	}
	
	public override byte isReSend ()
	{
		return 1;
	}
	
	protected override void EncodeBody (IGameOutput output) {
		output.PutInt(ddd);
		output.PutByte(type);
		output.PutByte(isPvp);
		// Any other type leaves the body at just the three header fields.
		if(type == 0 || type == 2)
		{
			myWarList=my.atklist ;
			for( int i = 0 ;i < myWarList.Count ; i++)
			{
				
				atk = myWarList[i].BaseAtk;
				def = myWarList[i].BaseDef;
				hp = myWarList[i].BaseHp;
				crit = myWarList[i].BaseCrit;
				// Per robot: crit + (hp/10)*ddd - def*ddd - atk*ddd, with the division done first;
				// e.g. crit 5, hp 1000, def 20, atk 30 and ddd 11 give 5 + 1100 - 220 - 330 = 555.
				checkAtk += crit + hp / 10*ddd  - def*ddd - atk*ddd;	
			}
			// messageCheck is subtracted once per list, after the loop.
			checkAtk += -BeelzebubRpcClient.INSTANCE.messageCheck ;
			output.PutLong(checkAtk);
			
			otherWarList=boss ;
			for( int i = 0 ;i < otherWarList.Count ; i++)
			{
				
				atk = otherWarList[i].BaseAtk;
				def = otherWarList[i].BaseDef;
				hp = otherWarList[i].BaseHp;
				crit = otherWarList[i].BaseCrit;
				checkDef += crit + hp / 10*ddd  - def*ddd - atk*ddd;	
			}
			checkDef += -BeelzebubRpcClient.INSTANCE.messageCheck ;
			output.PutLong(checkDef);
		} 
		else if(type == 1)
		{
			output.PutInt(FightSceneManager.instance.warEndValidate.Count);
			foreach(List<int> li in FightSceneManager.instance.warEndValidate)
			{
				// Each entry needs seven ints: three written as they are, then atk, def, hp and
				// crit.
				output.PutInt(li[0]);		
				output.PutInt(li[1]);		
				output.PutInt(li[2]);	
				
				atk = li[3];
				def = li[4];
				hp = li[5];
				crit = li[6];
				// In this branch checkAtk is replaced for each record, not summed.
				checkAtk = crit + hp / 10*ddd  - def*ddd - atk*ddd
					- BeelzebubRpcClient.INSTANCE.messageCheck ;
		
				output.PutLong(checkAtk);
			}
		}
		
		
		

	}
	
	/// <summary>
	/// Needs EncodeBody's type 0/2 branch to have run first, since only that branch assigns
	/// myWarList and otherWarList. It logs the current Atk/Def/Hp/Crit, not the Base stats, and
	/// lists the other side's buffers only when isPvp is 1.
	/// </summary>
	private void DebugString(){
		Debug.Log("isPvp:" + isPvp);
		Debug.Log("mycount:" + myWarList.Count);
		for (int i = 0; i < myWarList.Count; i++) {
			string mystr = i+"myrobot:";
			mystr += "playerId:" + myWarList[i].playerId;
			mystr += "id:" + myWarList[i].id;
			mystr += "atk:" + myWarList[i].Atk;
			mystr += "def:" + myWarList[i].Def;
			mystr += "hp:" + myWarList[i].Hp;
			mystr += "crit:" + myWarList[i].Crit;
			List<Buffer> buffers = myWarList[i].getWarBuffer();
			if(buffers ==null)
			{
				mystr += "bufferNum:" + 0;
			}
			else
			{
				mystr += "bufferNum:" + buffers.Count;
				for (int j=0; j<buffers.Count; j++)
				{
					mystr += "bufferId:" + buffers[j].id;
					mystr += "buffervalues:" + buffers[j].values;
					mystr += "buffervaluesTwo:" + buffers[j].ifnum;
					mystr += "bufferSourse:" + buffers[j].bufferSourse;
				}
			}
			
		}
		Debug.Log("otherWarcount:" + otherWarList.Count);
		for (int i = 0; i < otherWarList.Count; i++) {
			string mystr = i+"otherRobot:";
			mystr += "playerId:" + otherWarList[i].playerId;
			mystr += "id:" + otherWarList[i].id;
			mystr += "atk:" + otherWarList[i].Atk;
			mystr += "def:" + otherWarList[i].Def;
			mystr += "hp:" + otherWarList[i].Hp;
			mystr += "crit:" + otherWarList[i].Crit;
			if(isPvp == 1)
			{
				List<Buffer> buffers = otherWarList[i].getWarBuffer();
				if(buffers ==null)
				{
					mystr += "bufferNum:" + 0;
				}
				else
				{
					mystr += "bufferNum:" + buffers.Count;
					for (int j=0; j<buffers.Count; j++)
					{
						mystr += "bufferId:" + buffers[j].id;
						mystr += "buffervalues:" + buffers[j].values;
						mystr += "buffervaluesTwo:" + buffers[j].ifnum;
						mystr += "bufferSourse:" + buffers[j].bufferSourse;
					}
				}
			}
			Debug.Log(mystr);
		}
		
	}
}
