/*
 * One career task from configuration. Its numeric type chooses which game event advances it and
 * how completion is judged. State values below 2 are in progress, 2 is done and 3 rewarded; some
 * counters need state exactly 1, others accept any state below 2. init must run once the fields
 * are loaded, since it splits mps into numbers, parses quality into q and upper-cases partSlot and
 * suitName for later comparison. complete tests the goal and raises a notice, and giveLogic pays
 * the parsed rewardStr once.
 */
using UnityEngine;
using System;

[Serializable]
public class CareerTask
{

	public int index;
	public int id;
	public int type;
	public string rewardStr;
	public string helpMenu;
	public int num;
	public int level;
	public string mps;
	public string quality;
	public string partSlot;
	public string suitName;

	private int q;
	private int q1;
	private int[] mpsList;

	public int indexShow;

	public int state;


	public int value;

	public CareerTask ()
	{
	}

	public void init ()
	{
		if (mps != null) {
			mpsList = GameTool.SplitString (mps, '-');
		}

		if (quality != null) {
			quality = quality.ToUpper ();
			// The spelling is corrected so Enum.Parse finds the SILVER member; a quality with no
			// matching QualityTYPE name makes Parse throw.
			if (quality.Equals ("SLIVER")) {
				quality = "SILVER";
			}
			q = (int)Enum.Parse (typeof(Constant.QualityTYPE), quality, true);
		}
		if (partSlot != null) {
			partSlot = partSlot.ToUpper ();
		}
		if (suitName != null) {
			suitName = suitName.ToUpper ();
		}


	}

	public void addValue0 (string c)
	{
		// partSlot must be set for type 0 tasks, since Equals is called on it; c is compared
		// case-sensitively against the upper-cased slot.
		if (state == 1 && type == 0 && Logic.isUnion == 0 && partSlot.Equals (c)) {
			value++;
		}
	}

	public void addValue5 ()
	{
		if (state == 1 && type == 5 && Logic.isUnion == 0) {
			value++;
		}
	}

	public void addValue6 ()
	{
		if (state == 1 && type == 6 && Logic.isUnion == 0) {
			value++;
		}
	}

	public void addValue7 (int a)
	{
		// Counts when the reported quality number is at least the required quality q.
		if (state == 1 && type == 7 && Logic.isUnion == 0 && a >= q) {
			value++;
		}
	}

	public void addValue8 ()
	{
		if (state == 1 && type == 8 && Logic.isUnion == 0) {
			value++;
		}
	}
	public void addValue10 ()
	{
		if (state == 1 && type == 10) {
			value++;
		}
	}
	public void addValue11 ()
	{
		if (state == 1 && type == 11) {
			value++;
		}
	}
	
	public void addValue13 ()
	{
		if (state == 1 && type == 13) {
			value++;
		}
	}

	public void addValue14 (int c)
	{
		if (state == 1 && type == 14) {
			value+=c;
		}
	}

	public void addValue18 ()
	{
		if (state == 1 && type == 18) {
			value++;
		}
	}

	public void addValue19 (int c)
	{
		if (state == 1 && type == 19 && level == c) {
			value++;
		}
	}

	public void addValue21 ()
	{
		if (state == 1 && type == 21) {
			value++;
			CheckWarMessage.INSTANCE.sendJobAction (Constant.JOB_9,null);
		}
	}

	public void addValue22 ()
	{
		if (state == 1 && type == 22) {
			value++;
		}
	}

	public void addValue1 ()
	{
		// Counts only when the selected robot is a full same-name set whose upper-cased head name
		// matches suitName.
		if (state < 2 && type == 1 && Logic.isUnion == 0) {
			//套装情况
			Robot r = Player.Instance.robotPlayer.selectRobot;
			if (r.isSameName ()) {
				string s = r.getParts (Constant.PartsTYPE.HEAD).getActorName ().ToUpper ();
				if (suitName.Equals (s)) {
					value++;
				}
			}
		}
	}

	public void addValue2 (string c)
	{
		if (state < 2 && type == 2 && Logic.isUnion == 0) {
			// c is parsed case-insensitively into a QualityTYPE and counts once it reaches q.
			q1 = (int)Enum.Parse (typeof(Constant.QualityTYPE), c, true);
			if (q1 >= q) {
				value++;
			}
		}
	}

	public void addValue4 (int c)
	{
		// Keeps the highest value reported instead of summing: reports 3, 7 and 5 leave value at
		// 7.
		if (state < 2 && type == 4 && value < c) {
			value = c;
		}
	}

