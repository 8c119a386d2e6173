/*
 * Sends a job action whose body layout depends on actionType. Type 3 sends a robot's playerId and
 * id, 20 sends the mission id plus a fixed byte 1, and 25 sends the comment state. Types 100 and
 * above send a list of int triples followed by a four-int trailer. Any other value sends only the
 * type.
 */
using System.Collections.Generic;
using UnityEngine;


public class JobActionRequest : GameRequest {
	
	public int actionType;
	
	public int end1 = 10;
	public int end2 = 1;
	public int end3 = 30;
	public int check = 47;
	
	public Robot r;
	
	public List<int[]> wearMesList;

	public override short CommandID ()
	{
		return CmdID.CMD_JOBACTION;
	}
	
	public override byte isReSend ()
	{
		return 1;
	}
	
	protected override void EncodeBody (IGameOutput output) {
		output.PutInt(actionType);
		if (actionType == 3) {
			output.PutLong(r.playerId);
			output.PutInt(r.id);
		}else if(actionType == 20){
			output.PutInt(Player.Instance.pveMissionId);
			output.PutByte(1);
		}else if(actionType == 25){
			output.PutInt(Player.Instance.commentState);
		}else if(actionType >= 100){
			// E.g. type 101 with two entries writes 101, 2, six ints, the other player's uid, then
			// end1, end2, end3 and check.
			output.PutInt(wearMesList.Count);
			for(int i =0;i<wearMesList.Count;i++){
				output.PutInt(wearMesList[i][0]);
				output.PutInt(wearMesList[i][1]);
				output.PutInt(wearMesList[i][2]);
			}
			if(actionType == 101){
				output.PutLong(Player.Instance.otherData.uid);
			}
			output.PutInt(end1);
			output.PutInt(end2);
			output.PutInt(end3);
			output.PutInt(check);
		}
	}
}
