/*
 * One daily job. value counts progress toward complteValue; complte moves state from 0 to 1 and
 * shows a notice, and giveJobRmb pays the reward once and moves state to 2. init must run before
 * payout, because it builds the reward array whose first field is the reward kind.
 */
using UnityEngine;
using System;

[Serializable]
public class Job
{
	public int id;
	public int state; //0进行中 1完成但未领取  2 已领取
	public int rewardRmb; //0钻石 1秘密碎片 2工资 3功勋 4零件
	public int value;
	public int complteValue;
	public int weapon;
	public string cont;
	public string rewardstr;
	public string[] reward;

	public Job ()
	{
	}

	public void init ()
	{
		if (rewardstr != null) {
			// Only the first semicolon entry is used.
			rewardstr = rewardstr.Split (';') [0];
			reward = rewardstr.Split ('_');
			// For kind 1 the fields after the second are id and count pairs whose counts are
			// summed into reward[1], so 1_0_7_2_9_3 gives 5.
			if (reward [0].Equals ("1")) {
				//秘密碎片：ID--NUM-ID--NUM   
				int n = 0;
				for (int i = 2; i < reward.Length; i = i + 2) {
					n += int.Parse (reward [i + 1]);
				}
				reward [1] = n.ToString ();
			}

			// Kind 4 swaps the second and third fields, so reward[1] holds the field that
			// giveJobRmb uses as the part count.
			if(reward [0].Equals ("4")){
				string n = reward[1];
				reward[1] = reward[2];
				reward[2] = n;
			}

		} else {
			// Without rewardstr the job pays kind 0 with amount 0.
			reward = new string[2];
			reward [0] = "0";
			reward [1] = "0";
		}
	}

	public void complte ()
	{
		if (state == 0 && value >= complteValue) {
			state = 1;
			string s = Localization.instance.Get("jobName");
			Player.Instance.addCjTIshi(1, s);
		}
	}

	public int getComplteValue ()
	{
		return complteValue;
	}

	public void giveJobRmb ()
	{
		// Kinds 0 to 5 each go to a different player store; any other kind only changes state and
		// still calls sendJobRmb.
		if (state == 1) {
			state = 2;
			if (reward [0].Equals ("0")) {
				Player.Instance.addRmb (int.Parse (reward [1]), "DAILYJOB_GET");
			} else if (reward [0].Equals ("1")) {
//				0'秘密碎片：ID---NUM 
				for (int i = 2; i < reward.Length; i=i+2) {
					Player.Instance.bergGame.addBerg (int.Parse (reward [i]), int.Parse (reward [i+1]));
				}
			} else if (reward [0].Equals ("2")) {
				Player.Instance.addMoney (int.Parse (reward [1]));
			} else if (reward [0].Equals ("3")) {
				Player.Instance.addExp (int.Parse (reward [1]));
			} else if (reward [0].Equals ("4")) {
				Parts p = Player.Instance.partsDadaManage.addPartsGame1 (7, 0, 1, 0, null);
				Player.Instance.partsPlayer.addMyPartsNum (p, int.Parse (reward [1]));
			} else if (reward [0].Equals ("5")) {
				Player.Instance.moodGame.addMood ("samename", int.Parse (reward [1]));
			}

			CheckWarMessage.INSTANCE.sendJobRmb (id);
		}
	}
	
}