	public void addValue12 (int c)
	{
		if (state < 2 && type == 12) {
			// Without mps every report counts; with mps only a report equal to its first number
			// counts.
			if(mpsList == null){
				value++;
			}else if (c == mpsList [0]) {
				value++;
			}
		}
	}

	public void addValue17 ()
	{
		if (state < 2 && type == 17) {
			value++;
		}
	}


	public void complete ()
	{
		// Types 3, 4, 15, 16 and 20 compare game state or value with their own target; other types
		// use num, where num 0 means one event suffices. Type 3 needs at least three mps numbers,
		// point id at index 1 and required pass level at index 2.
		if (state < 2) {
			if (type == 3) {
				PointData p = Player.Instance.pointManage.getPointData (mpsList [1]);
				if (p.passLevel >= mpsList [2]) {
					state = 2;
				}
			} else if (type == 4) {
				if (value >= level) {
					state = 2;
				}
			} else if (type == 15) {
				if (Player.Instance.cupType >= level) {
					state = 2;
				}
			} else if (type == 16) {
				if (Player.Instance.pointManage.getMission (mpsList [0]).getStartNum () >= num) {
					state = 2;
				}
			} else if (type == 20) {
				if (Player.Instance.levelHome >= level) {
					state = 2;
				}
			} else if (num == 0) {
				if (value >= 1) {
					state = 2;
				}
			} else if (value >= num) {
				state = 2;
			}

			// The notice fires only on the call that set state to 2, because the outer check
			// blocks later calls.
			if (state == 2) {
				//TISHI
				string s = Localization.instance.Get ("careerTask0") + indexShow;
				Player.Instance.addCjTIshi (1, s);
			}

		}
		
	}

	public void giveLogic ()
	{
		// rewardStr is a semicolon list of underscore fields: gold_50;berg_3_2 adds 50 through
		// addRmb and two of berg 3. Unknown kinds are skipped. State becomes 3 first, so a second
		// call pays nothing.
		if (state == 2) {
			state = 3;
			string[] temp = rewardStr.Split (';');
			for (int i = 0; i < temp.Length; i++) {
				string[] s = temp [i].Split ('_');
				if (s [0].Equals ("gold")) {
					Player.Instance.addRmb (int.Parse (s [1]), "CAREER_TASK");
				} else if (s [0].Equals ("cash")) {
					Player.Instance.addMoney (int.Parse (s [1]));
				} else if (s [0].Equals ("exp")) {
					Player.Instance.addExp (int.Parse (s [1]));
				} else if (s [0].Equals ("unpart")) {
					// unpart entries carry two numbers; the first goes to addPartsGame1 and the
					// second is the count added.
					Parts p = Player.Instance.partsDadaManage.addPartsGame1 (7, int.Parse (s [1]), 1, 0, null);
					Player.Instance.partsPlayer.addMyPartsNum (p, int.Parse (s [2]));
				} else if (s [0].Equals ("chip")) {
					Player.Instance.moodGame.addMood ("samename", int.Parse (s [1]));
				} else if (s [0].Equals ("berg")) {
					Player.Instance.bergGame.addBerg (int.Parse (s [1]), int.Parse (s [2]));
				} else if (s [0].Equals ("uncolor")) {
					Player.Instance.colorDataManage.sameColorNum += int.Parse (s [1]);
				}
			}
			Player.Instance.taskManage.setCurrentEvent ();
			DownloadMessage.INSTANCE.SendTaskReward (id);
		}
	}

	/// <summary>
	/// Parses the same format as giveLogic without paying anything. unpart and berg keep the whole
	/// entry string, and a repeated kind overwrites the earlier one.
	/// </summary>
	public TaskReward initReWard ()
	{
		TaskReward tr = new TaskReward ();
		string[] temp = rewardStr.Split (';');
		for (int i = 0; i < temp.Length; i++) {
			string[] s = temp [i].Split ('_');
			if (s [0].Equals ("gold")) {
				tr.rmbNum = int.Parse (s [1]);
			} else if (s [0].Equals ("cash")) {
				tr.moneyNum = int.Parse (s [1]);
			} else if (s [0].Equals ("exp")) {
				tr.expNum = int.Parse (s [1]);
			} else if (s [0].Equals ("unpart")) {
				tr.samePartstr = temp [i];
			} else if (s [0].Equals ("chip")) {
				tr.moodNum = int.Parse (s [1]);
			} else if (s [0].Equals ("berg")) {
				tr.bergstr = temp [i];
			} else if (s [0].Equals ("uncolor")) {
				tr.colorNum = int.Parse (s [1]);
			}
		}
		return tr;
	}
}
