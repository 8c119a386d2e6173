/*
 * Keeps the running counters behind achievements in one 46-slot long array, indexed by raw numbers
 * or by Constant.ACHIEVE_* values. Game events call the add methods. These bump or raise a slot
 * and then call Player.Instance.achieveGame.completeAchieve, so achievements are rechecked at
 * once; several also notify jobs or send a job action. Most parts counters are left alone when
 * Logic.isUnion is 1. Some slots only grow, some keep the highest value seen, and a few are
 * overwritten with a current figure such as the friend count or home level.
 */
using UnityEngine;
using System.Collections.Generic;

public class AchieveNum
{
	/// <summary>
	/// Valid indexes are 0 to 45; any index outside that throws IndexOutOfRangeException.
	/// </summary>
	public long[] achieveNumList = new long[46];
	private Dictionary<Constant.QualityTYPE,byte> createQualityMap = new Dictionary<Constant.QualityTYPE, byte> ();

	public AchieveNum ()
	{
	}

	public long getNum (int type)
	{
		return achieveNumList [type];
	}

	/// <summary>
	/// Each position holding 1 adds that position, cast to QualityTYPE, as a key; a second call
	/// that marks an already added position throws on the duplicate Add.
	/// </summary>
	public void initCreateQualityMap (byte[] num)
	{
		for (int i = 0; i < num.Length; i++) {
			if (num [i] == 1) {
				createQualityMap.Add ((Constant.QualityTYPE)i, 0);
			}
		}
	}
	public long getHireRobotNum()
	{
		return achieveNumList[Constant.ACHIEVE_29];
	}
	//----------------------------------战斗

	public long getPvpDefSuccessNum ()
	{
		return achieveNumList [Constant.ACHIEVE_15];
	}

	public long getPvpAtkSuccessNum ()
	{
		return achieveNumList [Constant.ACHIEVE_14];
	}

	public long getPvpDestroyRobotNum ()
	{
		return achieveNumList [Constant.ACHIEVE_16];
	}

	//------------------界面操作
	public void initFriendNum ()
	{
		// The slot is overwritten rather than incremented, so it always mirrors the current friend
		// list size.
		achieveNumList [Constant.ACHIEVE_31] = Player.Instance.friendlist.Count;
	}

	//---------------零件******
	public void addPartsNum (int quality)
	{
		if (Logic.isUnion == 1) {
			return;
		}
		// Slot 2 counts every part. Slots 3 to 5 also count qualities 2, 3 and 4, and any other
		// quality adds only to slot 2.
		achieveNumList [2]++;
		if (quality == 2) {
			achieveNumList [3]++;
		} else if (quality == 3) {
			achieveNumList [4]++;
		} else if (quality == 4) {
			achieveNumList [5]++;
		}
		Player.Instance.achieveGame.completeAchieve ();
	}

	public void addPartsNumTev (int quality)
	{
		if (Logic.isUnion == 1) {
			return;
		}
		// Same quality tally as addPartsNum, but the total in slot 2 is left unchanged.
		if (quality == 2) {
			achieveNumList [3]++;
		} else if (quality == 3) {
			achieveNumList [4]++;
		} else if (quality == 4) {
			achieveNumList [5]++;
		}
		Player.Instance.achieveGame.completeAchieve ();
	}

	public void addPartsMaxLevel (int quality, int level)
	{
		if (Logic.isUnion == 1) {
			return;
		}
		// Slot 7 keeps the highest part level seen. Slots 8 to 12 keep the highest level per
		// quality 0 to 4: quality 2 at level 9 raises slot 10 only if it held less than 9. Other
		// qualities touch only slot 7.
		if (level > achieveNumList [7]) {
			achieveNumList [7] = level;
		}
		for (int i = 0; i < 5; i++) {
			if (quality == i && level > achieveNumList [i + 8]) {
				achieveNumList [i + 8] = level;
			}
		}
		Player.Instance.achieveGame.completeAchieve ();
	}

	public void addkillHitRobotNum ()
	{
		achieveNumList [Constant.ACHIEVE_27]++;
		Player.Instance.achieveGame.completeAchieve ();
		CheckWarMessage.INSTANCE.sendJobAction (4, null);
	}

	public void addletRobotNum ()
	{
		achieveNumList [Constant.ACHIEVE_30]++;
		Player.Instance.achieveGame.completeAchieve ();
	}

	public void addHireRobotNum ()
	{
		achieveNumList [Constant.ACHIEVE_29]++;
		Player.Instance.achieveGame.completeAchieve ();
	}

	public void addpveGetMoneyNum (int money)
	{
		achieveNumList [Constant.ACHIEVE_32] += money;
		Player.Instance.achieveGame.completeAchieve ();
	}

	public void addfrientGiveNum ()
	{
		achieveNumList [Constant.ACHIEVE_45]++;
		Player.Instance.achieveGame.completeAchieve ();
	}

