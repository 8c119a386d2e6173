/*
 * Holds every achievement keyed by id, filled by AchieveDataManage.addMap in the constructor,
 * together with an AchieveNum that keeps the counters they are judged against. completeAchieve
 * refreshes the friend counter and then lets each achievement check itself, passing this object.
 * getList and isHaveAchievementComplete walk the same map, and all three skip ids 31, 33, 45 and
 * 23 through 26. The two cup-string methods build a display name from an achievement's level and
 * localized cup words.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[Serializable]
public class AchieveGame
{
	public AchieveDataManage achieveManage;
	public AchieveNum achieveNum;
	public Dictionary<int,Achieve> achieveMap = new Dictionary<int,Achieve> ();

	public AchieveGame ()
	{
		achieveManage = new AchieveDataManage ();
		achieveNum = new AchieveNum ();
		achieveManage.addMap (achieveMap);
	}

	public byte isGetMoney (int id)
	{
		return achieveMap [id].isGetMoney;
	}

	public Achieve getAchieve (int id)
	{
		return achieveMap [id];
	}

	public void completeAchieve ()
	{
		// The friend count is refreshed before the loop, so any achievement reading achieveNum
		// through this object sees the current friend list size.
		achieveNum.initFriendNum ();
		foreach (Achieve v in achieveMap.Values) {
			if (v.id == 31 || v.id == 45 || v.id == 33) {
				continue;
			}
			if (v.id >= 23 && v.id <= 26) {
				continue;
			}
			v.completeAchieve (this);
		}
	}

	/// <summary>
	/// Indexes the dictionary with 0 to Count-1, so it relies on keys running contiguously from 0;
	/// a gap throws KeyNotFoundException. The list order follows those keys.
	/// </summary>
	public List<Achieve> getList ()
	{
		List<Achieve> list = new List<Achieve> ();
		for (int i = 0; i < achieveMap.Count; i++) {
			if (achieveMap [i].id == 31 || achieveMap [i].id == 45 || achieveMap [i].id == 33) {
				continue;
			}
			if (achieveMap [i].id >= 23 && achieveMap [i].id <= 26) {
				continue;
			}
			list.Add (achieveMap [i]);
		}

		return list;
	}

	public void addKillHitRobotNum ()
	{
		achieveNum.addkillHitRobotNum ();
	}

	/// <summary>
	/// Returns true at the first non-skipped achievement whose isGetMoney is 1, and false for an
	/// empty map.
	/// </summary>
	public bool isHaveAchievementComplete ()
	{
		foreach (Achieve v in achieveMap.Values) {
			if (v.id == 31 || v.id == 45 || v.id == 33) {
				continue;
			}
			if (v.id >= 23 && v.id <= 26) {
				continue;
			}
			if (v.isGetMoney == 1) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Level 2 gets the great prefix only once isGetMoney is positive. Level 3 shows great before
	/// that and legend after. Level 4 is always legend, and other levels show the bare name. Prefix
	/// and name are joined by a space.
	/// </summary>
	public string GetAchieveCupStr (Achieve achieve)
	{
		string cupStr = string.Empty;
		switch (achieve.level) {
		case 2:
			if (achieve.isGetMoney > 0) {
				cupStr = Localization.instance.Get ("cupnamegreat") + " " + achieve.nameStr;
			} else {
				cupStr = achieve.nameStr;
			}
			break;
		case 3:
			if (achieve.isGetMoney > 0) {
				cupStr = Localization.instance.Get ("cupnamelegend") + " " + achieve.nameStr;
			} else {
				cupStr = Localization.instance.Get ("cupnamegreat") + " " + achieve.nameStr;
			}
			break;
		case 4:
			cupStr = Localization.instance.Get ("cupnamelegend") + " " + achieve.nameStr;
			break;
		default:
			cupStr = achieve.nameStr;
			break;
		}

		return cupStr;
	}

	/// <summary>
	/// Unlike GetAchieveCupStr, this ignores isGetMoney and joins the prefix without a space;
	/// levels 3 and 4 both give the legend prefix.
	/// </summary>
	public string GetAchieveContCup (Achieve achieve)
	{
		string cupStr = string.Empty;
		switch (achieve.level) {
		case 1:
			cupStr = achieve.nameStr;
			break;
		case 2:
			cupStr = Localization.instance.Get ("cupnamegreat") + achieve.nameStr;
			break;
		case 3:
			cupStr = Localization.instance.Get ("cupnamelegend") + achieve.nameStr;
			break;
		case 4:
			cupStr = Localization.instance.Get ("cupnamelegend") + achieve.nameStr;
			break;
		default:
			cupStr = achieve.nameStr;
			break;
		}
		return cupStr;
	}
}