	public void addpartsColorNum (int quality, int num)
	{
		if (Logic.isUnion == 1) {
			return;
		}
		// ACHIEVE_39 always grows by num. With num 1 only the ACHIEVE_40 + quality slot gains one.
		// Otherwise every non-weapon part on the selected robot adds one to slot 40 plus its
		// quality, whatever num is.
		achieveNumList [Constant.ACHIEVE_39] += num;
		if (num == 1) {
			for (int i = 0; i < 5; i++) {
				if (quality == i) {
					achieveNumList [i + Constant.ACHIEVE_40] += num;
				}
			}
		} else {
			Robot r = Player.Instance.robotPlayer.selectRobot;
			Dictionary<Constant.PartsTYPE,Parts> map = r.getPartsMap ();
			foreach (Parts p in map.Values) {
				if (p.type != Constant.PartsTYPE.WEAPON) {
					achieveNumList [p.getActorQualityToInt () + 40]++;
				}
			}
		}

		Player.Instance.achieveGame.completeAchieve ();
	}

	/// <summary>
	/// Counts only when isSuccess equals Constant.ACHIEVE_1. Weapon types in the attack list are
	/// collected as distinct keys first, so each type counts once per battle however many robots
	/// carry it. Types outside DOUBLE, HEAVY, SHIELD and GUN share ACHIEVE_38.
	/// </summary>
	private void warSuccessLogic (byte isSuccess)
	{
		if (isSuccess == Constant.ACHIEVE_1) {
			List<Robot> list = Player.Instance.robotPlayer.atklist;
			Dictionary<Constant.WeaponTYPE,byte> weaponMap = new Dictionary<Constant.WeaponTYPE, byte> ();
			for (int i = 0; i < list.Count; i++) {
				if (!weaponMap.ContainsKey (list [i].WeaponType)) {
					weaponMap.Add (list [i].WeaponType, 0);
				}
			}
			foreach (Constant.WeaponTYPE w in weaponMap.Keys) {
				if (w == Constant.WeaponTYPE.DOUBLE) {
					achieveNumList [Constant.ACHIEVE_34]++;
				} else if (w == Constant.WeaponTYPE.HEAVY) {
					achieveNumList [Constant.ACHIEVE_35]++;
				} else if (w == Constant.WeaponTYPE.SHIELD) {
					achieveNumList [Constant.ACHIEVE_36]++;
				} else if (w == Constant.WeaponTYPE.GUN) {
					achieveNumList [Constant.ACHIEVE_37]++;
				} else {
					achieveNumList [Constant.ACHIEVE_38]++;
				}

			}
		}
	}

	public void pvpDestroyRobotLogic (Robot r)
	{
		// Outside PvP nothing changes. Inside PvP it adds to the total, one weapon slot and the
		// same-name slot when r.isSameName() holds. It then rechecks achievements, passes the
		// weapon type to the daily job and sends job action JOB_3 with the robot.
		if (GameState.isPvp) {
			achieveNumList [Constant.ACHIEVE_16]++;
			Constant.WeaponTYPE type = r.WeaponType;
			if (type == Constant.WeaponTYPE.DOUBLE) {
				achieveNumList [Constant.ACHIEVE_17]++;
			} else if (type == Constant.WeaponTYPE.HEAVY) {
				achieveNumList [Constant.ACHIEVE_21]++;
			} else if (type == Constant.WeaponTYPE.SHIELD) {
				achieveNumList [Constant.ACHIEVE_19]++;
			} else if (type == Constant.WeaponTYPE.GUN) {
				achieveNumList [Constant.ACHIEVE_20]++;
			} else {
				achieveNumList [Constant.ACHIEVE_18]++;
			}
			if (r.isSameName ()) {
				achieveNumList [Constant.ACHIEVE_22]++;
			}
			Player.Instance.achieveGame.completeAchieve ();
			Player.Instance.jobManage.addPvpDestroyWeapon ((int)type);
			CheckWarMessage.INSTANCE.sendJobAction (Constant.JOB_3, r);
		}

	}

	public void addPvpAchieveNum (byte isSuccess)
	{
		PvpWarEnd end = Player.Instance.pvpWarEnd;
		// ACHIEVE_13 keeps the highest cup count reached; ACHIEVE_28 accumulates the money of
		// every battle's end data, won or lost.
		if (Player.Instance.cupNum > achieveNumList [Constant.ACHIEVE_13]) {
			achieveNumList [Constant.ACHIEVE_13] = Player.Instance.cupNum;
		}
		achieveNumList [Constant.ACHIEVE_28] += end.moneyNum;

		if (isSuccess == Constant.ACHIEVE_1) {
			achieveNumList [Constant.ACHIEVE_14]++;
			
		}
		// On a win, ACHIEVE_6 is raised to the player's level when that level is at least the
		// stored value.
		if (isSuccess == Constant.ACHIEVE_1 && Player.Instance.otherData.level >= achieveNumList[Constant.ACHIEVE_6]) {
			achieveNumList[Constant.ACHIEVE_6] = Player.Instance.otherData.level;
		}
		warSuccessLogic (isSuccess);
		Player.Instance.achieveGame.completeAchieve ();
	}
	
	public void addPveAchieveNum (byte isSuccess)
    {
        // Both slots are overwritten with current totals, so repeated calls do not inflate them.
        achieveNumList[Constant.ACHIEVE_0] = Player.Instance.levelHome;

      
        achieveNumList[Constant.ACHIEVE_1] = Player.Instance.pointManage.getMapTotalStartNum();

		warSuccessLogic (isSuccess);
        Player.Instance.achieveGame.completeAchieve();
    }

	public void addSameQutityNum ()
	{
		if (Logic.isUnion == 1) {
			return;
		}
	}
}
